/*
 * Byte-sized sensor attitude kind: 0 none, 1 Euler, 2 quaternion.
 */
namespace MelraTro
{
    public enum SensorAttitude_TypeDef : byte
    {
        SensorAttitude_None = 0,  //0表示不包含传感器姿态，后面不同姿态按此次序添加
        SensorAttitude_Euler = 1,
        SensorAttitude_Quat = 2,
    }
}
