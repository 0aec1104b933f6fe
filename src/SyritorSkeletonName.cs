/*
 * Holds bone-name tables for several rigs, all indexed by one bone number.
 * kinemHumanSkeleton53Index numbers 53 bones from 0 to 52. kinemHumanSkeleton53,
 * mixAnimSkeletonNames, SK_MannequinSkeletonNames, PlayerArmatureSkeletonNames,
 * RealTimeRascalsSkeletonNames and steamVRSkeletonNames each hold 53 strings in that order, so
 * (int)bone selects the same bone's name in every rig. Separately, U3D_Skeleton_Template_TypeDef
 * numbers six templates whose display strings sit at the same positions in u3dSkeletonTemplate.
 * Inserting, removing or reordering an entry in the enum or in any one table shifts every later
 * lookup. The arrays are readonly references, but their elements can still be assigned.
 */
namespace MelraTro
{
    /// <summary>
    /// 骨骼名称类，四个骨骼名称表示法：
    /// 1) 整个动捕模型人物树形骨骼中所有骨骼结点名称
    /// 2) 模板方式的骨骼名称
    /// ***MixAnim骨骼名称 - Unity3D（Adobe Mixamo骨骼模型）
    /// 3) 名称方式的骨骼名称
    /// ***PlayerArmature骨骼名称 - Unity3D（RPM骨骼模型）
    /// ***RealTimeRascals骨骼名称 - Unity3D（RRIG骨骼模型）
    /// ***SteamVR骨骼名称 - Unity3D（SteamVR手模型）
    /// 4) 枚举方式的骨骼名称
    /// ***kinemHumanSkeleton53Index骨骼名称（SYRITOR内部使用骨骼）
    /// </summary>
    public class SyritorSkeletonName
    {

        /// <summary>
        /// Build-in的人形骨骼模型
        /// </summary>
        #region U3D_Skeleton_Template_TypeDef
        public enum U3D_Skeleton_Template_TypeDef
        {
            /// <summary>
            /// Value 0; u3dSkeletonTemplate[0] is "T-Pose".
            /// </summary>
            U3D_SKELETON_TEMPLATE_T_POSE = 0,        /* T-Pose                                                       */
            /// <summary>
            /// Value 1, paired with "T-Pose ( Thumb Open )".
            /// </summary>
            U3D_SKELETON_TEMPLATE_T_POSE_THUMBOPEN,  /* T-Pose ( Thumb Open )                      */
            /// <summary>
            /// Value 2, paired with "A-Pose".
            /// </summary>
            U3D_SKELETON_TEMPLATE_A_POSE,            /* A-Pose                                           */
            /// <summary>
            /// Value 3, paired with "A-Pose ( Thumb Open )".
            /// </summary>
            U3D_SKELETON_TEMPLATE_A_POSE_THUMBOPEN,  /* A-Pose ( Thumb Open )                       */
            /// <summary>
            /// Value 4, paired with "Adobe Mixamo".
            /// </summary>
            U3D_SKELETON_TEMPLATE_ADOBE_MIXAMO,      /* Adobe Mixamo                              */
            /// <summary>
            /// Value 5, paired with "SK_Mannequin", the last of the six strings. A value of 6 or
            /// more would index past the array.
            /// </summary>
            U3D_SKELETON_TEMPLATE_SK_MANNEQUIN,      /* SK_Mannequin                              */  
        };
        #endregion
        /// <summary>
        /// Display strings in enum order. For example, (int)U3D_SKELETON_TEMPLATE_A_POSE is 2,
        /// which selects "A-Pose".
        /// </summary>
        public readonly static string[] u3dSkeletonTemplate =
        {
            "T-Pose",                                       /* T-Pose                   */
            "T-Pose ( Thumb Open )",                        /* T-Pose ( Thumb Open )    */
            "A-Pose",                                       /* A-Pose                   */
            "A-Pose ( Thumb Open )",                        /* A-Pose ( Thumb Open )    */
            "Adobe Mixamo",                                 /* Adobe Mixamo             */
            "SK_Mannequin",                                 /* SK_Mannequin             */
        };

