/*
 * Byte-sized coordinate choice: 0 relative, 1 global.
 */
namespace MelraTro
{
    public enum SkeletonCoordinate_TypeDef : byte
    {
        SkeletonCoordinate_Relative = 0,
        SkeletonCoordinate_Global = 1,
    }
}
