/*
 * Kinds of purchasable item, with NONE as the zero default.
 */
namespace Purchase
{
    public enum eType
    {
        NONE,
        PIKEL,      // ピクル
        FURNITURE,  // 家具
    }
}