        /// <summary>
        /// 动捕控制模型类
        /// * kinemHumanSkeleton53 骨骼名称和模型匹配（在此选择模型），用于查表形式获取骨骼名称，枚举类从0开始顺序指定数组对应元素。
        /// </summary>
        public readonly static string[] kinemHumanSkeleton53 =
        {
            "Pelvis",               //Hips
            "L5",                   //Spine1
            "L3",                   //Spine2
            "T12",                  //Spine3 
            "T8",                   //Spine4
            "Neck",                 //Neck
            "Head",                 //Head
    
            "RightShoulder",        
            "RightUpperArm",        //RightArm
            "RightForeArm",         //RightForeArm
            "RightHand",            //RightHand

            "RightHandThumb1",
            "RightHandThumb2",
            "RightHandThumb3",
            "RightHandIndex1",      
            "RightHandIndex2",
            "RightHandIndex3",
            "RightHandMiddle1",
            "RightHandMiddle2",
            "RightHandMiddle3",
            "RightHandRing1",
            "RightHandRing2",
            "RightHandRing3",
            "RightHandPinky1",
            "RightHandPinky2",
            "RightHandPinky3",

            "LeftShoulder",
            "LeftUpperArm",         //LeftArm
            "LeftForeArm",          //LeftForeArm
            "LeftHand",             //LeftHand

            "LeftHandThumb1",
            "LeftHandThumb2",
            "LeftHandThumb3",
            "LeftHandIndex1",
            "LeftHandIndex2",
            "LeftHandIndex3",
            "LeftHandMiddle1",
            "LeftHandMiddle2",

            "LeftHandMiddle3",
            "LeftHandRing1",
            "LeftHandRing2",
            "LeftHandRing3",
            "LeftHandPinky1",
            "LeftHandPinky2",
            "LeftHandPinky3",

            "RightUpperLeg",        //RightUpLeg
            "RightLowerLeg",        //RightLeg
            "RightFoot",
            "RightToe",             //RightToeBase
            "LeftUpperLeg",         //LeftUpLeg
            "LeftLowerLeg",         //LeftLeg
            "LeftFoot",
            "LeftToe",              //LeftToeBase
        };

        /// <summary>
        /// 枚举骨骼类，数字和骨骼模板名一一对应, 动作是解算最小单位
        /// 注意：枚举类从0开始按数组契合赋值
        /// </summary>
        #region kinemHumanSkeleton53Index
        public enum kinemHumanSkeleton53Index
        {
            /// <summary>
            /// Row 0 reads "Pelvis" in kinemHumanSkeleton53 and "pelvis" in SK_Mannequin; the other
            /// four tables use "Hips". Every enum name in this list equals the mixAnimSkeletonNames
            /// entry at the same index, so ToString() of a member gives its Mixamo-table name.
            /// </summary>
            Hips = 0,               //=0
            /// <summary>
            /// Row 1 reads "L5" in the kinem table, "spine_01" in SK_Mannequin, "Spine" in
            /// PlayerArmature and RealTimeRascals, and "Spine1" in steamVR.
            /// </summary>
            Spine1,                 //=1
            /// <summary>
            /// Row 2 reads "L3", "spine_02" and "Chest" in PlayerArmature. RealTimeRascals holds
            /// "none" here.
            /// </summary>
            Spine2,                 //=2
            /// <summary>
            /// Row 3 reads "T12" and "spine_03", "UpperChest" in PlayerArmature and "Chest" in
            /// RealTimeRascals, so the same string "Chest" sits at different rows in those two
            /// tables.
            /// </summary>
            Spine3,                 //=3
            /// <summary>
            /// Row 4 reads "T8" and "spine_04". Both PlayerArmature and RealTimeRascals hold "none"
            /// here, the only "none" row PlayerArmature has.
            /// </summary>
            Spine4,                 //=4
            /// <summary>
            /// Row 5 is "Neck" everywhere except "neck_01" in SK_Mannequin.
            /// </summary>
            Neck,                   //=5
            /// <summary>
            /// Row 6 is "Head" everywhere except lower-case "head" in SK_Mannequin.
            /// </summary>
            Head,                   //=6

