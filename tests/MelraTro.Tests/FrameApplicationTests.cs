/*
 * Checks how one frame changes a model. Each test starts a model through StartModel, often with a
 * setup callback, and feeds it frames written as text through Apply. It then reads the result back
 * from bone transforms, the rotation adjustments or frameProperties. The tests cover hip
 * placement, bone turns relative to their rest pose, skeleton templates that reshape the rest
 * pose, and header fields together with the colour marker.
 */
using MelraTro;
using MelraTro.CaptureSender;
using UnityEngine;
using Xunit;
using static MelraTro.SyritorSkeletonName.kinemHumanSkeleton53Index;
using static UnityHost;

/// <summary>
/// Tests in one xUnit collection never run in parallel, which matters because they share static
/// state such as the SyritorNetFrameManager singleton that started models join.
/// </summary>
[Collection("Unity host")]
public class FrameApplicationTests
{
    /// <summary>
    /// Header prefix that turns the Euler bias on; tests append the template number right after the
    /// equals sign.
    /// </summary>
    const string WithEulerBias = "isContainSkeletonEulerBias=1 unity3D_SkeletonTemplate=";

    /// <summary>
    /// Gathers the three thumb adjustment angles into one array so a single Assert.Equal compares
    /// them.
    /// </summary>
    static int[] Thumb(SyritorModelPose model)
    {
        return new[] { model.rotationAdjust.thumbX, model.rotationAdjust.thumbY, model.rotationAdjust.thumbZ };
    }

    [Fact]
    public void HipsFollowTheFramePositionRemappedTurnedScaledAndOffset()
    {
        SyritorModelPose model = StartModel(m => m.locationAdjust.useModelStartLocation = false);
        model.rotationAdjust.bodyY = 90;
        model.locationAdjust.LocationScaleXYZ = new Vector3(2, 3, 4);
        model.locationAdjust.LocationOffsetXYZ = new Vector3(1, 0.5f, -1);

        // (0.1, 0.2, 0.3) is (-0.1, 0.3, -0.2) in Unity's axes, (-0.2, 0.3, 0.1) turned 90 degrees about y.
        Apply(model, "Hips.position_meter=0.1,0.2,0.3");
        // Scaled per axis by (2, 3, 4), the turned position becomes (-0.4, 0.9, 0.4), and the
        // offset (1, 0.5, -1) then gives (0.6, 1.4, -0.6).
        Near(new Vector3(0.6f, 1.4f, -0.6f), Bone(model, Hips).position);

        // With the hip fixed, the same frame no longer moves it: x and z are the offset alone, and
        // y sits 1 above the offset's 0.5.
        model.locationAdjust.fixedHipLocation = true;
        Apply(model, "Hips.position_meter=0.1,0.2,0.3");
        Near(new Vector3(1, 1.5f, -1), Bone(model, Hips).position);

        // A remote hip height of 0.476 shrinks the whole model to half size on every axis, through
        // the root's scale.
        model.locationAdjust.useRemoteActorSkeletonLength = true;
        Apply(model, "hipHeight=0.476");
        Near(new Vector3(0.5f, 0.5f, 0.5f), model.transform.localScale);
    }

    [Fact]
    public void BonesTurnByTheFrameInTheirRestParentFrame()
    {
        // Rest rotations are set before start, so the arm's parent frame is turned away from the
        // model's.
        Quaternion shoulderRest = Euler(0, 0, 30);
        Quaternion armRest = Euler(0, 20, 0);
        SyritorModelPose model = StartModel(m =>
        {
            Bone(m, RightShoulder).localRotation = shoulderRest;
            Bone(m, RightArm).localRotation = armRest;
        });

        // The frame's (x, y, z, w) is (x, -z, y, w) in Unity's axes.
        Apply(model, "RightArm.quat_xyzw=0.36,0.48,0,0.8");
        // Mapped by the rule above, the frame's (0.36, 0.48, 0) becomes (0.36, 0, 0.48); the turn
        // has unit length, since 0.1296 + 0.2304 + 0.64 = 1.
        Quaternion turn = new Quaternion(0.36f, 0, 0.48f, 0.8f);
        // The turn is carried into the shoulder's rest frame by the inverse and the rest on either
        // side of it, then applied on top of the arm's own rest rotation.
        SameRotation(Quaternion.Inverse(shoulderRest) * turn * shoulderRest * armRest, Bone(model, RightArm).localRotation);

        // An empty frame puts the arm back at rest, so each frame turns the bone from its rest
        // rotation and not from where the last frame left it.
        Apply(model, "");
        SameRotation(armRest, Bone(model, RightArm).localRotation);
    }

