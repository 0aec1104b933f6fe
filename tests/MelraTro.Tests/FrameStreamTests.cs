/*
 * Drives models over real UDP. Frames built from text are serialized by FrameFile.FrameBytes and
 * sent from a loopback socket to port 5001, where the receive thread hands them to the models.
 * Arrives waits for a model's dataPending flag, and sending Update to the model's object then
 * applies the held frame on the test thread. The second test uses Apply instead and checks that
 * calls on the manager singleton reach registered models from the next frame on.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using MelraTro;
using MelraTro.CaptureSender;
using Xunit;
using static MelraTro.SyritorSkeletonName.kinemHumanSkeleton53Index;
using static UnityHost;

[Collection("Unity host")]
public class FrameStreamTests
{
    /// <summary>
    /// Exactly 64 characters, filling the name field that a frame holds.
    /// </summary>
    static readonly string ActorName = new string('A', 64);

    static void Send(UdpClient capturePc, string frameLine)
    {
        byte[] datagram = FrameFile.FrameBytes(FrameFile.ParseFrame(frameLine));
        capturePc.Send(datagram, datagram.Length, "127.0.0.1", 5001);
    }

    static bool Arrives(SyritorModelPose model)
    {
        Stopwatch clock = Stopwatch.StartNew();
        // Polls every 10 ms for at most two seconds and returns the flag's last value, so false
        // means no frame came in time.
        while (!model.dataPending && clock.ElapsedMilliseconds < 2000)
            Thread.Sleep(10);
        return model.dataPending;
    }

    [Fact]
    public void FramesReachTheModelOfTheirActorUntilItIsDisabled()
    {
        SyritorModelPose model = StartModel(m => m.ActorName = ActorName);
        try
        {
            // Bound to port 0, so the system picks a free sending port, which the model reports as
            // serverPort.
            using (UdpClient capturePc = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                Send(capturePc, "AvatarName=" + ActorName + " frameNumber=42 RightArm.quat_xyzw=0,0,0.6,0.8");
                Assert.True(Arrives(model));
                // Update applies the held frame; until then the frame only waits, flagged by
                // dataPending.
                model.gameObject.SendMessage("Update");
                // The frame's (0, 0, 0.6, 0.8) maps to (0, -0.6, 0, 0.8) in Unity's axes, with z
                // going to -y.
                SameRotation(new UnityEngine.Quaternion(0, -0.6f, 0, 0.8f), Bone(model, RightArm).localRotation);
                Assert.Equal("127.0.0.1", model.frameProperties.serverIP);
                Assert.Equal((uint)((IPEndPoint)capturePc.Client.LocalEndPoint).Port, model.frameProperties.serverPort);
                Assert.Equal(42u, model.frameProperties.frameNumber);
                // The text sets no SDK version, and it reads back as 1.0.0.
                Assert.Equal("1.0.0", model.frameProperties.motionVenusSDKVersion);

                Send(capturePc, "AvatarName=Actor2 frameNumber=43");
                Thread.Sleep(300);
                // Update cleared the flag, and a frame for another actor does not set it again.
                Assert.False(model.dataPending);

                // The length byte says 70; the name matches on the 64 bytes that the frame holds.
                Send(capturePc, "AvatarName=" + ActorName + "BBBBBB frameNumber=44");
                Assert.True(Arrives(model));
                // Another actor's frame leaves the one this model holds as it was.
                Send(capturePc, "AvatarName=Actor2 frameNumber=45");
                Thread.Sleep(300);
                model.gameObject.SendMessage("Update");
                Assert.Equal(44u, model.frameProperties.frameNumber);

                SyritorModelPose added;
                // Holding the private frameLock of the model's SyritorModel part stalls delivery,
                // so the second model is added while the receive thread is partway through its
                // pass.
                lock (typeof(SyritorModel).GetField("frameLock", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model))
                {
                    // The receive thread waits in copyData, inside its pass over the models.
                    Send(capturePc, "AvatarName=" + ActorName + " frameNumber=46");
                    Thread.Sleep(300);
                    added = StartModel(m => m.ActorName = ActorName);
                }
                // Once the lock is released, frame 46 reaches the first model; the next frame also
                // reaches the model added during the pass.
                Assert.True(Arrives(model));
                Send(capturePc, "AvatarName=" + ActorName + " frameNumber=47");
                Assert.True(Arrives(added));
            }
        }
        finally
        {
            // In finally so the receiver is shut down even when an assert fails, because the next
            // line needs port 5001 free.
            model.gameObject.SendMessage("OnDisable");
        }
        // Binding 5001 throws SocketException while the port is still held, so this checks that
        // OnDisable released it.
        new UdpClient(5001).Close();
    }

    [Fact]
    public void ManagerCallsReachEveryRegisteredModelThroughTheNextFrame()
    {
        // With the actor kept on the floor, the height is pinned on the first frame and later
        // frames are measured from it.
        SyritorModelPose model = StartModel(m => m.locationAdjust.keepActorOnFloor.enable = true);
        SyritorNetFrameManager manager = SyritorNetFrameManager.GetInstance();

        Apply(model, "Hips.position_meter=0,0,0.5");
        // The frame's z of 0.5 is up in Unity's axes and lands at y 1; 0.8 then lands 0.3 higher,
        // at 1.3.
        Assert.Equal(1, Bone(model, Hips).position.y, 4);
        Apply(model, "Hips.position_meter=0,0,0.8");
        Assert.Equal(1.3, Bone(model, Hips).position.y, 4);
        // Re-pins the floor, so the next frame's 0.8 lands at 1 again.
        manager.MakeAllActorOnFloor();
        Apply(model, "Hips.position_meter=0,0,0.8");
        Assert.Equal(1, Bone(model, Hips).position.y, 4);

        manager.SetAdditionRot(0, 90, 0);
        Apply(model, "Hips.position_meter=1,0,0.8");
        // The frame (1, 0, 0.8) is (-1, 0.8, 0) in Unity's axes, and turned 90 degrees about y it
        // becomes (0, 0.8, 1); the floor lift of 0.2 then gives (0, 1, 1).
        Near(new UnityEngine.Vector3(0, 1, 1), Bone(model, Hips).position);
        SameRotation(Euler(0, 90, 0), Bone(model, Hips).localRotation);
    }
}