            /// <summary>
            /// Row 7 maps to "clavicle_r", "Right_Shoulder" and "Shoulder.R"; the kinem, Mixamo and
            /// steamVR tables use "RightShoulder".
            /// </summary>
            RightShoulder,          //=7
            /// <summary>
            /// Row 8 is "RightUpperArm" in the kinem table, "upperarm_r", "Right_UpperArm" and
            /// "Arm.R" in the other rigs.
            /// </summary>
            RightArm,               //=8
            /// <summary>
            /// Row 9 maps to "lowerarm_r", "Right_LowerArm" and "Forearm.R".
            /// </summary>
            RightForeArm,           //=9
            /// <summary>
            /// Row 10 maps to "hand_r", "Right_Hand" and "Hand.R", and starts the right-hand finger
            /// block of rows 11 to 25.
            /// </summary>
            RightHand,              //=10

            /// <summary>
            /// Rows 11 to 13 are the thumb joints. Row 11 is "thumb_01_r", "Right_ThumbProximal",
            /// "Thumb_Proximal.R" and "finger_thumb_0_r" in the steamVR table, whose finger joints
            /// count from 0.
            /// </summary>
            RightHandThumb1,        //=11
            /// <summary>
            /// Row 12 maps to "thumb_02_r", "Right_ThumbIntermediate", "Thumb_Intermediate.R" and
            /// "finger_thumb_1_r".
            /// </summary>
            RightHandThumb2,        //=12
            /// <summary>
            /// Row 13 maps to "thumb_03_r", "Right_ThumbDistal", "Thumb_Distal.R" and
            /// "finger_thumb_2_r".
            /// </summary>
            RightHandThumb3,        //=13
            /// <summary>
            /// Row 14 maps to "index_01_r", "Right_IndexProximal", "Index_Proximal.R" and
            /// "finger_index_0_r".
            /// </summary>
            RightHandIndex1,        //=14
            /// <summary>
            /// Row 15 is the index finger's middle joint, using the 02, Intermediate and _1_ names.
            /// </summary>
            RightHandIndex2,        //=15
            /// <summary>
            /// Row 16 is the index finger's distal joint, using the 03, Distal and _2_ names.
            /// </summary>
            RightHandIndex3,        //=16
            /// <summary>
            /// Row 17 maps to "middle_01_r", "Right_MiddleProximal", "Middle_Proximal.R" and
            /// "finger_middle_0_r".
            /// </summary>
            RightHandMiddle1,       //=17
            /// <summary>
            /// Row 18 follows the same pattern with 02, Intermediate and _1_.
            /// </summary>
            RightHandMiddle2,       //=18
            /// <summary>
            /// Row 19 follows the same pattern with 03, Distal and _2_.
            /// </summary>
            RightHandMiddle3,       //=19
            /// <summary>
            /// Row 20 maps to "ring_01_r", "Right_RingProximal", "Ring_Proximal.R" and
            /// "finger_ring_0_r".
            /// </summary>
            RightHandRing1,         //=20
            /// <summary>
            /// Row 21 is the ring finger's intermediate joint in every table.
            /// </summary>
            RightHandRing2,         //=21
            /// <summary>
            /// Row 22 is the ring finger's distal joint and the last right-hand row that
            /// RealTimeRascals names.
            /// </summary>
            RightHandRing3,         //=22
            /// <summary>
            /// Row 23 maps to "pinky_01_r", "Right_PinkyProximal" and "finger_pinky_0_r";
            /// RealTimeRascals holds "none" for rows 23 to 25.
            /// </summary>
            RightHandPinky1,        //=23
            /// <summary>
            /// Row 24 is the pinky's intermediate joint, "none" in RealTimeRascals.
            /// </summary>
            RightHandPinky2,        //=24

