/*
 * Holds the shop's static lookup tables keyed by item ids: an integer per car, costs, pack sizes,
 * the game items a pack grants, and which items also depend on iap_deluxe. InitPopupQuestions
 * builds the localized purchase questions by joining localized text with the store's formatted
 * price. It must run after LanguageManager and StoreManager are usable, and before popupQuestions
 * is read, since that field is null until then. PopupContent carries a popup's title, message and
 * button labels, and also exposes shared fixed popups whose texts are fetched when its static
 * fields are first used. IAPGameItemPackData names one game item and a count inside a pack.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace IAP
{
	/// <summary>
	/// Every table is a static readonly reference, and readonly fixes only the reference, so
	/// entries can still be added or removed at run time and every caller sees the change.
	/// iapCurrencyCost and iapCurrencyPacks start empty, and gameItemCurrencyCost prices only
	/// continue_level, at 1. Each of the eleven keys in iapUnlockDependencies maps to a one-element
	/// array holding iap_deluxe, which is not itself a key.
	/// </summary>
	public static class IAPStoreData
	{
		#region IAPItemID to star requirment mapping
		/// <summary>
		/// Keyed only by the five car ids, so the indexer throws KeyNotFoundException for any other
		/// id; use TryGetValue or ContainsKey when the id may not be a car. Values run from 35 for
		/// the Lexus to 190 for the FiatPanda.
		/// </summary>
		public static readonly Dictionary<IAPItemID, int> starRequirements = new Dictionary<IAPItemID, int>()
		{
			{IAPItemID.iap_Car_Cars_Astra, 110},
			{IAPItemID.iap_Car_Police_Lexus, 35},
			{IAPItemID.iap_Car_Police_FiatCoupe2, 150},
			{IAPItemID.iap_Car_Limos_Alfasaab, 70},
			{IAPItemID.iap_Car_Limos_FiatPanda, 190}
		};
		#endregion
		
		#region Item to Cost mapping
		/// <summary>
		/// I.A.P-only items!
		/// </summary>
		public static readonly Dictionary<IAPItemID, int> iapCurrencyCost = new Dictionary<IAPItemID, int>() {};
		
		/// <summary>
		/// These are items bought with Stars
		/// </summary>
		public static readonly Dictionary<GameItemID, int> gameItemCurrencyCost = new Dictionary<GameItemID, int>() 
		{
			{GameItemID.continue_level, 1}
		};
		
		/// <summary>
		/// Pack sizes for items!
		/// </summary>
		public static readonly Dictionary<IAPItemID, int> consumablePackSize = new Dictionary<IAPItemID, int>()
		{
			{IAPItemID.iap_level_singular, 1},
			{IAPItemID.iap_skip_level, 1},
			{IAPItemID.iap_continue_level_pack_25, 1}
		};

		/// <summary>
		/// Lists the game items each pack id grants: iap_continue_level_pack_25 grants 25
		/// continue_level here, while consumablePackSize gives that same id a size of 1, so the two
		/// tables hold separate numbers for one id. Ids without a key here grant no game items
		/// through this table.
		/// </summary>
		public static readonly Dictionary<IAPItemID, IAPGameItemPackData[]> iapGameItemPacks = new Dictionary<IAPItemID, IAPGameItemPackData[]>() 
		{
			{IAPItemID.iap_continue_level_pack_25, new IAPGameItemPackData[]{
					new IAPGameItemPackData(){
						// Set by object initializer, since IAPGameItemPackData has only a
						// parameterless constructor.
						itemID = GameItemID.continue_level,
						count = 25
				} 	}
			}
		};
		/// <summary>
		/// These are items bought with IAP currency!
		/// CURRENTLY UNUSED
		/// </summary>
		public static readonly Dictionary<IAPItemID, int> iapCurrencyPacks = new Dictionary<IAPItemID, int>() {};
		
		/// <summary>
		/// Questions asked when purchuasing items! - Should all be localized!
		/// </summary>
		public static Dictionary<string, PopupContent> popupQuestions;
		#endregion
		#region Unlock with deluxe dependencies
		// some unlockables depend on the purchuase state of certain individual items
		// trying to unlock them will check if the deluxe is purchuased as well and inform that as well!
		public static readonly Dictionary<IAPItemID, IAPItemID[]> iapUnlockDependencies = new Dictionary<IAPItemID, IAPItemID[]>()
		{
			{IAPItemID.iap_level_all, new IAPItemID[]{IAPItemID.iap_deluxe}},
			{IAPItemID.iap_level_Baby, new IAPItemID[]{IAPItemID.iap_deluxe}},
			{IAPItemID.iap_level_Fun, new IAPItemID[]{IAPItemID.iap_deluxe}},
			{IAPItemID.iap_level_Kids, new IAPItemID[]{IAPItemID.iap_deluxe}},
			{IAPItemID.iap_no_ads, new IAPItemID[]{IAPItemID.iap_deluxe}},
			{IAPItemID.iap_unlimited_chances, new IAPItemID[]{IAPItemID.iap_deluxe}},
			{IAPItemID.iap_Car_Cars_Astra, new IAPItemID[]{IAPItemID.iap_deluxe}},
			{IAPItemID.iap_Car_Police_FiatCoupe2, new IAPItemID[]{IAPItemID.iap_deluxe}},
			{IAPItemID.iap_Car_Police_Lexus, new IAPItemID[]{IAPItemID.iap_deluxe}},
			{IAPItemID.iap_Car_Limos_Alfasaab, new IAPItemID[]{IAPItemID.iap_deluxe}},
			{IAPItemID.iap_Car_Limos_FiatPanda, new IAPItemID[]{IAPItemID.iap_deluxe}}
			
		};
		#endregion
        #region popup question initializer
        /// <summary>
        /// Rebuilds popupQuestions from scratch on each call, taking every title, body and button
        /// label from LanguageManager and every price string from StoreManager at that moment. The
        /// strings are copied into each message, so a later change of language or price shows only
        /// after calling this again.
        /// </summary>
        public static void InitPopupQuestions()
        {
            // Keys are enum names from ToString, so a lookup must use the same form, e.g.
            // IAPItemID.iap_no_ads.ToString() gives "iap_no_ads". Each of the twelve entries has a
            // message made of body text, a newline and the formatted price, and the same two
            // buttons, GameOver_19 then IAPpopup_07. A repeated key in this initializer throws
            // ArgumentException when the method runs. Ids with no entry, such as iap_skip_level,
            // get no question.
            popupQuestions = new Dictionary<string, PopupContent>()
            {
                {
                    IAPItemID.iap_no_ads.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.Shop_07),
                        LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_01)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_no_ads),
                        new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    )
                },
                {
                    IAPItemID.iap_level_Fun.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.Shop_03), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_03)
                        + "\n" 
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_level_Fun),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) }, 
                {
                    IAPItemID.iap_level_Kids.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.Shop_01), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_02)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_level_Kids),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) },
                {
                    IAPItemID.iap_level_Baby.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.Shop_05), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_04)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_level_Baby),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) },
                {
                    IAPItemID.iap_deluxe.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_08), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_05)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_deluxe),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) },
                {
                    IAPItemID.iap_unlimited_chances.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.Shop_08), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_06)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_unlimited_chances),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) },
                {
                    IAPItemID.iap_Car_Cars_Astra.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_23), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_10)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_Car_Cars_Astra),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) },
                {
                    IAPItemID.iap_Car_Limos_Alfasaab.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_26), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_10)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_Car_Limos_Alfasaab),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) },
                {
                    IAPItemID.iap_Car_Limos_FiatPanda.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_27), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_10)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_Car_Limos_FiatPanda),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) },
                {
                    IAPItemID.iap_Car_Police_FiatCoupe2.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_24), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_10)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_Car_Police_FiatCoupe2),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) },
                {
                    IAPItemID.iap_Car_Police_Lexus.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_25), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_10)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_Car_Police_Lexus),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) },
                {
                    IAPItemID.iap_level_all.ToString(),
                    new PopupContent(
                        LanguageManager.Instance.GetLocalizedText(TextEnum.MainMenu_08), 
                        LanguageManager.Instance.GetLocalizedText(TextEnum.CommonMenu_02)
                        + "\n"
                        + StoreManager.Instance.GetItemFormattedPrice(IAPItemID.iap_level_all),
						new string[2]{
						LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
						LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
                    ) }
            };
        }
    }
        #endregion
            #region popup content
    /// <summary>
    /// Simple container to display pop up questions
    /// </summary>
    [Serializable]
    public class PopupContent
    {
        public string title;
        public string message;
        /// <summary>
        /// Labels in display order; the shared popups below use one or two, and the parameterless
        /// constructor leaves this null, so readers must check for null.
        /// </summary>
        public string[] buttons;

        /// <summary>
        /// Stores the given references as they are, with no check, so null arguments are kept.
        /// </summary>
        public PopupContent(string title, string message, string[] buttons)
        {
            this.title = title;
            this.message = message;
            this.buttons = buttons;
        }

        /// <summary>
        /// Gives an empty title and message and a null buttons array.
        /// </summary>
        public PopupContent()
            : this(string.Empty, string.Empty, null)
        {

        }

        /// <summary>
        /// These shared instances read their texts from LanguageManager once, when the static
        /// fields are initialized, no later than the first read of any of them.
        /// LanguageManager.Instance must be usable by then, and a later language change does not
        /// update them. This query reuses the two button labels of popupQuestions.
        /// </summary>
        public static PopupContent contentPurchuaseQuery = new PopupContent(
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_08), 
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_09), 
			new string[2]{
					LanguageManager.Instance.GetLocalizedText(TextEnum.GameOver_19),
					LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_07)}
		);

        /// <summary>
        /// This and the failure, success, already-done, restore and not-ready popups below each
        /// have one button, labelled with the literal "OK" rather than a localized text.
        /// </summary>
        public static PopupContent contentPurchuaseFail = new PopupContent(
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_10), 
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_11), 
			new string[1]{"OK"}
		);

        public static PopupContent contentPurchuaseSuccess = new PopupContent(
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_12), 
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_13), 
			new string[1]{"OK"}
		);

        public static PopupContent contentPurchuaseAlreadyDone = new PopupContent(
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_14), 
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_15), 
			new string[1]{"OK"}
		);

        public static PopupContent restoreFail = new PopupContent(
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_16), 
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_17), 
			new string[1]{"OK"}
		);

        public static PopupContent restoreSuccess = new PopupContent(
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_18), 
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_19), 
			new string[1]{"OK"}
		);
		public static PopupContent storeNotReady = new PopupContent(
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_20), 
			LanguageManager.Instance.GetLocalizedText(TextEnum.IAPpopup_21), 
			new string[1]{"OK"}
		);

        /// <summary>
        /// Substitutes param for the {0} placeholder in message: with message "Buy {0}?" and param
        /// "Deluxe" it returns "Buy Deluxe?". A message without {0} comes back unchanged, while a
        /// stray brace or a null message makes string.Format throw.
        /// </summary>
        public string GetPopupMessage(string param)
        {
            return string.Format(message, param);
        }
    }

    #endregion
	
	#region Meta data for Game Item Packs
	/// <summary>
	/// Describes one entry of a pack in iapGameItemPacks: which game item it holds and how many.
	/// </summary>
	[Serializable]
	public class IAPGameItemPackData
	{
		/// <summary>
		/// Both fields keep their defaults, the enum's zero value and 0, unless set by an object
		/// initializer as in iapGameItemPacks.
		/// </summary>
		public GameItemID itemID;
		public int count;
		
		public IAPGameItemPackData()
		{
			
		}
	}
	#endregion
}
