/*
 * Mirrors the native frame header byte for byte. Pack = 1 leaves no padding, giving 131 bytes: a
 * 2-byte version, a 1-byte name length, 64 name bytes, and uints, bytes, byte-based enums, a float
 * and small arrays in declared order. Changing any field's type or order shifts every later field
 * and the skeletons that follow the header.
 */
using System.Runtime.InteropServices;

namespace MelraTro
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct _stream_header_managed
    {
        public ushort protocolVersion;

        /// <summary>
        /// One byte, so it can declare up to 255 while AvatarName holds 64. The receiver clamps it
        /// before decoding.
        /// </summary>
        public byte AvatarNameLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] AvatarName;

        public uint suitNumber;
        /// <summary>
        /// SuitType has a byte underlying type, so this field takes one byte.
        /// </summary>
        public SuitType suitType;

        public uint frameNumber;

        public byte bodySkeletonCount;
        public byte leftFigureSkeletonCount;
        public byte rightFigureSkeletonCount;

        /// <summary>
        /// These ten enum fields each take one byte because every enum here is byte-based.
        /// </summary>
        public StreamFormat_TypeDef streamFormat;
        public SkeletonPosition_TypeDef skeletonPosition;
        public SkeletonAttitude_TypeDef skeletonAttitude;
        public SkeletonCoordinate_TypeDef skeletonCoordinate;
        public ChannelOrder channelOrder;
        public SensorAttitude_TypeDef sensorAttitude;
        public SensorAccel_TypeDef sensorAccel;
        public SensorLAccel_TypeDef sensorLAccel;
        public SensorGyro_TypeDef sensorGyro;
        public SensorMag_TypeDef sensorMag;
        /// <summary>
        /// A 4-byte float placed after the ten enum bytes.
        /// </summary>
        public float hipHeight;

        public byte unity3D_SkeletonTemplate;
        public byte unrealEngine_SkeletonTemplate;
        public byte motionBuilder_SkeletonTemplate;
        public byte blender_SkeletonTemplate;
        public byte c4d_SkeletonTemplate;
        /// <summary>
        /// Five raw bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] otherEngineSkeletonTemplate;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] idColorRGB;

        public byte isContainSkeletonEulerBias;

        /// <summary>
        /// Three floats, 12 bytes, as is armAddEuler.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] thumb0AddEuler;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] armAddEuler;

    }
}
