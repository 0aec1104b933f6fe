using System;
using System.IO;
using MelraTro;
using MelraTro.CaptureSender;
using MelraTro.Example;
using UnityEngine;
using Xunit;

/// <summary>
/// One collection, so test classes run one at a time: they share the manager and port 5001.
/// </summary>
[CollectionDefinition("Unity host")]
public class UnityHostCollection : ICollectionFixture<ManagerShutdown>
{
}

/// <summary>
/// The receive thread is a foreground thread that loops until aborted: end it with the run.
/// </summary>
public class ManagerShutdown : IDisposable
{
    public void Dispose()
    {
        SyritorNetFrameManager.GetInstance().OnDisable();
    }
}

/// <summary>
/// Does the host's part as Unity would: bind as the inspector does, then send the messages.
/// </summary>
public static class UnityHost
{
    public static SyritorModelPose StartModel(Action<SyritorModelPose> inspector = null)
    {
        SyritorModelPose model = Scene.BuildModel(SyritorSkeletonName.mixAnimSkeletonNames);
        model.FindAllSkeletons();
        inspector?.Invoke(model);
        model.gameObject.SendMessage("Awake");
        model.gameObject.SendMessage("OnEnable");
        return model;
    }

    public static void Apply(SyritorModelPose model, string frameLine)
    {
        Apply(model, FrameFile.ParseFrame(frameLine));
    }

    public static void Apply(SyritorModelPose model, _KHS53PosAttitude_managed frame)
    {
        ActorFrameData data = new ActorFrameData();
        data.handleMotionVenusSDK(ref frame);
        model.copyData(data);
        model.gameObject.SendMessage("Update");
    }

    public static Transform Bone(SyritorModelPose model, SyritorSkeletonName.kinemHumanSkeleton53Index bone)
    {
        return model.skeletonTransforms[(int)bone];
    }

    public static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    public static Quaternion Euler(float x, float y, float z)
    {
        Quaternion q = Quaternion.identity;
        q.eulerAngles = new Vector3(x, y, z);
        return q;
    }

    /// <summary>
    /// q and -q are the same rotation.
    /// </summary>
    public static void SameRotation(Quaternion expected, Quaternion actual)
    {
        float dot = expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w;
        Assert.True(Math.Abs(dot) > 0.99999f, "expected " + expected.eulerAngles + " but was " + actual.eulerAngles);
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Math.Abs(expected.x - actual.x) < 1e-4 && Math.Abs(expected.y - actual.y) < 1e-4 && Math.Abs(expected.z - actual.z) < 1e-4,
            "expected " + expected + " but was " + actual);
    }
}
