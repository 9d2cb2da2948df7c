/*
 * Device models numbered from Undefined 0 and iPhone1G 1 upward, ending with three generic Android
 * tiers, Android_Low 20, Android_Medium 21 and Android_Hi 22.
 */
namespace Performance
{
	public enum iOSDeviceType
	{
		Undefined = 0,
		iPhone1G = 1,
		iPhone3G,
		iPhone3GS,
		iPhone4,
		iPhone4S,
		iPhone5,
		iPhone5S,
		iPod1,
		iPod2,
		iPod3,
		iPod4,
		iPod5,
		iPad1,
		iPad2,
		iPad3,
		iPad4,
		iPadAir,
		iPadMini,
		iPadMiniRetina,
		Android_Low,
		Android_Medium,
		Android_Hi
	}
}