            /// <summary>
            /// Row 25 closes the right hand with "pinky_03_r", "Right_PinkyDistal" and
            /// "finger_pinky_2_r".
            /// </summary>
            RightHandPinky3,        //=25
            /// <summary>
            /// Row 26 starts the left side, which mirrors rows 7 to 25 at an offset of 19. It maps
            /// to "clavicle_l", "Left_Shoulder" and "Shoulder.L".
            /// </summary>
            LeftShoulder,           //=26
            /// <summary>
            /// Row 27 is "LeftUpperArm" in the kinem table, "upperarm_l", "Left_UpperArm", "Arm.L",
            /// and "LeftArm" in Mixamo and steamVR.
            /// </summary>
            LeftArm,                //=27
            /// <summary>
            /// Row 28 maps to "lowerarm_l", "Left_LowerArm" and "Forearm.L".
            /// </summary>
            LeftForeArm,            //=28
            /// <summary>
            /// Row 29 maps to "hand_l", "Left_Hand" and "Hand.L"; left fingers follow at rows 30 to
            /// 44.
            /// </summary>
            LeftHand,               //=29
            /// <summary>
            /// Row 30 maps to "thumb_01_l", "Left_ThumbProximal", "Thumb_Proximal.L" and
            /// "finger_thumb_0_l".
            /// </summary>
            LeftHandThumb1,         //=30
            /// <summary>
            /// Row 31 is the thumb's intermediate joint, with _1_ in steamVR.
            /// </summary>
            LeftHandThumb2,         //=31
            /// <summary>
            /// Row 32 is the thumb's distal joint, with _2_ in steamVR.
            /// </summary>
            LeftHandThumb3,         //=32
            /// <summary>
            /// Row 33 maps to "index_01_l", "Left_IndexProximal", "Index_Proximal.L" and
            /// "finger_index_0_l".
            /// </summary>
            LeftHandIndex1,         //=33
            /// <summary>
            /// Row 34 is the index finger's intermediate joint.
            /// </summary>
            LeftHandIndex2,         //=34
            /// <summary>
            /// Row 35 is the index finger's distal joint.
            /// </summary>
            LeftHandIndex3,         //=35
            /// <summary>
            /// Row 36 maps to "middle_01_l", "Left_MiddleProximal", "Middle_Proximal.L" and
            /// "finger_middle_0_l".
            /// </summary>
            LeftHandMiddle1,        //=36
            /// <summary>
            /// Row 37 is the middle finger's intermediate joint. The kinem table breaks with a
            /// blank line after this entry, but its order is unchanged.
            /// </summary>
            LeftHandMiddle2,        //=37
            /// <summary>
            /// Row 38 is the middle finger's distal joint.
            /// </summary>
            LeftHandMiddle3,        //=38
            /// <summary>
            /// Row 39 maps to "ring_01_l", "Left_RingProximal", "Ring_Proximal.L" and
            /// "finger_ring_0_l".
            /// </summary>
            LeftHandRing1,          //=39
            /// <summary>
            /// Row 40 is the ring finger's intermediate joint.
            /// </summary>
            LeftHandRing2,          //=40
            /// <summary>
            /// Row 41 is the ring finger's distal joint, the last left-hand row RealTimeRascals
            /// names.
            /// </summary>
            LeftHandRing3,          //=41
            /// <summary>
            /// Row 42 maps to "pinky_01_l", "Left_PinkyProximal" and "finger_pinky_0_l";
            /// RealTimeRascals holds "none" for rows 42 to 44.
            /// </summary>
            LeftHandPinky1,         //=42
            /// <summary>
            /// Row 43 is the pinky's intermediate joint.
            /// </summary>
            LeftHandPinky2,         //=43
            /// <summary>
            /// Row 44 ends the hands; RealTimeRascals has eight "none" rows in all: 2, 4, 23 to 25
            /// and 42 to 44.
            /// </summary>
            LeftHandPinky3,         //=44

