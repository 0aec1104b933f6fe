/*
 * Names six axis orders as byte values 0 to 5; CHANNEL_ORDER_MAX is 6, the count.
 */
namespace MelraTro
{
    public enum ChannelOrder : byte
    {
        XYZ,
        XZY,
        YXZ,
        YZX,
        ZXY,
        ZYX,

        CHANNEL_ORDER_MAX,

    }
}
