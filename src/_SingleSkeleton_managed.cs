/*
 * Mirrors one bone record of a native frame. Sequential layout with Pack = 1 and fixed-size arrays
 * make it 4 + 64 + 32 floats × 4 = 196 bytes with no padding, and the frame holds 53 of them, or
 * 10388 bytes.
 */
using System.Runtime.InteropServices;

namespace MelraTro
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct _SingleSkeleton_managed
    {
        /// <summary>
        /// An enum with an int underlying type, so it occupies the first 4 bytes of each record.
        /// </summary>
        private MelraTro.SyritorSkeletonName.kinemHumanSkeleton53Index skeletonIndex;

        /// <summary>
        /// Fixed 64 raw bytes; no length field precedes it in this record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] skeletonName;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] position_meter;         // meter

        /// <summary>
        /// Four floats. Their order follows the native layout, not Unity's Quaternion constructor
        /// order.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public float[] quat_xyzw;           //当前骨骼相对于父骨骼的四元级原始数

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] euler_degree;            //当前骨骼相对于父骨骼的俯仰角原始数

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] euler_biasDegree;       //当前骨骼相对于父骨骼的俯仰角未加载的偏差值

        /// <summary>
        /// The sensor arrays follow the bone values, and each takes its full size in the layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public float[] sensorQuat_xyzw;         // world frame & 4_element, xyzw, Zero if SensorQuat = false;  传感器四元数

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] sensorEuler_degree;      //传感器俯仰角

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] sensorAccel_g;      //感器加速度

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] sensorLAccel_g;     // Zero if SensorLAccel = false;  传感器线性加速度

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] sensorGyro_DegreePerSecond; // zero if SensorGyro = false; 传感器陀螺角速度

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] sensorMag_mGauss;   // zero if SensorMag = false; 传感器磁力角度
    }
}
