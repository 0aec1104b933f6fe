/*
 * Byte-sized suit kind: 0 wireless, 1 wired.
 */
namespace MelraTro
{
    public enum SuitType : byte
    {
        WirelessSuit = 0,
        wiredSuit = 1,
    }
}