            /// <summary>
            /// Row 45 is "RightUpperLeg" in the kinem table and "thigh_r", "Right_UpperLeg" and
            /// "UpLeg.R" in the other rigs.
            /// </summary>
            RightUpLeg,             //=45
            /// <summary>
            /// Row 46 maps to "RightLowerLeg", "calf_r", "Right_LowerLeg" and "Leg.R".
            /// </summary>
            RightLeg,               //=46
            /// <summary>
            /// Row 47 maps to "foot_r", "Right_Foot" and "Foot.R".
            /// </summary>
            RightFoot,              //=47
            /// <summary>
            /// Row 48 is "RightToe" in the kinem table, "ball_r", "Right_Toes" and "Toe.R".
            /// </summary>
            RightToeBase,           //=48
            /// <summary>
            /// Row 49 maps to "thigh_l", "Left_UpperLeg" and "UpLeg.L".
            /// </summary>
            LeftUpLeg,              //=49
            /// <summary>
            /// Row 50 maps to "calf_l", "Left_LowerLeg" and "Leg.L".
            /// </summary>
            LeftLeg,                //=50
            /// <summary>
            /// Row 51 maps to "foot_l", "Left_Foot" and "Foot.L".
            /// </summary>
            LeftFoot,               //=51
            /// <summary>
            /// Row 52 is the last index each name table covers: "LeftToe", "ball_l", "Left_Toes"
            /// and "Toe.L".
            /// </summary>
            LeftToeBase,            //=52
            /// <summary>
            /// A count rather than a bone. It equals the 53 entries of each name table and is cast
            /// to int as the SizeConst of the skeletons array in the frame struct, so adding a bone
            /// changes the marshalled frame size.
            /// </summary>
            NumOfBones,             //=53
        }
        #endregion

        /// <summary>
        /// MixAnim骨骼名称
        /// * -- Unity3D - Adobe Mixamo人形动画模型
        /// </summary>
        public readonly static string[] mixAnimSkeletonNames =
        {
            "Hips",                     //SYRITOR Skeleton Segment Name = Pelvis
            "Spine1",                   //L5      肚脐眼骨骼节点
            "Spine2",                   //L3      脊椎骨骼
            "Spine3",                   //T12     胸腔骨骼
            "Spine4",                   //T8      脖子以下的胸腔骨骼
            "Neck",                     //Neck    脖子
            "Head",                     //Head    头

            "RightShoulder",            //RightShoulder
            "RightArm",                 //RightUpperArm
            "RightForeArm",             //RightForeArm
            "RightHand",                //RightHand

            "RightHandThumb1",          //RightHandThumb1
            "RightHandThumb2",          //RightHandThumb2
            "RightHandThumb3",          //RightHandThumb3
            "RightHandIndex1",          //RightHandIndex1
            "RightHandIndex2",          //RightHandIndex2
            "RightHandIndex3",          //RightHandIndex3
            "RightHandMiddle1",         //RightHandMiddle1
            "RightHandMiddle2",         //RightHandMiddle2
            "RightHandMiddle3",         //RightHandMiddle3
            "RightHandRing1",           //RightHandRing1
            "RightHandRing2",           //RightHandRing2
            "RightHandRing3",           //RightHandRing3
            "RightHandPinky1",          //RightHandPinky1
            "RightHandPinky2",          //RightHandPinky2
            "RightHandPinky3",          //RightHandPinky3

            "LeftShoulder",             //LeftShoulder
            "LeftArm",                  //LeftUpperArm
            "LeftForeArm",              //LeftForeArm   
            "LeftHand",                 //LeftHand

            "LeftHandThumb1",           //LeftHandThumb1
            "LeftHandThumb2",           //LeftHandThumb2
            "LeftHandThumb3",           //LeftHandThumb3
            "LeftHandIndex1",           //LeftHandIndex1
            "LeftHandIndex2",           //LeftHandIndex2
            "LeftHandIndex3",           //LeftHandIndex3
            "LeftHandMiddle1",          //LeftHandMiddle1
            "LeftHandMiddle2",          //LeftHandMiddle2
            "LeftHandMiddle3",          //LeftHandMiddle3
            "LeftHandRing1",            //LeftHandRing1
            "LeftHandRing2",            //LeftHandRing2
            "LeftHandRing3",            //LeftHandRing3
            "LeftHandPinky1",           //LeftHandPinky1
            "LeftHandPinky2",           //LeftHandPinky2
            "LeftHandPinky3",           //LeftHandPinky3

            "RightUpLeg",               //RightUpperLeg
            "RightLeg",                 //RightLowerLeg
            "RightFoot",                //RightFoot
            "RightToeBase",             //RightToe
            "LeftUpLeg",                //LeftUpperLeg
            "LeftLeg",                  //LeftLowerLeg
            "LeftFoot",                 //LeftFoot
            "LeftToeBase",              //LeftToe
        };