    [Fact]
    public void TemplatesReshapeTheRestPoseOncePerModelWhenTheFrameCarriesEulerBias()
    {
        SyritorModelPose aPose = StartModel();
        Apply(aPose, WithEulerBias + "2 armAddEuler=0,0,40");
        // The frame is sent twice, yet the arm ends at 40 degrees, not 80, because the template
        // reshapes the rest pose only once per model.
        Apply(aPose, WithEulerBias + "2 armAddEuler=0,0,40");
        SameRotation(Euler(0, 0, 40), Bone(aPose, LeftArm).localRotation);
        // The right arm gets the mirrored angle.
        SameRotation(Euler(0, 0, -40), Bone(aPose, RightArm).localRotation);
        // A template that takes effect zeroes the thumb adjustment; compare noBias below.
        Assert.Equal(new[] { 0, 0, 0 }, Thumb(aPose));

        SyritorModelPose thumbOpen = StartModel();
        Apply(thumbOpen, WithEulerBias + "1");
        // Template 1 writes these angles into the left thumb's rest, mirrored in y and z for the
        // right thumb.
        SameRotation(Euler(-55, -35, 20), Bone(thumbOpen, LeftHandThumb1).localRotation);
        SameRotation(Euler(-55, 35, -20), Bone(thumbOpen, RightHandThumb1).localRotation);

        SyritorModelPose mixamo = StartModel();
        Apply(mixamo, WithEulerBias + "4 Hips.euler_biasDegree=0,0,10 Spine1.euler_biasDegree=0,0,10");
        // The Euler bias is applied negated to Spine1 and not at all to Hips.
        SameRotation(Euler(0, 0, -10), Bone(mixamo, Spine1).localRotation);
        SameRotation(Quaternion.identity, Bone(mixamo, Hips).localRotation);
        Assert.Equal(new[] { 0, 0, 0 }, Thumb(mixamo));

        SyritorModelPose tPose = StartModel();
        Apply(tPose, WithEulerBias + "0");
        SameRotation(Quaternion.identity, Bone(tPose, LeftHandThumb1).localRotation);
        Assert.Equal(new[] { 0, 0, 0 }, Thumb(tPose));

        SyritorModelPose noBias = StartModel();
        Apply(noBias, "unity3D_SkeletonTemplate=2 armAddEuler=0,0,40");
        SameRotation(Quaternion.identity, Bone(noBias, LeftArm).localRotation);
        // Without isContainSkeletonEulerBias=1, the template and armAddEuler leave the rest pose
        // as it was. The thumb adjustment keeps (-55, -35, 20), the same angles template 1 puts
        // into the left thumb's rest.
        Assert.Equal(new[] { -55, -35, 20 }, Thumb(noBias));
    }

    [Fact]
    public void FramePropertiesAndTheColourMarkerFollowTheHeader()
    {
        GameObject marker = new GameObject("Marker");
        marker.AddComponent<MeshRenderer>();
        SyritorModelPose model = StartModel(m =>
        {
            m.colorIdentifier.obj = marker;
            m.colorIdentifier.heightRelativeToHips = 0.5f;
        });

        _KHS53PosAttitude_managed frame = FrameFile.ParseFrame("unity3D_SkeletonTemplate=2 protocolVersion=3 idColorRGB=10,20,30 Hips.position_meter=0.1,0.2,0.3");
        // The upper three bytes 01, 02 and 03 of sdkVersion read back below as version 1.2.3.
        frame.sdkVersion = 0x01020300;
        Apply(model, frame);
        Color color = marker.GetComponent<MeshRenderer>().material.color;
        // The RGB numbers arrive unscaled, not divided down to 0..1, and alpha is 0.3.
        Assert.Equal(new[] { 10, 20, 30, 0.3f }, new[] { color.r, color.g, color.b, color.a });
        Assert.Equal(color, model.colorIdentifier.color);
        // The marker is placed heightRelativeToHips straight above the hip.
        Near(Bone(model, Hips).position + new Vector3(0, 0.5f, 0), marker.transform.position);
        Assert.Equal("A-Pose", model.frameProperties.skeletonTemplate);
        Assert.Equal(3, model.frameProperties.prototolVersion);
        Assert.Equal("1.2.3", model.frameProperties.motionVenusSDKVersion);

        // A later frame naming template 6 leaves the recorded template at A-Pose.
        Apply(model, "unity3D_SkeletonTemplate=6");
        Assert.Equal("A-Pose", model.frameProperties.skeletonTemplate);
    }
}
