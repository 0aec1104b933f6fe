/*
 * Byte-sized stream encoding: 0 binary, 1 string.
 */
namespace MelraTro
{
    public enum StreamFormat_TypeDef : byte
    {
        StreamFormat_Binary = 0,
        StreamFormat_String = 1,
    }
}