        /// <summary> 
        /// * -- SK_Mannequin形式骨骼名称
        /// </summary>
        public readonly static string[] SK_MannequinSkeletonNames =
        {
            "pelvis",                   //Hips，髋
            "spine_01",                 //Spine1
            "spine_02",                 //Spine2
            "spine_03",                 //Spine3
            "spine_04",                 //Spine4
            "neck_01",                  //Neck，颈部01号骨骼
            "head",                     //Head

            "clavicle_r",               //RightShoulder
            "upperarm_r",               //RightUpperArm
            "lowerarm_r",               //RightForeArm
            "hand_r",                   //RightHand，

            "thumb_01_r",               //RightHandThumb1
            "thumb_02_r",               //RightHandThumb2
            "thumb_03_r",               //RightHandThumb3
            "index_01_r",               //RightHandIndex1
            "index_02_r",               //RightHandIndex2
            "index_03_r",               //RightHandIndex3
            "middle_01_r",              //RightHandMiddle1
            "middle_02_r",              //RightHandMiddle2
            "middle_03_r",              //RightHandMiddle3
            "ring_01_r",                //RightHandRing1
            "ring_02_r",                //RightHandRing2
            "ring_03_r",                //RightHandRing3
            "pinky_01_r",               //RightHandPinky1
            "pinky_02_r",               //RightHandPinky2
            "pinky_03_r",               //RightHandPinky3

            "clavicle_l",               //LeftShoulder
            "upperarm_l",               //LeftUpperArm
            "lowerarm_l",               //LeftForeArm
            "hand_l",                   //LeftHand
            "thumb_01_l",               //LeftHandThumb1
            "thumb_02_l",               //LeftHandThumb2
            "thumb_03_l",               //LeftHandThumb3
            "index_01_l",               //LeftHandIndex1
            "index_02_l",               //LeftHandIndex2
            "index_03_l",               //LeftHandIndex3
            "middle_01_l",              //LeftHandMiddle1
            "middle_02_l",              //LeftHandMiddle2
            "middle_03_l",              //LeftHandMiddle3
            "ring_01_l",                //LeftHandRing1
            "ring_02_l",                //LeftHandRing2
            "ring_03_l",                //LeftHandRing3
            "pinky_01_l",               //LeftHandPinky1
            "pinky_02_l",               //LeftHandPinky2
            "pinky_03_l",               //LeftHandPinky3

            "thigh_r",                  //RightUpperLeg
            "calf_r",                   //RightLowerLeg
            "foot_r",                   //RightFoot，
            "ball_r",                   //RightToe

            "thigh_l",                  //LeftUpperLeg
            "calf_l",                   //LeftLowerLeg
            "foot_l",                   //LeftFoot
            "ball_l",                   //LeftToe
        };

