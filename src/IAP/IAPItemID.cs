/*
 * Purchasable product ids with explicit numbers that are not contiguous.
 */
namespace IAP
{
    public enum IAPItemID
    {
        iap_no_ads = 1,
        iap_level_Kids = 2,
        iap_level_Fun = 3,
        iap_level_Baby = 4,
        iap_deluxe = 5,
        iap_level_all = 6,
        /// <summary>
        /// The numbers skip 7 and 11, so looping from 1 to 18 would produce values that match no
        /// member.
        /// </summary>
        iap_level_singular = 8,
        iap_skip_level = 9,
        iap_continue_level_pack_25 = 10,
        iap_more_time = 12,
        iap_unlimited_chances = 13,
        iap_Car_Cars_Astra = 14,
        iap_Car_Police_FiatCoupe2 = 15,
        iap_Car_Police_Lexus = 16,
        iap_Car_Limos_Alfasaab = 17,
        iap_Car_Limos_FiatPanda = 18,
    }
}
