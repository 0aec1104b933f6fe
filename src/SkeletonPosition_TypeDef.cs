/*
 * Byte-sized bone position flag: 0 none, 1 metres.
 */
namespace MelraTro
{
    public enum SkeletonPosition_TypeDef : byte
    {
        SkeletonPosition_None = 0,  //0表示不传位置信息，后面不同位置信息类型按此次序添加
        SkeletonPosition_Meter = 1,
    }
}
