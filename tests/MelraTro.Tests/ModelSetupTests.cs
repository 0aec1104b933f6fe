/*
 * Checks how a model is put together before frames arrive. It covers binding bones by name into
 * skeletonObjects and skeletonTransforms, and warning on duplicate bindings. It also covers what
 * Awake does with the actor name and the root rotation, and the hip-to-toe height that sets the
 * step scale and floor placement. Models come either from Scene.BuildModel with one bone naming
 * table or from StartModel.
 */
using System.Linq;
using MelraTro;
using MelraTro.Example;
using UnityEngine;
using Xunit;
using static MelraTro.SyritorSkeletonName.kinemHumanSkeleton53Index;
using static UnityHost;

[Collection("Unity host")]
public class ModelSetupTests
{
    [Fact]
    public void FindAllSkeletonsBindsByTheNameTablesInOrderAndKeepsBoundBones()
    {
        // Mannequin names plus three extra children: a helmet bound by hand, a child named
        // LeftArm, and one whose name only starts with a bone name.
        SyritorModelPose model = Scene.BuildModel(SyritorSkeletonName.SK_MannequinSkeletonNames);
        GameObject helmet = new GameObject("Helmet");
        helmet.transform.SetParent(model.transform, false);
        GameObject mixamoArm = new GameObject("LeftArm");
        mixamoArm.transform.SetParent(model.transform, false);
        GameObject ikHelper = new GameObject("RightArmIK");
        ikHelper.transform.SetParent(model.transform, false);
        model.skeletonObjects[(int)Head] = helmet;

        model.FindAllSkeletons();

        // LeftArm binds the child named LeftArm, found through a table tried before the mannequin
        // one, while RightArmIK does not take the RightArm slot.
        Assert.Equal(new[] { "pelvis", "spine_01", "upperarm_r", "thigh_l", "ball_l" },
            new[] { Hips, Spine1, RightArm, LeftUpLeg, LeftToeBase }.Select(bone => model.skeletonObjects[(int)bone].name));
        Assert.Same(model.skeletonObjects[(int)Hips].transform, Bone(model, Hips));
        // A slot filled before the search keeps its object.
        Assert.Same(helmet, model.skeletonObjects[(int)Head]);
        Assert.Same(mixamoArm, model.skeletonObjects[(int)LeftArm]);
        // A bone with no matching child stays null.
        Assert.Null(model.skeletonObjects[(int)RightHandIndex1]);
    }

    [Fact]
    public void DuplicateBindingsAreWarnedAndKeptAndClearingEmptiesEverySlot()
    {
        SyritorModelPose model = Scene.BuildModel(SyritorSkeletonName.mixAnimSkeletonNames);
        model.FindAllSkeletons();
        // A clean binding logs no duplicate warning.
        Assert.DoesNotContain("Duplicate", Logged(model.CheckDupSkeleton));

        model.skeletonObjects[(int)RightShoulder] = model.skeletonObjects[(int)RightArm];
        // The check only warns: afterwards both slots still hold the same object.
        Assert.Contains("Duplicate skeleton binding:RightArm", Logged(model.CheckDupSkeleton));
        Assert.Same(model.skeletonObjects[(int)RightArm], model.skeletonObjects[(int)RightShoulder]);

        model.ClearNameAndBone();
        // Clearing empties both the object array and the transform array.
        Assert.All(model.skeletonObjects, Assert.Null);
        Assert.All(model.skeletonTransforms, Assert.Null);
    }

    [Fact]
    public void AwakeRegistersANamedModelAndMovesTheRootRotationIntoTheBodyAdjustment()
    {
        SyritorModelPose unnamed = null;
        // An empty actor name is logged, and the model is left out of the manager's list.
        string log = Logged(() => unnamed = StartModel(m => m.ActorName = ""));
        Assert.Contains("ActorName not specified!", log);
        Assert.DoesNotContain(unnamed, SyritorNetFrameManager.GetInstance().FH_FullBodyPlayerList);

        // Awake moves the root's rotation into bodyX, bodyY and bodyZ and resets the root to
        // identity.
        SyritorModelPose turned = StartModel(m => m.transform.localRotation = Euler(20, 100, 30));
        Assert.Contains(turned, SyritorNetFrameManager.GetInstance().FH_FullBodyPlayerList);
        // Whole degrees, cut towards zero from the float angles.
        Assert.InRange(turned.rotationAdjust.bodyX, 19, 20);
        // Read back from a quaternion, 100 may come out as 99.99..., which cuts to 99, so each
        // range allows one degree less.
        Assert.InRange(turned.rotationAdjust.bodyY, 99, 100);
        Assert.InRange(turned.rotationAdjust.bodyZ, 29, 30);
        Assert.Equal(Quaternion.identity, turned.transform.localRotation);
    }

    [Fact]
    public void HipToToeHeightScalesTheStepsAndKeepsTheFeetOnTheFloor()
    {
        SyritorModelPose model = StartModel(m =>
        {
            m.locationAdjust.recalculateFootStep.enable = true;
            m.locationAdjust.keepActorOnFloor.enable = true;
            m.locationAdjust.keepActorOnFloor.floorHeight = 0.25f;
        });
        // With no toes set by hand, the IK controller takes the hip and toes from the bound bones.
        Assert.Same(model.skeletonObjects[(int)Hips], model.humanIKController.hip);
        Assert.Same(model.skeletonObjects[(int)LeftToeBase], model.humanIKController.leftToe);
        Assert.Same(model.skeletonObjects[(int)RightToeBase], model.humanIKController.rightToe);
        Assert.Equal(1, model.humanIKController.hipMinusToe_meter, 4);
        // A hip-to-toe height of 1 gives a step scale of 1/0.94 on every axis.
        Near(new Vector3(1 / 0.94f, 1 / 0.94f, 1 / 0.94f), model.locationAdjust.LocationScaleXYZ);
        Near(new Vector3(0, 1, 0), model.transform.position);

        Apply(model, "Hips.position_meter=0,0,0.9");
        // 1.25 is the floor height 0.25 plus the hip-to-toe height of 1, rather than the frame's
        // 0.9.
        Assert.Equal(1.25, Bone(model, Hips).position.y, 4);

        // The left foot sits 0.1 above the toes.
        SyritorModelPose handSet = StartModel(m => m.humanIKController.leftToe = m.skeletonObjects[(int)LeftFoot]);
        Assert.Same(handSet.skeletonObjects[(int)LeftFoot], handSet.humanIKController.leftToe);
        // A toe set before start is kept and the height is measured from it: 1 - 0.1 = 0.9.
        Assert.Equal(0.9, handSet.humanIKController.hipMinusToe_meter, 4);
    }
}
