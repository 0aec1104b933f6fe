/*
 * Byte-sized acceleration flag: 0 for none, 1 for values in g.
 */
namespace MelraTro
{
    public enum SensorAccel_TypeDef : byte
    {
        SensorAccel_None = 0,
        SensorAccel_g = 1,
    }
}
