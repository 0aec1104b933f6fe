/*
 * Byte-sized linear acceleration flag: 0 none, 1 g.
 */
namespace MelraTro
{
    public enum SensorLAccel_TypeDef : byte
    {
        SensorLAccel_None = 0,
        SensorLAccel_g = 1,
    }
}
