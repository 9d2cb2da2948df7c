/// <summary>
/// Cross-promo creative shape; fullscreen is 1, which makes rect 2 and leaves 0 unused.
/// </summary>
public enum PMCrossPromoCreativeType
{
	fullscreen = 1,
	rect
}
