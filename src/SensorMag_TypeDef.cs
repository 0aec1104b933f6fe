/*
 * Byte-sized magnetometer flag: 0 none, 1 milligauss.
 */
namespace MelraTro
{
    public enum SensorMag_TypeDef : byte
    {
        SensorMag_None = 0,
        SensorMag_mGauss = 1,
    }
}
