/*
 * Drives a rigged Unity model from motion-capture frames, with bone slots indexed by the 53-bone
 * skeleton enum and bound to scene objects. Awake binds the transforms, registers with
 * SyritorNetFrameManager, moves the model root's rotation into rotationAdjust, captures each
 * bone's rest rotation and parent-chain rotation, then measures hip-to-toe height for scaling and
 * floor placement. Update applies the pending actorFrameData under frameLock. The first applied
 * frame may change the rest pose (A to T, thumb angles, header biases) and then recapture it. Bone
 * rotations in ApplyBoneTransRot are built on originalRots and originalParentRots, so those lists
 * must be recaptured whenever the rest pose changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Net;
using System.Diagnostics;


namespace MelraTro {
    // 模型动作
    public class SyritorModelPose : SyritorModel {

        // 骨骼数量
        const int SkeletonCount = (int)SyritorSkeletonName.kinemHumanSkeleton53Index.NumOfBones;

        // 特殊骨骼索引
        const int HipsBoneIndex = (int)SyritorSkeletonName.kinemHumanSkeleton53Index.Hips;
        /// <summary>
        /// Arm and thumb indices are uint because they are compared against the uint loop counters
        /// in ArmAPoseToTPose and AddFigureAngle.
        /// </summary>
        const uint LeftArmBoneIndex = (uint)SyritorSkeletonName.kinemHumanSkeleton53Index.LeftArm;
        const uint RightArmBoneIndex = (uint)SyritorSkeletonName.kinemHumanSkeleton53Index.RightArm;
        const uint LeftThumbBoneIndex = (uint)SyritorSkeletonName.kinemHumanSkeleton53Index.LeftHandThumb1;
        const uint RightThumbBoneIndex = (uint)SyritorSkeletonName.kinemHumanSkeleton53Index.RightHandThumb1;
        const int LeftToeBoneIndex = (int)SyritorSkeletonName.kinemHumanSkeleton53Index.LeftToeBase;
        const int RightToeBoneIndex = (int)SyritorSkeletonName.kinemHumanSkeleton53Index.RightToeBase;

        #region 自动IK 模块

        // 人体的IK
        [Tooltip("根据人体的胯部、左脚尖、右脚尖矫正计算人体的下肢运动，如果需要Recalculate Foot Step或者Keep Actor On Floor功能，则需要配置。\n程序会自动寻找这三段骨骼，如果找不到，则需要用户指定。")]
        public FH_humanIKController humanIKController;

        // 可修改的坐标校正模块
        public LocationOrScaleAdjust locationAdjust;

        /// <summary>
        /// Awake fills the body angles from the model root's original rotation, and
        /// ApplyBoneTransRot reapplies them to the hip position and hip rotation on every frame.
        /// </summary>
        [Tooltip("设置人体的整体方向")]
        public RotationAdjust rotationAdjust;

        // 给模型增加一个球体，起颜色识别的作用
        public ColorIdentifier colorIdentifier;

        // 根据人体胯部、左脚尖、右脚尖校正模型
        [Serializable]
        public class FH_humanIKController {

            /// <summary>
            /// When left empty, humanIkControlProcess fills this from the bound hips slot.
            /// </summary>
            [Tooltip("模型的胯部节点，对应真实人体的胯部\n")]
            public GameObject hip;

            [Tooltip("模型的左脚尖\n LeftToe skeleton of the model")]
            public GameObject leftToe;

            [Tooltip("模型的右脚尖\n RightToe skeleton of the model")]
            public GameObject rightToe;

            /// <summary>
            /// Set in humanIkControlProcess as hip world Y minus toe world Y, using the left toe
            /// when present. For example, hip at 0.95 and toe at 0.05 give 0.9.
            /// </summary>
            [Tooltip("胯部与脚尖的Y轴垂直距离，单位是米\n")]
            [ReadOnly]
            public float hipMinusToe_meter;

            /// <summary>
            /// Written by reCalculateFootStepProcess as hipMinusToe_meter / 0.94. For example, 0.47
            /// gives 0.5, and that value becomes the position scale on all three axes.
            /// </summary>
            [Tooltip("根据hipMinusToe_meter与人体真实身高计算出的模型比例\n")]
            [ReadOnly]
            public float ratio;


            /// <summary>
            /// Needs the hip plus at least one toe. Every IK, floor and foot-step step checks this
            /// first, because each of them dereferences hip and getLeftOrRightToe().
            /// </summary>
            public bool couldRun() {

                if (leftToe != null || rightToe != null) {
                    if (hip != null) {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Prefers the left toe and falls back to the right, so hip-to-toe height is measured
            /// from the left foot whenever both are bound.
            /// </summary>
            public GameObject getLeftOrRightToe() {
                if (leftToe) {
                    return leftToe;
                } else if (rightToe) {
                    return rightToe;
                }
                return null;

            }
        }

        #endregion

        #region 重要标志位

        /// <summary>
        /// The root's local rotation before Awake resets it to identity. Its Euler angles are
        /// copied into rotationAdjust so the rotation can be reapplied through the hips instead of
        /// the root.
        /// </summary>
        private Quaternion modelRootRot;
        private GameObject modelRootObject;

        /// <summary>
        /// Guards the one-time rest-pose calibration in ApplyBoneTransRot. Because it is public,
        /// clearing it makes the next frame recalibrate from whatever pose the bones hold at that
        /// moment.
        /// </summary>
        [HideInInspector]
        public bool isOriginSkeletonAngleCalculated = false;

        // 是否收到远程发送来的人体动捕数据
        public bool isValid { get; private set; }

        // 特殊姿态转T形姿态时需要用到
        List<Quaternion> originalRots = new List<Quaternion>();
        /// <summary>
        /// Both lists have one entry per skeleton slot, with identity for unbound slots, and are
        /// indexed by bone index. originalRots holds each bone's rest local rotation.
        /// originalParentRots holds the product of its ancestors' local rotations up to, but not
        /// including, this GameObject.
        /// </summary>
        List<Quaternion> originalParentRots = new List<Quaternion>();



        // 当前正在演示的动作类型
        private enum U3D_Skeleton_Template_TypeDef {
            U3D_SKELETON_TEMPLATE_T_POSE,               // T_POSE
            U3D_SKELETON_TEMPLATE_T_POSE_THUMBOPEN,     // T_POSE_THUMBOPEN
            U3D_SKELETON_TEMPLATE_A_POSE,               // A_POSE
            U3D_SKELETON_TEMPLATE_A_POSE_THUMBOPEN,     // A_POSE_THUMBOPEN
            U3D_SKELETON_TEMPLATE_ADOBE_MIXAMO,         // U3D_SKELETON_TEMPLATE_ADOBE_MIXAMO
            U3D_SKELETON_TEMPLATE_SK_MANNEQUIN          // U3D_SKELETON_TEMPLATE_SK_MANNEQUIN
        };
        #endregion

        
        // 根据人体高度、前臂长度缩放模型的比例
        [Serializable]
        public class LocationOrScaleAdjust {
            // 固定人体骨盆位置，设置后，IK模型地板等功能不起作用
            public bool fixedHipLocation;

            // 用UE4回传人体的位置用于用户的位置修正
            [HideInInspector]
            public bool useTrackerLocation = false;

            // 忽略Unity模型骨骼间的距离，用UE4回传人体的骨骼距离用于用户的模型缩放
            [HideInInspector]
            public bool useRemoteActorSkeletonLength = false;

            /// <summary>
            /// Works through KeepActorOnFloor.calcYBias and ybias, which ApplyBoneTransRot adds to
            /// the hip Y each frame.
            /// </summary>
            [Tooltip("作用是使人体脚部保持在地面以上。\n该选项依赖Human IK Controller模块，请检查hip、leftToe、rightToe都设置正确。\n当Location Adjust中Use Model StartLocation勾选时，该选项不起作用。")]
            public KeepActorOnFloor keepActorOnFloor;



            /// <summary>
            /// When enabled and the IK controller can run, Awake overwrites LocationScaleXYZ with
            /// the hip-to-toe ratio.
            /// </summary>
            [Tooltip("作用是减轻脚部的滑步，对于下肢比例与正常人体比例不同的模型，需要勾选此选项。\n该选项依赖Human IK Controller模块，请检查hip、leftToe、rightToe都设置正确。")]
            public RecalculateFootStep recalculateFootStep;



            /// <summary>
            /// When true and the IK can run, humanIkControlProcess overwrites LocationOffsetXYZ
            /// with the hips' starting position lowered to toe level.
            /// </summary>
            [Tooltip("勾选：将模型的当前坐标作为模型的起始点\n不勾选：认为模型的起始点坐标在原点")]
            public bool useModelStartLocation = true;


            // 人体模型位置 //
            public Vector3 LocationOffsetXYZ = new Vector3(0, 0, 0);


            // 给人体模型根节点直接缩放 //
            public Vector3 LocationScaleXYZ = new Vector3(1, 1, 1);
        }

        // 给模型增加一个球体，起颜色识别的作用
        [Serializable]
        public class ColorIdentifier {
            /// <summary>
            /// Sphere tinted from the frame header's idColorRGB with alpha 0.3 and kept
            /// heightRelativeToHips above the hips. color holds the last value applied.
            /// </summary>
            public GameObject obj;
            public Color color;
            public float heightRelativeToHips = 1.5f;
        }

        // 根据人体的hip距离判断地板
        [Serializable]
        public class KeepActorOnFloor {
            /// <summary>
            /// Also requires couldRun() for the bias to be requested in OnEnable and for the setup
            /// in Awake.
            /// </summary>
            public bool enable;

            // 是否需要计算
            [HideInInspector]
            public bool calcYBias;

            [ReadOnly]
            public float floorMinusHip;
            
            /// <summary>
            /// Computed once, on the first applied frame after calculateBias, so that the hip lands
            /// at hipMinusToe_meter. It is then added to every later frame, which keeps vertical
            /// motion relative to that first frame.
            /// </summary>
            [ReadOnly]
            public float ybias;

            // 地面的高度
            [Tooltip("设置地板的高度，人体脚部将保持在这个高度上")]
            public float floorHeight;
            
            /// <summary>
            /// Only raises a flag. The offset itself is computed inside the next ApplyBoneTransRot,
            /// from that frame's hip height.
            /// </summary>
            public void calculateBias() {
              
                calcYBias = true;
            }
        }

        //重新计算足部位置
        [Serializable]
        public class RecalculateFootStep {
            /// <summary>
            /// Checked together with couldRun() in Awake and in OnEnable.
            /// </summary>
            public bool enable;

            //校正模型上下肢比例
            //计算模型左右上肢及左右下肢距离，根据unity模型高度
            [HideInInspector]
            public bool calcFootStep;

            
        }

        // 设置人体的整体方向
        [Serializable]
        public class RotationAdjust {

            /// <summary>
            /// Truncated Euler degrees copied from the root in Awake. Unity reports angles in
            /// [0,360), so 89.99 is stored as 89.
            /// </summary>
            [Range(0, 360)]
            [ReadOnly]
            public int bodyX;

            [Range(0, 360)]
            [ReadOnly]
            public int bodyY;

            [Range(0, 360)]
            [ReadOnly]
            public int bodyZ;


            // 左手拇指运动的默认弯曲角度，范围(-90,90)
            [Range(-90, 90)]
            public int thumbX = -55;

            // 左手拇指运动的外展角度，范围(-180,180)
            [Range(-180, 180)]
            public int thumbY = -35;

            // 顺时针180中轴线为0
            [Range(-90, 90)]
            public int thumbZ = 20;
        }


        /// <summary>
        /// A non-empty default name lets CheckCondition pass in Awake unless the name is cleared.
        /// </summary>
        public SyritorModelPose() {

            // 连接前天动捕数据Actor名称设置为Live模式
            ActorName = "Actor1(Live)";
        }

        /// <summary>
        /// Parallel arrays of length SkeletonCount. skeletonObjects holds the bound objects, and
        /// skeletonTransforms caches their transforms for FindBone. The cache is refreshed only by
        /// LoadAllSkeletons or FindAllSkeletons.
        /// </summary>
        [HideInInspector]
        public Transform[] skeletonTransforms=new Transform[SkeletonCount];
        [HideInInspector]
        public GameObject[] skeletonObjects=new GameObject[SkeletonCount];

        // 检查Actor名称是否设置
        int CheckCondition() {

            // An empty name makes Awake stop after loading skeletons, so the model is neither
            // registered nor calibrated.
            if (ActorName.Length == 0) {
                UnityEngine.Debug.LogError("ActorName not specified!");
                return -1;
            }
            else {
                return 0;
            }
        }

        /// <summary>
        /// Called from Awake after the rest rotations are captured and before the IK, foot-step and
        /// floor steps. An override therefore sees the calibrated rest pose and runs ahead of those
        /// steps.
        /// </summary>
        virtual public void ChildAwake() {

        }

        /// <summary>
        /// The order matters. Transforms must be loaded before FindBone is used, the root rotation
        /// must be zeroed before rest rotations are captured, and hipMinusToe_meter must exist
        /// before the foot-step and floor steps read it.
        /// </summary>
        void Awake() {

            // Fills skeletonTransforms from the bound objects. Without this, FindBone returns
            // nothing for bones bound in the inspector.
            LoadAllSkeletons();

            // 检查连接状态
            if (CheckCondition() == -1) {
                return;
            }

            // The frame buffer is created and the model registered before the hips check, so a
            // model without hips is still registered but skips all calibration.
            actorFrameData = new ActorFrameData();
            // 添加的模型比较多，需要用队列实现。
            SyritorNetFrameManager.GetInstance().addModel(this);


            // 寻找第一个骨骼：骨盆
            if (FindBone(HipsBoneIndex) == null) {
                UnityEngine.Debug.LogError("Please bind skeletons in inspector panel.");
                return;
            }


            // 找到祖父节点
            GameObject ancestor = skeletonObjects[HipsBoneIndex];
            // 记录祖父节点和根节点的初始角度
            while (ancestor != null) {

                // Walks up from the hips. When the parent chain ends, this GameObject is
                // substituted, so the loop stops at this component's own object either way. That
                // object's rotation is the one moved into rotationAdjust.
                ancestor = ancestor.transform.parent != null ? ancestor.transform.parent.gameObject : gameObject;
                if (null == ancestor || ancestor == gameObject) {

                    modelRootObject = ancestor;
                    // 将祖父节点的轴向复位
                    modelRootRot = ancestor.transform.localRotation;

                    // For example, a root turned 90 degrees about Y gives bodyY = 90. That turn is
                    // then reproduced per frame through the hips, while the root itself stays at
                    // identity.
                    Vector3 Degree = modelRootRot.eulerAngles;
                    rotationAdjust.bodyX = (int)Degree.x;
                    rotationAdjust.bodyY = (int)Degree.y;
                    rotationAdjust.bodyZ = (int)Degree.z;
                    
                    //模型姿态清零
                    ancestor.transform.localRotation = Quaternion.identity;

                    break;

                }
            }



            // 修正模型初始至T形
            // 计算T形时需要旋转骨骼，修改的是骨骼，因此需要再次计算骨骼的初始旋转矩阵。
            CalculateOriginalRots();

            ChildAwake();


            // 初始化humanIK
            humanIkControlProcess();

            //足部步长计算
            reCalculateFootStepProcess();

            //手动校正可以脚的位置到地面
            keepActorOnfloorProcess();

        }

        /// <summary>
        /// Runs once on the first frame for the template cases that send per-bone Euler biases.
        /// Each bound non-hip bone is turned back by its bias, and the caller then recaptures the
        /// rest rotations.
        /// </summary>
        public void InitNameAndBoneWithoutAdd(ref ActorFrameData data, Vector3 leftThumbAddEuler, Vector3 rightThumbAddEuler) {

            if (frameProperties.printDebugLog) {
                UnityEngine.Debug.Log("initNameAndBoneWithoutAdd");
            }
            // The report is always built but only logged when printDebugLog is set.
            String RxStr = "Rx skeleton53RotBiasEuler:\r\n";

            // 骨骼可能是2，0-53，循环模型所有的骨骼
            for (int BoneIndex = 0; BoneIndex < SkeletonCount; BoneIndex++) {


                RxStr += SyritorSkeletonName.kinemHumanSkeleton53[BoneIndex];
                RxStr += ",";
                RxStr += data.local_KHS53PosAttitude_managed.skeletons[BoneIndex].euler_biasDegree[0].ToString();
                RxStr += ",";
                RxStr += data.local_KHS53PosAttitude_managed.skeletons[BoneIndex].euler_biasDegree[1].ToString();
                RxStr += ",";
                RxStr += data.local_KHS53PosAttitude_managed.skeletons[BoneIndex].euler_biasDegree[2].ToString();
                RxStr += "\r\n";


                //绑定骨骼点不应为空！
                if (BoneIndex != HipsBoneIndex && skeletonTransforms[BoneIndex] != null) {


                    // 骨骼姿态修正
                    Vector3 bias = new Vector3(data.local_KHS53PosAttitude_managed.skeletons[BoneIndex].euler_biasDegree[0],
                                                        data.local_KHS53PosAttitude_managed.skeletons[BoneIndex].euler_biasDegree[1],
                                                        data.local_KHS53PosAttitude_managed.skeletons[BoneIndex].euler_biasDegree[2]);

                    Quaternion locQat = new Quaternion(0f, 0f, 0f, 1f);
                    locQat.eulerAngles = bias;
                    // 获取运动应用的骨骼
                    Transform applyToBone = FindBone((uint)BoneIndex);
                    // Pre-multiplying by the inverse applies the correction in the parent's frame.
                    // For example, a bias of (0,0,30) turns the bone by -30 degrees about its
                    // parent's Z axis on top of its current local rotation.
                    applyToBone.localRotation = Quaternion.Inverse(locQat) * applyToBone.localRotation;

                }
            }


            if (frameProperties.printDebugLog) {
                UnityEngine.Debug.Log(RxStr);
            }

        }

        /// <summary>
        /// Clears bindings and cached transforms. Any later FindBone call returns null until the
        /// skeletons are loaded or found again.
        /// </summary>
        public void ClearNameAndBone() {
            for (int i = 0; i < SkeletonCount; i++) {
                skeletonTransforms[i] = null;
            }
            for (int i = 0; i < SkeletonCount; i++) {
                skeletonObjects[i] = null;
            }

        }

        /// <summary>
        /// Only logs a warning for each object bound to two or more slots. The bindings are left as
        /// they are.
        /// </summary>
        public void CheckDupSkeleton() {

            List<GameObject> boundObjects = new List<GameObject>();
            for (int i = 0; i < SkeletonCount; i++) {
                if (null != skeletonObjects[i]) {
                    boundObjects.Add(skeletonObjects[i]);
                }
            }



            Dictionary<GameObject, int> dic = new Dictionary<GameObject, int>();
            boundObjects.ForEach(x =>
            {
                if (dic.ContainsKey(x)) {
                    dic[x] += 1;
                } else {
                    // The first sighting stores 0 and each repeat adds 1. An object bound to hips
                    // and spine therefore ends at 1 and is reported once.
                    dic[x] = 0;
                }
            });
            List<GameObject> keys = dic.Where(x => x.Value > 0).Select(x => x.Key).ToList();

            if (keys.Count != 0) {
                for (int i = 0; i < keys.Count; i++) {
                    UnityEngine.Debug.LogWarning("[MELRATRO]Duplicate skeleton binding:" + keys[i]);
                }
            }

        }


        /// <summary>
        /// Unbound slots keep whatever transform they already held. Only slots with an object are
        /// overwritten.
        /// </summary>
        public void LoadAllSkeletons() {

            CheckDupSkeleton();
            for (int SkeletonIndex = 0; SkeletonIndex < SkeletonCount; SkeletonIndex++) {
                if (skeletonObjects[SkeletonIndex] != null) {
                    skeletonTransforms[SkeletonIndex] = skeletonObjects[SkeletonIndex].transform;
                }
            }
        }

        /// <summary>
        /// For each empty slot, tries the name tables in a fixed order, and the first match in
        /// depth-first order wins. Slots already bound are never searched.
        /// </summary>
        public void FindAllSkeletons() {

            for (int SkeletonIndex = 0; SkeletonIndex < SkeletonCount; SkeletonIndex++) {

                // 如果没有绑定，就查找骨骼
                if (skeletonObjects[SkeletonIndex] == null) {

                    // 查找骨骼，对应adobe骨骼
                    skeletonObjects[SkeletonIndex] = FindChildGameObject(this.gameObject, SyritorSkeletonName.mixAnimSkeletonNames[SkeletonIndex]);

                }
                // 如果没有绑定，就查找骨骼
                if (skeletonObjects[SkeletonIndex] == null) {

                    // 查找骨骼，对应steamVR骨骼
                    skeletonObjects[SkeletonIndex] = FindChildGameObject(this.gameObject, SyritorSkeletonName.steamVRSkeletonNames[SkeletonIndex]);
                }
                // 如果没有绑定，就查找骨骼
                if (skeletonObjects[SkeletonIndex] == null) {

                    // 查找骨骼，对应人体骨骼
                    skeletonObjects[SkeletonIndex] = FindChildGameObject(this.gameObject, SyritorSkeletonName.SK_MannequinSkeletonNames[SkeletonIndex]);
                }

                // 如果没有绑定，就查找骨骼，对应PlayerArmature骨骼
                if (skeletonObjects[SkeletonIndex] == null) {

                    // 查找骨骼，对应PlayerArmature骨骼
                    skeletonObjects[SkeletonIndex] = FindChildGameObject(this.gameObject, SyritorSkeletonName.PlayerArmatureSkeletonNames[SkeletonIndex]);
                }


                if (skeletonObjects[SkeletonIndex] == null) {

                    // 查找骨骼，对应RealTimeRascals骨骼
                    skeletonObjects[SkeletonIndex] = FindChildGameObject(this.gameObject, SyritorSkeletonName.RealTimeRascalsSkeletonNames[SkeletonIndex]);
                }


                // Refreshes the cached transform for both found and pre-bound objects, so FindBone
                // sees the result without a separate LoadAllSkeletons call.
                if (skeletonObjects[SkeletonIndex] != null) {
                    skeletonTransforms[SkeletonIndex] = skeletonObjects[SkeletonIndex].transform;
                }
            }

            //过滤对不同节点的多种绑定
            this.CheckDupSkeleton();


        }


        public void GetDuplicateValue() {

            List<string> skeletonTransformNames = new List<string>() { "A", "B", "C", "A" };

            Dictionary<string, int> dic = new Dictionary<string, int>();
            skeletonTransformNames.ForEach(x =>
            {
                if (dic.ContainsKey(x)) {
                    dic[x] += 1;
                } else {
                    dic[x] = 0;
                }
            });
            List<string> keys = dic.Where(x => x.Value > 0).Select(x => x.Key).ToList();


            // 方法2     
            List<string> result = skeletonTransformNames.GroupBy(g => g)
              .Where(g => g.Count() > 1)
              .Select(g => g.Key).ToList();

            // 方法3
            List<string> result1 = skeletonTransformNames.GroupBy(r => r)
             .Where(g => g.Count() > 1)
             .Select(g => g.Key).ToList();
        }

        #region 重要函数功能

        /**************重要功能变换函数开始********************/
        void ArmAPoseToTPose(ref ActorFrameData data) {
            // Rotates only the two upper arms by the header's armAddEuler, expressed in each arm's
            // rest parent frame, to lift an A-pose model into T-pose. It needs originalRots already
            // filled.
            UnityEngine.Debug.Log("ArmAPoseToTPose");


            // Walks every slot but changes only the two upper arms. Every other bone keeps its
            // current rotation.
            for (uint BoneIndex = 0; BoneIndex < SkeletonCount; BoneIndex++) {
                Transform curBoneObj = this.FindBone(BoneIndex);
                if (curBoneObj) {
                    Quaternion locQat = new Quaternion(0f, 0f, 0f, 1f);
                    Quaternion oriRot = originalRots[(int)BoneIndex];
                    Quaternion oriParentRot = originalParentRots[(int)BoneIndex];
                    // A-Pose //
                    if (BoneIndex == LeftArmBoneIndex) {
                        locQat.eulerAngles = new Vector3(data.local_KHS53PosAttitude_managed.hdr.armAddEuler[0], data.local_KHS53PosAttitude_managed.hdr.armAddEuler[1], data.local_KHS53PosAttitude_managed.hdr.armAddEuler[2]);
                        {
                            // Conjugating by the rest parent rotation expresses the arm lift in
                            // the arm's rest parent frame, not in its current local axes, and then
                            // stacks it on the rest rotation.
                            Quaternion rot = Quaternion.Inverse(oriParentRot) * locQat * oriParentRot * oriRot;
                            curBoneObj.localRotation = rot;
                        }
                    } else if (BoneIndex == RightArmBoneIndex) {
                        // The Z angle is negated so that the right arm mirrors the left. For
                        // example, armAddEuler (0,0,40) lifts the left arm by +40 and the right
                        // arm by -40 about Z.
                        locQat.eulerAngles = new Vector3(data.local_KHS53PosAttitude_managed.hdr.armAddEuler[0], data.local_KHS53PosAttitude_managed.hdr.armAddEuler[1], -data.local_KHS53PosAttitude_managed.hdr.armAddEuler[2]);
                        {
                            Quaternion rot = Quaternion.Inverse(oriParentRot) * locQat * oriParentRot * oriRot;
                            curBoneObj.localRotation = rot;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the inspector thumb angles to both thumbs in the rest parent frame. Like
        /// ArmAPoseToTPose, it needs originalRots already filled.
        /// </summary>
        void AddFigureAngle() {
            UnityEngine.Debug.Log("AddFigureAngle");

            for (uint BoneIndex = 0; BoneIndex < SkeletonCount; BoneIndex++) {
                Transform curBoneObj = this.FindBone(BoneIndex);
                if (curBoneObj) {
                    Quaternion locQat = new Quaternion(0f, 0f, 0f, 1f);
                    Quaternion oriRot = originalRots[(int)BoneIndex];
                    Quaternion oriParentRot = originalParentRots[(int)BoneIndex];
                    // A-Pose //
                    if (BoneIndex == LeftThumbBoneIndex) {
                        locQat.eulerAngles = new Vector3(rotationAdjust.thumbX, rotationAdjust.thumbY, rotationAdjust.thumbZ);
                        {
                            Quaternion rot = Quaternion.Inverse(oriParentRot) * locQat * oriParentRot * oriRot;
                            curBoneObj.localRotation = rot;
                        }
                    } else if (BoneIndex == RightThumbBoneIndex) {
                        // Y and Z are negated to mirror the left thumb. With the default angles
                        // (-55,-35,20), the right thumb gets (-55,35,-20).
                        locQat.eulerAngles = new Vector3(rotationAdjust.thumbX, -rotationAdjust.thumbY, -rotationAdjust.thumbZ);
                        {
                            Quaternion rot = Quaternion.Inverse(oriParentRot) * locQat * oriParentRot * oriRot;
                            curBoneObj.localRotation = rot;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds both rest lists from scratch from the bones' current local rotations. Anything
        /// already applied to the bones, such as A-to-T arms or thumb angles, therefore becomes
        /// part of the rest pose.
        /// </summary>
        void CalculateOriginalRots() {

            originalRots.Clear();
            originalParentRots.Clear();
            String xyzStr = "Ori EulerAngle:\r\n";



            // 对所有骨骼校正到初始位置 //
            for (int SkeletonIndex = 0; SkeletonIndex < this.skeletonTransforms.Length; SkeletonIndex++) {

                Transform curSkeletonTransform = this.skeletonTransforms[SkeletonIndex];

                if (curSkeletonTransform != null) {

                    // 获取对应骨骼节点的欧拉角度
                    Vector3 oriloc = curSkeletonTransform.localRotation.eulerAngles;

                    if (frameProperties.printDebugLog) {
                        xyzStr += SyritorSkeletonName.kinemHumanSkeleton53[SkeletonIndex];
                        xyzStr += ",";

                        xyzStr += oriloc.x.ToString();
                        xyzStr += ",";

                        xyzStr += oriloc.y.ToString();
                        xyzStr += ",";

                        xyzStr += oriloc.z.ToString();
                        xyzStr += "\r\n";

                    }
                }
                else {
                    xyzStr += SyritorSkeletonName.kinemHumanSkeleton53[SkeletonIndex];
                    xyzStr += ",";

                    xyzStr += "0";
                    xyzStr += ",";

                    xyzStr += "0";
                    xyzStr += ",";

                    xyzStr += "0";
                    xyzStr += "\r\n";
                }


                // One entry is added per slot, including unbound ones, so list positions stay
                // aligned with bone indices.
                originalRots.Add(curSkeletonTransform == null ? Quaternion.identity : curSkeletonTransform.localRotation);

            }

            if (frameProperties.printDebugLog) {
                UnityEngine.Debug.Log(xyzStr);
            }

            for (int SkeletonIndex = 0; SkeletonIndex < this.skeletonTransforms.Length; SkeletonIndex++) {
                Transform curSkeletonTransform = this.skeletonTransforms[SkeletonIndex];
                Quaternion tr = Quaternion.identity;
                // 为空默认值为0
                if (curSkeletonTransform == null) {
                    originalParentRots.Add(Quaternion.identity);
                }
                else {
                    // 根据坐标系变换的位置
                    Transform curParent = curSkeletonTransform.parent;
                    while (null != curParent) {

                        // Left-multiplying accumulates the rotations top-down. For a bone with
                        // parent P1 and grandparent P2, the result is P2 * P1, which is the
                        // parent's rotation relative to this GameObject.
                        tr = curParent.transform.localRotation * tr;
                        curParent = curParent.parent;

                        // The break comes after multiplying, so a bone whose direct parent is this
                        // GameObject still includes its rotation. That rotation is identity after
                        // Awake resets the root.
                        if (null == curParent || curParent.gameObject == gameObject) {
                            break;
                        }
                    }
                    originalParentRots.Add(tr);
                }
            }
        }


        #endregion

        /// <summary>
        /// Only requests calibration work through flags. The floor bias is actually computed on the
        /// next frame that ApplyBoneTransRot handles.
        /// </summary>
        private void OnEnable() {


            // 重新计算开始
            // 人体下半身的步长
            // 校正足部位置开始
            // Before Recalculate Foot Step and Keep Actor on Floor can operate.
            // We have to know the relaction between the pinpoint of model foot the model floor,
            // therefore we have to move the model to the floor
            if (locationAdjust.keepActorOnFloor.enable && humanIKController.couldRun()) {
                // Requesting the bias on each enable means the floor offset is recomputed from the
                // first frame after the component is re-enabled.
                locationAdjust.keepActorOnFloor.calculateBias();
            }


            // Before Recalculate Foot Step and Keep Actor on Floor can operate
            // We have to know the max speed, -0.94 represents the speed measured by MC
            if (locationAdjust.recalculateFootStep.enable && humanIKController.couldRun()) {

                locationAdjust.recalculateFootStep.calcFootStep = true;
            }

        }

        /// <summary>
        /// Marks the model as having no valid data and forwards the disable to the shared frame
        /// manager.
        /// </summary>
        private void OnDisable() {

            isValid = false;

            // 断开超长时没有数据过来
            SyritorNetFrameManager.GetInstance().OnDisable();
        }

        /// <summary>
        /// Applying the frame and clearing dataPending under frameLock means a writer taking the
        /// same lock cannot change actorFrameData halfway through. The flag is cleared only after
        /// the frame has been applied.
        /// </summary>
        void Update() {
            lock (frameLock) {
                // 如果数据有效，则处理数据
                if (dataPending == false) {

                    return;
                }

                ApplyBoneTransRot(ref actorFrameData);
                dataPending = false;
            }
        }

        /// <summary>
        /// Per frame, copies header info into frameProperties, calibrates the rest pose once, sets
        /// the hip world position with body rotation, scale, offset and floor handling, and then
        /// sets each bound bone's local rotation from the capture quaternions. If the hips are
        /// missing, it returns before any rotation is applied.
        /// </summary>
        override public void ApplyBoneTransRot(ref ActorFrameData data) {

            // 解决IP和端口无法刷新的问题
            try{

                // 远程数据端口地址
                IPAddress serverIP = new IPAddress(data.local_KHS53PosAttitude_managed.remoteIP);
                // Only InvalidCastException is caught. Any other exception from this block
                // propagates out of the frame update.
                frameProperties.serverIP = serverIP.ToString();
                frameProperties.serverPort = data.local_KHS53PosAttitude_managed.remotePort;

                //获取模板类型
                int templateIndex = data.local_KHS53PosAttitude_managed.hdr.unity3D_SkeletonTemplate;
                // The template name is updated only for an index inside the name table. Otherwise
                // the previous name is kept.
                if (templateIndex < SyritorSkeletonName.u3dSkeletonTemplate.Length) {
                    //模板内容：“Adobe Mixamo”，“SteamVR/Needle/FinalIK/Cat/CMU/Reallusion iClone”
                    frameProperties.skeletonTemplate = SyritorSkeletonName.u3dSkeletonTemplate[templateIndex];
                }
                frameProperties.prototolVersion = data.local_KHS53PosAttitude_managed.hdr.protocolVersion;
                frameProperties.frameNumber = data.local_KHS53PosAttitude_managed.hdr.frameNumber;

                uint tempVersion = data.local_KHS53PosAttitude_managed.sdkVersion;


                // Takes the top three bytes as major.middle.minor and ignores the low byte. For
                // example, 0x01020300 becomes "1.2.3".
                byte versionMS = (byte)((tempVersion & 0xFF000000) >> 24);
                byte versionMID = (byte)((tempVersion & 0x00FF0000) >> 16);
                byte versionLS = (byte)((tempVersion & 0x0000FF00) >> 8);

                frameProperties.motionVenusSDKVersion = versionMS.ToString() + "." + versionMID.ToString() + "." + versionLS.ToString();

            }
            catch (System.InvalidCastException ex){
                UnityEngine.Debug.Log("Exception:" + ex.ToString());
            }


            // 初始化角度开始,开启了IgnoreInitialFrame时，不起作用
            if (data.local_KHS53PosAttitude_managed.hdr.isContainSkeletonEulerBias == 1) {

                // Runs once. Every branch below ends with the flag set, including template values
                // not listed, which leave the bones untouched.
                if (!isOriginSkeletonAngleCalculated) {

                    // 多种模型特殊处理，根据回传的Converted姿态的不同进行设置，
                    switch ((SyritorSkeletonName.U3D_Skeleton_Template_TypeDef)data.local_KHS53PosAttitude_managed.hdr.unity3D_SkeletonTemplate) {

                        // Both templates take the per-bone header biases instead of the arm lift.
                        // Rest rotations are then recaptured and thumb angles zeroed so no thumb
                        // offset remains in the settings.
                        case SyritorSkeletonName.U3D_Skeleton_Template_TypeDef.U3D_SKELETON_TEMPLATE_ADOBE_MIXAMO:
                        case SyritorSkeletonName.U3D_Skeleton_Template_TypeDef.U3D_SKELETON_TEMPLATE_SK_MANNEQUIN:
                            // 抛弃armAddEuler的偏置
                            InitNameAndBoneWithoutAdd(ref data, data.leftHandThumbAddEuler, data.rightHandThumbAddEuler);

                            CalculateOriginalRots();
                            rotationAdjust.thumbX = 0;
                            rotationAdjust.thumbY = 0;
                            rotationAdjust.thumbZ = 0;

                            break;
                            
                        // a-pose to t-pose
                        // in order to union all kinds of skeletons into a-pose convert to t-pose
                        // add the change to the eular angle of the arm to transform a-pose convert to t-pose
                        //回传是A姿态，unity上显示是T姿态
                        case SyritorSkeletonName.U3D_Skeleton_Template_TypeDef.U3D_SKELETON_TEMPLATE_A_POSE:

                            // The lift is read from the rest lists, which must already have been
                            // captured in Awake, and the arms' new pose is then made the rest
                            // pose.
                            ArmAPoseToTPose(ref data);

                            CalculateOriginalRots();

                            rotationAdjust.thumbX = 0;
                            rotationAdjust.thumbY = 0;
                            rotationAdjust.thumbZ = 0;
                            break;

                        case SyritorSkeletonName.U3D_Skeleton_Template_TypeDef.U3D_SKELETON_TEMPLATE_A_POSE_THUMBOPEN:

                            ArmAPoseToTPose(ref data);
                            CalculateOriginalRots();
                            // The first recapture ensures the thumbs' parent-chain rotations
                            // reflect the lifted arms. The second one makes the thumb angles part
                            // of the rest pose.
                            AddFigureAngle();
                            CalculateOriginalRots();
                            break;

                        case SyritorSkeletonName.U3D_Skeleton_Template_TypeDef.U3D_SKELETON_TEMPLATE_T_POSE_THUMBOPEN:

                            // The arms are left as they are, and only the thumbs are opened before
                            // recapturing.
                            AddFigureAngle();
                            CalculateOriginalRots();
                            break;

                        // The model is assumed to be at rest already, so nothing is recaptured and
                        // only the thumb settings are cleared.
                        case SyritorSkeletonName.U3D_Skeleton_Template_TypeDef.U3D_SKELETON_TEMPLATE_T_POSE:
                            rotationAdjust.thumbX = 0;
                            rotationAdjust.thumbY = 0;
                            rotationAdjust.thumbZ = 0;
                            break;
                    }

                    isOriginSkeletonAngleCalculated = true;

                }


            }
            else {
                //计算原始姿态
                if (!isOriginSkeletonAngleCalculated) {


                    // Without header biases, the pose captured here is used as it stands.
                    CalculateOriginalRots();

                    isOriginSkeletonAngleCalculated = true;
                }

            }

            //为了和AE驱动的人体的比例一致，比例都缩放。
            // 缩放当前模型与人体身高的一致
            if (gameObject != null) {
                if (locationAdjust.useRemoteActorSkeletonLength) {

                    // For example, a hipHeight of 0.952 keeps the scale at 1, while 1.0 gives
                    // about 1.05 uniformly on this GameObject.
                    float scale = data.hipHeight / 0.952f;
                    gameObject.transform.localScale = new Vector3(scale, scale, scale);
                }
            }


            // 第一块骨骼为hips，骨盆
            Transform curBoneObj = FindBone(HipsBoneIndex);
            if (curBoneObj) {

                Vector3 tempPos;
                tempPos = new Vector3(0f, 0f, 0f);
                // Reorders the capture axes for Unity as (-x, z, -y). For example, (1,2,3) becomes
                // (-1,3,-2).
                tempPos.Set(-data.local_KHS53PosAttitude_managed.skeletons[HipsBoneIndex].position_meter[0],
                  data.local_KHS53PosAttitude_managed.skeletons[HipsBoneIndex].position_meter[2],
                  -data.local_KHS53PosAttitude_managed.skeletons[HipsBoneIndex].position_meter[1]);

                // 设置tempPos矩阵
                // 组队转换公式
                // quatRot[] [w,x,y,z]
                float[] quatRot = new float[4];
                Quaternion locQat = new Quaternion(0f, 0f, 0f, 1f);
                // Rotates the hip position about the world origin with the root angles moved out
                // in Awake. For example, bodyY = 90 turns (1,0,0) into (0,0,-1).
                locQat.eulerAngles = new Vector3(rotationAdjust.bodyX, rotationAdjust.bodyY, rotationAdjust.bodyZ);
                quatRot[0] = locQat.w;
                quatRot[1] = locQat.x;
                quatRot[2] = locQat.y;
                quatRot[3] = locQat.z;
                    
                float[] hipPosition = new float[3];
                hipPosition[0] = tempPos.x;
                hipPosition[1] = tempPos.y;
                hipPosition[2] = tempPos.z;
                float[] origin = new float[3];
                origin[0] = 0;
                origin[1] = 0;
                origin[2] = 0;

                // After the rotation, each axis is scaled and then offset, so a position p becomes
                // p * LocationScaleXYZ + LocationOffsetXYZ.
                float[] position = PointRotWithQuat(quatRot, origin, hipPosition);
                // 转换结束

                tempPos.Set(
                   position[0] * locationAdjust.LocationScaleXYZ.x + locationAdjust.LocationOffsetXYZ.x,
                   position[1] * locationAdjust.LocationScaleXYZ.y + locationAdjust.LocationOffsetXYZ.y,
                   position[2] * locationAdjust.LocationScaleXYZ.z + locationAdjust.LocationOffsetXYZ.z);

                //根据胯部与地板的距离，调整模型高度。
                if (locationAdjust.keepActorOnFloor.enable == true) {

                    // Before Recalculate Foot Step and Keep Actor on Floor can operate.
                    // We have to know the relactation between the pinpoint of the model foot and the model floor,
                    // therefore we have to move the model to the floor
                    if (locationAdjust.keepActorOnFloor.calcYBias) {

                        // Chosen so that y + ybias equals hipMinusToe_meter on the calibration
                        // frame. For example, hip Y 1.2 and hipMinusToe 0.9 give ybias -0.3,
                        // putting the hip at 0.9 plus floorHeight.
                        locationAdjust.keepActorOnFloor.ybias = -(tempPos.y - humanIKController.hipMinusToe_meter);

                        locationAdjust.keepActorOnFloor.calcYBias = false;


                    }

                    // The stored bias is added on every frame, not only on the calibration frame,
                    // and floorHeight lifts the whole result.
                    tempPos.y += locationAdjust.keepActorOnFloor.ybias;
                    tempPos.y += locationAdjust.keepActorOnFloor.floorHeight;

                }

                //设置Transform
                curBoneObj.transform.position = tempPos;

                //如果颜色识别器对象不为空的情况下，设置颜色
                if (colorIdentifier.obj != null) {

                    // The sphere follows the hip position set just above, before any
                    // fixedHipLocation override further down.
                    MeshRenderer templateRend = colorIdentifier.obj.GetComponent<MeshRenderer>();

                    Color color = new Color();
                    color.r = data.local_KHS53PosAttitude_managed.hdr.idColorRGB[0];
                    color.g = data.local_KHS53PosAttitude_managed.hdr.idColorRGB[1];
                    color.b = data.local_KHS53PosAttitude_managed.hdr.idColorRGB[2];
                    color.a = 0.3f;

                    //设置当前模型的颜色
                    templateRend.material.color = color;
                    //保存当前模型颜色,到模型显示layout的左侧
                    colorIdentifier.color = color;


                    //设置小球的显示高度
                    colorIdentifier.obj.GetComponent<Transform>().position = new Vector3(curBoneObj.transform.position.x, curBoneObj.transform.position.y + colorIdentifier.heightRelativeToHips, curBoneObj.transform.position.z);
                }

                // Overrides the whole capture position. The hips are pinned at the offset with Y
                // raised by the hip-to-toe height, so the model stands where the offset puts its
                // toes.
                if (locationAdjust.fixedHipLocation == true) {

                    tempPos.Set(
                        locationAdjust.LocationOffsetXYZ.x,
                        locationAdjust.LocationOffsetXYZ.y + humanIKController.hipMinusToe_meter,
                        locationAdjust.LocationOffsetXYZ.z);

                    //设置Transform
                    curBoneObj.transform.position = tempPos;

                }
            }
            else {

                // can not find skeleton hips, so we can not set the location of the model
                print("[ERROR] Do not find HIP, can not set actor location.");
                // Without hips, no bone rotations are applied on this frame either.
                return;
            }

            // setting the quaternions according to the name. 24/53?
            for (uint BoneIndex = 0; BoneIndex < SkeletonCount; BoneIndex++) {

                // 检查每个骨骼实体是否存在，如果不存在，则跳过。
                Transform applyToBone = FindBone(BoneIndex);

                if (applyToBone) {

                    Quaternion locQat = new Quaternion();
                    locQat.x = data.local_KHS53PosAttitude_managed.skeletons[BoneIndex].quat_xyzw[0];
                    locQat.y = data.local_KHS53PosAttitude_managed.skeletons[BoneIndex].quat_xyzw[1];
                    locQat.z = data.local_KHS53PosAttitude_managed.skeletons[BoneIndex].quat_xyzw[2];
                    locQat.w = data.local_KHS53PosAttitude_managed.skeletons[BoneIndex].quat_xyzw[3];

                    // Remaps the capture quaternion's axes to Unity's frame with the same
                    // reordering as the hip position, keeping w unchanged.
                    Quaternion loc = new Quaternion(locQat.x, -locQat.z, locQat.y, locQat.w);
                    // 初始化旋转矩阵
                    Quaternion oriRot = originalRots[(int)BoneIndex];
                    Quaternion oriParentRot = originalParentRots[(int)BoneIndex];

                    // Conjugates the capture rotation by the bone's original parent-chain
                    // rotation. This expresses it in the bone's own rest frame, then applies it on
                    // top of the rest rotation. With an identity capture quaternion, the bone
                    // returns exactly to originalRots.
                    Quaternion rot = Quaternion.Inverse(oriParentRot) * loc * oriParentRot * oriRot;

                    applyToBone.localRotation = rot;

                    //获取Root骨骼，设置转动
                    if (BoneIndex == HipsBoneIndex) {

                        // Pre-multiplying puts the body rotation in the hips' parent frame. This
                        // reproduces the root rotation that Awake reset to identity.
                        Quaternion locQat2 = new Quaternion(0f, 0f, 0f, 1f);
                        locQat2.eulerAngles = new Vector3(rotationAdjust.bodyX, rotationAdjust.bodyY, rotationAdjust.bodyZ);
                        applyToBone.localRotation = locQat2 * applyToBone.localRotation;
                    }

                }
            }

        }


        /// <summary>
        /// Returns null for unbound slots. An index at or beyond SkeletonCount throws.
        /// </summary>
        protected Transform FindBone(uint BoneIndex) {

            return skeletonTransforms[BoneIndex];
        }

        // calc the foot step later
        void reCalculateFootStepProcess() {

            if (locationAdjust.recalculateFootStep.enable && humanIKController.couldRun()) {

                // For example, a hip-to-toe height of 0.47 gives a ratio of 0.5, so captured hip
                // positions are halved on every axis before the offset is added.
                humanIKController.ratio = humanIKController.hipMinusToe_meter / 0.94f;

                locationAdjust.LocationScaleXYZ.x = humanIKController.ratio;
                locationAdjust.LocationScaleXYZ.y = humanIKController.ratio;
                locationAdjust.LocationScaleXYZ.z = humanIKController.ratio;

                if (frameProperties.printDebugLog) {
                    UnityEngine.Debug.Log("[reCalculateFootStep]Scale:" + humanIKController.ratio);
                }

            }
        }

        // After scaling the model, 
        void keepActorOnfloorProcess() {

            // If enable Keep Actor on Floor, we should considerate the hipPosition's y-axis and the toePosition's y-axis
            // We want to know the length of the model hips and the model toe, we need to know the height of the model hip,
            // and the height of the model toe
            // In Unity, the bone of the foot may not align with the geometry of the foot,

            // move the model on the floor
            if (locationAdjust.keepActorOnFloor.enable && humanIKController.couldRun()) {

                if (frameProperties.printDebugLog) {
                    UnityEngine.Debug.Log("[Log]keepActorOnFloor Start Calculation:");

                    UnityEngine.Debug.Log("[Log]keepActorOnFloor Current hipPosition:" + humanIKController.hip.transform.position.x + "," + humanIKController.hip.transform.position.y + "," + humanIKController.hip.transform.position.z);
                    UnityEngine.Debug.Log("[Log]keepActorOnFloor Current toePosition:" + humanIKController.getLeftOrRightToe().transform.position.x + "," + humanIKController.getLeftOrRightToe().transform.position.y + "," + humanIKController.getLeftOrRightToe().transform.position.z);
                }

                // Stores the negated hip world Y measured before the model is moved below.
                locationAdjust.keepActorOnFloor.floorMinusHip = -humanIKController.hip.transform.position.y;

                if (gameObject != null) {
                    // Move the model to the floor to confirm the exact pinpoint between the model foot and the model floor
                    // Before move the model to the floor, we should know the length between hips and toes
                    gameObject.transform.position = new Vector3(0, humanIKController.hipMinusToe_meter, 0);


                }
            }
        }

        /// <summary>
        /// Fills any empty hip or toe reference from the bound bone slots, measures hip-to-toe
        /// height from world Y, and may derive the starting offset from it. Awake calls it before
        /// the foot-step and floor steps that read that height.
        /// </summary>
        void humanIkControlProcess() {

            Transform curBone = FindBone(HipsBoneIndex);

            if (humanIKController.hip == null) {
                int BoneIndex = HipsBoneIndex;
                if (skeletonObjects[BoneIndex] != null) {
                    humanIKController.hip = skeletonObjects[BoneIndex];
                }
            }

            if (humanIKController.leftToe == null) {

                int BoneIndex = LeftToeBoneIndex;
                if (skeletonObjects[BoneIndex] != null) {
                    humanIKController.leftToe = skeletonObjects[BoneIndex];
                }
            }

            if (humanIKController.rightToe == null) {
                int BoneIndex = RightToeBoneIndex;
                if (skeletonObjects[BoneIndex] != null) {
                    humanIKController.rightToe = skeletonObjects[BoneIndex];
                }

            }

            if (humanIKController.hip != null && humanIKController.getLeftOrRightToe() != null) {
                // A world-space measurement, so it includes the model's scale and is taken after
                // the root rotation has been reset.
                humanIKController.hipMinusToe_meter = humanIKController.hip.transform.position.y - (humanIKController.getLeftOrRightToe().transform.position.y);
            }

            // 如果IK不为空，计算的地方都要判空
            if (humanIKController.couldRun()) {

                humanIKController.hipMinusToe_meter = humanIKController.hip.transform.position.y - (humanIKController.getLeftOrRightToe().transform.position.y);


                if (locationAdjust.useModelStartLocation && curBone != null) {
                    // Using the current position of test model at the start state,
                    // exchanging y-axis coordinates of the start state and the real-time state
                    locationAdjust.LocationOffsetXYZ = curBone.transform.position;
                    // Lowers the offset from hip level to toe level. For example, hips at
                    // (2,1.0,3) with a hip-to-toe height of 0.9 give an offset of (2,0.1,3), and
                    // fixedHipLocation then puts the hips back at Y 1.0.
                    locationAdjust.LocationOffsetXYZ.y -= humanIKController.hipMinusToe_meter;
                    if (frameProperties.printDebugLog) {
                        UnityEngine.Debug.Log("locationAdjust LocationOffsetXYZ:" + locationAdjust.LocationOffsetXYZ.y);
                    }

                }
            }
        }




        // 按照名生父，按顺序对比
        // 1. 骨骼名称全匹配
        // 2. 骨骼名称部分匹配
        // 若骨骼名称部分匹配，则有可能出现两个Cycle在同一个子节点树中的情况。
        // 由于FInalIK的骨骼名称重名了，因此需要判断IK是否在骨骼名称中
        static GameObject FindChildGameObject(GameObject father, string boneName, bool fullMatch = false) {

            // Depth-first pre-order search that tests the starting object itself first. Case is
            // ignored, and the first match returned wins, so a shallow partial match beats a
            // deeper exact one.
            GameObject go = null;

            // match bone name completely 
            // btw: some skeleton name for example mixamo's skeleton name should match completely
            if (fullMatch) {
                // Recursive calls always pass false, so full matching applies to the starting
                // object alone.
                if (father.name.Equals(boneName, System.StringComparison.CurrentCultureIgnoreCase)) {
                    return father;
                }
            }
            // match bone name partly 
            //some skeleton name for example steamVR skeletons for not literly matching
            // spceial situation: ik or fk, for example: RightArm, RightArmIK,like Final IK
            else {

                // exactly, it matches the bone name
                if (father.name.Equals(boneName, System.StringComparison.CurrentCultureIgnoreCase) && (father.name.IndexOf("ik", System.StringComparison.OrdinalIgnoreCase) < 0)) {
                    // In partial mode, any name containing "ik" in any case is rejected, so that,
                    // for example, "RightArmIK" is not taken for "RightArm".
                    return father;

                }

                // when the bone name end with the bone name, it matches the bone name, but not perfectly
                if (father.name.EndsWith(boneName, System.StringComparison.CurrentCultureIgnoreCase) && (father.name.IndexOf("ik", System.StringComparison.OrdinalIgnoreCase) < 0)) {
                    // A suffix match accepts prefixed names. For example, "Armature_Hips" matches
                    // "Hips".
                    return father;
                }

                // when the bone name start with the bone name, it matches the bone name, but not perfectly
                if (father.name.StartsWith(boneName, System.StringComparison.CurrentCultureIgnoreCase) && (father.name.IndexOf("ik", System.StringComparison.OrdinalIgnoreCase) < 0)) {
                    return father;
                }
            }

            // 获取子节点
            foreach (Transform child in father.transform) {

                // 先找到第一个子节点，往这个方向深度优先查找
                go = FindChildGameObject(child.gameObject, boneName, false);
                // Stops at the first child subtree that yields a match, so later siblings are not
                // searched.
                if (go != null) {
                    break;
                }
            }
            return go;
        }

        #region 旋转相关函数
        // 处理矩阵相关运算，应用4元数进行坐标变换
        /***************************欧拉角->四元数->绕四元数旋转***********************************************************/
        // There are multiple kinds of ways to calculate human body model positions,
        // use quaternion to calculate the transition formula
        // q_wxyz[] -->[w,x,y,z]
        public float[] QToMatrix2(float[] q_wxyz) {
            // Row-major 3x3 rotation matrix, where index j*3+i is row j, column i. The array
            // initializer places the first column at indices 0, 3 and 6. The assignments below
            // fill in the remaining six entries.
            float[] qMat = {
              1 - 2 * q_wxyz[2] * q_wxyz[2] - 2 * q_wxyz[3] * q_wxyz[3], 0, 0,//model 1

              2 * q_wxyz[1] * q_wxyz[2] + 2 * q_wxyz[0] * q_wxyz[3], 0, 0,//model 2

              2 * q_wxyz[1] * q_wxyz[3] - 2 * q_wxyz[0] * q_wxyz[2], 0, 0//model 3

            };

            // Together with the initializer, this gives the standard unit-quaternion rotation
            // matrix, so identity [1,0,0,0] produces the identity matrix.
            qMat[1] = 2 * q_wxyz[1] * q_wxyz[2] - 2 * q_wxyz[0] * q_wxyz[3];
            qMat[4] = 1 - 2 * q_wxyz[1] * q_wxyz[1] - 2 * q_wxyz[3] * q_wxyz[3];
            qMat[7] = 2 * q_wxyz[2] * q_wxyz[3] + 2 * q_wxyz[0] * q_wxyz[1];
            qMat[2] = 2 * q_wxyz[1] * q_wxyz[3] + 2 * q_wxyz[0] * q_wxyz[2];
            qMat[5] = 2 * q_wxyz[2] * q_wxyz[3] - 2 * q_wxyz[0] * q_wxyz[1];
            qMat[8] = 1 - 2 * q_wxyz[1] * q_wxyz[1] - 2 * q_wxyz[2] * q_wxyz[2];
            return qMat;
        }

        /// <summary>
        /// Rotates the point initialLoc by the 3×3 matrix built from q_wxyz, then adds pos: result =
        /// R·v + pos. The caller passes pos = (0,0,0), so the result is a pure rotation about the
        /// origin. With q = [1,0,0,0] the result equals the input.
        /// </summary>
        float[] PointRotWithQuat(float[] q_wxyz, float[] pos, float[] initialLoc) {
            // Each output component j is row j of the matrix dotted with the input. This matches
            // rotating the vector by the same quaternion in Unity.
            float[] curLoc = new float[3];
            float[] quatMat = this.QToMatrix2(q_wxyz);

            int i, j;
            for (j = 0; j < 3; j++) {
                curLoc[j] = 0.0f;
                for (i = 0; i < 3; i++) {
                    curLoc[j] += quatMat[j * 3 + i] * initialLoc[i];
                }

                // Adds the translation after the rotation, which leaves the rotation result
                // unchanged when the caller passes the origin.
                curLoc[j] += pos[j];
            }

            return curLoc;
        }
        #endregion






    }
}