        /// <summary>
        /// PlayerArmature骨骼
        /// * -- Unity3D - RealPersonModel人形骨骼
        /// </summary>
        public readonly static string[] PlayerArmatureSkeletonNames =
        {
            "Hips",                     //Hips
            "Spine",                    //Spine1
            "Chest",                    //Spine2
            "UpperChest",               //Spine3
            "none",                     //Spine4
            "Neck",                     //Neck
            "Head",                     //Head

            "Right_Shoulder",           //RightShoulder
            "Right_UpperArm",           //RightUpperArm
            "Right_LowerArm",           //RightForeArm
            "Right_Hand",               //RightHand

            "Right_ThumbProximal",      //RightHandThumb1
            "Right_ThumbIntermediate",  //RightHandThumb2
            "Right_ThumbDistal",        //RightHandThumb3
            "Right_IndexProximal",      //RightHandIndex1
            "Right_IndexIntermediate",  //RightHandIndex2
            "Right_IndexDistal",        //RightHandIndex3
            "Right_MiddleProximal",     //RightHandMiddle1
            "Right_MiddleIntermediate", //RightHandMiddle2
            "Right_MiddleDistal",       //RightHandMiddle3
            "Right_RingProximal",       //RightHandRing1
            "Right_RingIntermediate",   //RightHandRing2
            "Right_RingDistal",         //RightHandRing3
            "Right_PinkyProximal",      //RightHandPinky1
            "Right_PinkyIntermediate",  //RightHandPinky2
            "Right_PinkyDistal",        //RightHandPinky3

            "Left_Shoulder",            //LeftShoulder
            "Left_UpperArm",            //LeftUpperArm
            "Left_LowerArm",            //LeftForeArm
            "Left_Hand",                //LeftHand
            "Left_ThumbProximal",       //LeftHandThumb1
            "Left_ThumbIntermediate",   //LeftHandThumb2
            "Left_ThumbDistal",         //LeftHandThumb3
            "Left_IndexProximal",       //LeftHandIndex1
            "Left_IndexIntermediate",   //LeftHandIndex2
            "Left_IndexDistal",         //LeftHandIndex3
            "Left_MiddleProximal",      //LeftHandMiddle1
            "Left_MiddleIntermediate",  //LeftHandMiddle2
            "Left_MiddleDistal",        //LeftHandMiddle3
            "Left_RingProximal",        //LeftHandRing1
            "Left_RingIntermediate",    //LeftHandRing2
            "Left_RingDistal",          //LeftHandRing3
            "Left_PinkyProximal",       //LeftHandPinky1
            "Left_PinkyIntermediate",   //LeftHandPinky2
            "Left_PinkyDistal",         //LeftHandPinky3

            "Right_UpperLeg",           //RightUpperLeg
            "Right_LowerLeg",           //RightLowerLeg
            "Right_Foot",               //RightFoot
            "Right_Toes",               //RightToe

            "Left_UpperLeg",            //LeftUpperLeg
            "Left_LowerLeg",            //LeftLowerLeg
            "Left_Foot",                //LeftFoot
            "Left_Toes",                //LeftToe
        };

        /// <summary>
        /// RealTimeRascals骨骼
        /// * -- Unity3D - RealTimeRascals人形骨骼
        /// </summary>
        public readonly static string[] RealTimeRascalsSkeletonNames =
        {
            "Hips",                     //Hips
            "Spine",                    //Spine1
            "none",                     //Spine2
            "Chest",                    //Spine3
            "none",                     //Spine4
            "Neck",                     //Neck
            "Head",                     //Head

            "Shoulder.R",               //RightShoulder
            "Arm.R",                    //RightUpperArm
            "Forearm.R",                //RightForeArm
            "Hand.R",                   //RightHand
            "Thumb_Proximal.R",         //RightHandThumb1
            "Thumb_Intermediate.R",     //RightHandThumb2
            "Thumb_Distal.R",           //RightHandThumb3
            "Index_Proximal.R",         //RightHandIndex1
            "Index_Intermediate.R",     //RightHandIndex2
            "Index_Distal.R",           //RightHandIndex3
            "Middle_Proximal.R",        //RightHandMiddle1
            "Middle_Intermediate.R",    //RightHandMiddle2
            "Middle_Distal.R",          //RightHandMiddle3
            "Ring_Proximal.R",          //RightHandRing1
            "Ring_Intermediate.R",      //RightHandRing2
            "Ring_Distal.R",            //RightHandRing3
            "none",                     //RightHandPinky1
            "none",                     //RightHandPinky2
            "none",                     //RightHandPinky3

            "Shoulder.L",               //LeftShoulder
            "Arm.L",                    //LeftUpperArm
            "Forearm.L",                //LeftForeArm
            "Hand.L",                   //LeftHand
            "Thumb_Proximal.L",         //LeftHandThumb1
            "Thumb_Intermediate.L",     //LeftHandThumb2
            "Thumb_Distal.L",           //LeftHandThumb3
            "Index_Proximal.L",         //LeftHandIndex1
            "Index_Intermediate.L",     //LeftHandIndex2
            "Index_Distal.L",           //LeftHandIndex3
            "Middle_Proximal.L",        //LeftHandMiddle1
            "Middle_Intermediate.L",    //LeftHandMiddle2
            "Middle_Distal.L",          //LeftHandMiddle3
            "Ring_Proximal.L",          //LeftHandRing1
            "Ring_Intermediate.L",      //LeftHandRing2
            "Ring_Distal.L",            //LeftHandRing3
            "none",                     //LeftHandPinky1
            "none",                     //LeftHandPinky2
            "none",                     //LeftHandPinky3

            "UpLeg.R",                  //RightUpperLeg
            "Leg.R",                    //RightLowerLeg
            "Foot.R",                   //RightFoot
            "Toe.R",                    //RightToe

            "UpLeg.L",                  //LeftUpperLeg
            "Leg.L",                    //LeftLowerLeg
            "Foot.L",                   //LeftFoot
            "Toe.L",                    //LeftToe
        };

