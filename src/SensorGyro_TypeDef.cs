/*
 * Byte-sized gyro flag: 0 none, 1 degrees per second.
 */
namespace MelraTro
{
    public enum SensorGyro_TypeDef : byte
    {
        SensorGyro_None = 0,
        SensorGyro_degreePerSecond = 1,
    }
}
