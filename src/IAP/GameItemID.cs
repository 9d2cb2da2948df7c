/*
 * Only one item id, numbered from 1, so the default 0 matches no member.
 */
namespace IAP
{
	public enum GameItemID
	{
		continue_level = 1,
	}
}
