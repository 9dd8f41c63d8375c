/// <summary>
/// Brand enum whose only value is MAGE.
/// </summary>
public enum MageAppBrand
{
	MAGE
}
