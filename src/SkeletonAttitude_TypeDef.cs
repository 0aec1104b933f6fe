/*
 * Byte-sized bone attitude kind: 0 none, 1 Euler, 2 quaternion.
 */
namespace MelraTro
{
    public enum SkeletonAttitude_TypeDef : byte
    {
        SkeletonAttitude_None = 0,  //0表示不包含传感器姿态，后面不同姿态按此次序添加
        SkeletonAttitude_Euler = 1,
        SkeletonAttitude_Quat = 2,
    }
}