        /// <summary>
        /// steamVR模型骨骼节点名称
        /// *  -- Unity3D - steamVR.unitypackage 的人形骨
        /// </summary>
        public readonly static string[] steamVRSkeletonNames =
        {
            "Hips",                     //Hips
            "Spine1",                   //Spine1
            "Spine2",                   //Spine2
            "Spine3",                   //Spine3
            "Spine4",                   //Spine4
            "Neck",                     //Neck
            "Head",                     //Head

            "RightShoulder",            //RightShoulder
            "RightArm",                 //RightArm
            "RightForeArm",             //RightForeArm
            "RightHand",                //RightHand
            "finger_thumb_0_r",         //RightHandThumb1
            "finger_thumb_1_r",         //RightHandThumb2
            "finger_thumb_2_r",         //RightHandThumb3
            "finger_index_0_r",         //RightHandIndex1
            "finger_index_1_r",         //RightHandIndex2
            "finger_index_2_r",         //RightHandIndex3
            "finger_middle_0_r",        //RightHandMiddle1
            "finger_middle_1_r",        //RightHandMiddle2
            "finger_middle_2_r",        //RightHandMiddle3
            "finger_ring_0_r",          //RightHandRing1
            "finger_ring_1_r",          //RightHandRing2
            "finger_ring_2_r",          //RightHandRing3
            "finger_pinky_0_r",         //RightHandPinky1
            "finger_pinky_1_r",         //RightHandPinky2
            "finger_pinky_2_r",         //RightHandPinky3

            "LeftShoulder",             //LeftShoulder
            "LeftArm",                  //LeftArm
            "LeftForeArm",              //LeftForeArm
            "LeftHand",                 //LeftHand
            "finger_thumb_0_l",         //LeftHandThumb1
            "finger_thumb_1_l",         //LeftHandThumb2
            "finger_thumb_2_l",         //LeftHandThumb3
            "finger_index_0_l",         //LeftHandIndex1
            "finger_index_1_l",         //LeftHandIndex2
            "finger_index_2_l",         //LeftHandIndex3
            "finger_middle_0_l",        //LeftHandMiddle1
            "finger_middle_1_l",        //LeftHandMiddle2
            "finger_middle_2_l",        //LeftHandMiddle3
            "finger_ring_0_l",          //LeftHandRing1
            "finger_ring_1_l",          //LeftHandRing2
            "finger_ring_2_l",          //LeftHandRing3
            "finger_pinky_0_l",         //LeftHandPinky1
            "finger_pinky_1_l",         //LeftHandPinky2
            "finger_pinky_2_l",         //LeftHandPinky3

            "RightUpLeg",               //RightUpperLeg
            "RightLeg",                 //RightLowerLeg
            "RightFoot",                //RightFoot
            "RightToeBase",             //RightToe

            "LeftUpLeg",                //LeftUpperLeg
            "LeftLeg",                  //LeftLowerLeg
            "LeftFoot",                 //LeftFoot
            "LeftToeBase",              //LeftToe
        };
    }
}
