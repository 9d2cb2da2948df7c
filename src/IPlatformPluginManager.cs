/*
 * Declares the contract between game code and the platform services layer: advertising, purchases,
 * leaderboards and achievements, cloud saves, sharing, notifications, video recording, social
 * login and analytics. Most requests are void methods, and their outcomes come back through
 * matching success, fail or cancel events, so callers subscribe to an event before issuing the
 * request it answers. Readiness is exposed two ways, as PluginManagerIsReadyEvent and as the
 * IsPluginManagerReady property. Callbacks are typed with the small delegate set declared just
 * above the interface.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Parameterless callback used by the events that only signal an outcome, such as the fail, cancel
/// and closed notifications.
/// </summary>
public delegate void PMAction();
public delegate void PMAction<T>(T t);
public delegate void PMAction<T,K>(T t, K k);
/// <summary>
/// These non-generic delegates have the same shape as PMAction&lt;string&gt;, PMAction&lt;int&gt;
/// and PMAction&lt;string[]&gt;, but C# delegate types never convert to one another, so a handler
/// method fits any of them while a delegate instance of one type cannot be stored in another.
/// </summary>
public delegate void PMActionString(string value);
public delegate void PMActionInt(int value);
public delegate void PMActionStrings(string[] value);
/// <summary>
/// Two- and three-string callbacks, used by leaderboard lookups, the two-field prompt and push
/// receipt.
/// </summary>
public delegate void AdActionDoubleString(string value1, string value2);
public delegate void AdActionTripleString(string value1, string value2, string value3);

public interface IPlatformPluginManager
{
	// Media and apps events
	event PMActionStrings CheckAppsInstalledEvent;
	/// <summary>
	/// These two events form a pair; a subscriber that disables input on the first must re-enable
	/// it on the second, or touches stay off.
	/// </summary>
	event PMAction DisableAllTouchesEvent;
	event PMAction EnableAllTouchesEvent;
	event PMAction EndOfAdEvent;
	event PMAction AdFailEvent;
	
	// Leaderboards and achievements events
	event AdActionDoubleString GetWorldRankWithLeaderboardKeyEvent;
	event AdActionDoubleString GetBestRankWithLeaderboardEvent;
	event PMActionString GetWorldRankSucesfullEvent;
	event PMAction GetWorldRankFailEvent;
	event PMAction LoginInGCSuccessfullEvent;
	event PMAction LoginInGCFailEvent;
	event PMAction LoggedOutGCEvent;
	event PMActionString GetBestRankSuccessEvent;
	event PMAction GetBestRankFailEvent;
	
	// Save game event
	event PMActionInt CheckCloudSuccessEvent;
	event PMAction CheckCloudFailEvent;
	/// <summary>
	/// Delivers the raw bytes of a cloud load as one array, the same byte[] form that SaveGame
	/// accepts.
	/// </summary>
	event PMAction<byte[]> LoadCloudSuccessEvent;
	event PMAction LoadCloudFailEvent;
	event PMAction SaveCloudSuccessEvent;
	event PMAction SaveCloudFailEvent;
	/// <summary>
	/// Answers ShowSelectUI with a string; SelectCloudFailEvent is the matching failure path.
	/// </summary>
	event PMActionString SelectCloudSuccessEvent;
	event PMAction SelectCloudFailEvent;
	
	// pausing and responding
	event PMAction BackFromBackgroundEvent;
	event PMAction PluginManagerMakePauseEvent;
	/// <summary>
	/// A C# event does not replay past raises, so code that subscribes after this fires has to read
	/// IsPluginManagerReady instead.
	/// </summary>
	event PMAction PluginManagerIsReadyEvent;
	event PMActionString StoreFailToOpenEvent;
	event PMActionString StoreIsOpenEvent;
	event PMActionString StoreWasClosedEvent;
	/// <summary>
	/// Purchase success and failure each pass a string, while restore and init report no data.
	/// </summary>
	event PMActionString PurchaseSucesfullEvent;
	event PMActionString PurchaseFailEvent;
	event PMAction RestoreInappsSuccessfullEvent;
	event PMAction RestoreInappsFailEvent;
	event PMAction InitInappsSuccessfullEvent;
	event PMAction InitInappsFailEvent;
	
	// promptUI
	event PMActionString PopupButtonClickEvent;
	event PMAction PopupCancelledEvent;
	event PMActionString PromptWithOneFieldFinishedEvent;
	event AdActionDoubleString PromptWithTwoFieldFinishedEvent;
	event PMAction PromptCancelledEvent;
	event PMAction UpdatePopupFinnishedEvent;
	
	// video ads
	event PMActionInt VideoWatchedWithSuccessEvent;
	event PMAction FailWhileWathchingVideoEvent;
	event PMAction VideoWatchingCancelledEvent;
	
	// offer walls
	event PMAction FailWhileShowingOfferWallEvent;
	event PMActionInt EarnPointsByOfferWallEvent;
	/// <summary>
	/// Per-variant points arrive as an int with a string; the total arrives separately as a single
	/// int on GetAllOfferWallPointsEvent.
	/// </summary>
	event PMAction<int, string> GetOfferWallPointsEvent;
	event PMActionInt GetAllOfferWallPointsEvent;
	event PMAction FailToGetOfferWallPointsEvent;
	
	// video manager
	event PMActionString ThumbnailReadyAtFilePathEvent;
	event PMAction ThumbnailLoadErrorEvent;
	event PMAction<Texture2D> ThumbnailLoadSuccessEvent;
	event PMAction StartRecordingVideoEvent;
	event PMAction StopRecordingVideoEvent;
	event PMActionInt UploadVideoDidStartEvent;
	/// <summary>
	/// Progress reports pair an int with a float, while start and complete carry only the int.
	/// </summary>
	event PMAction<int, float> UploadVideoDidProgressEvent;
	event PMActionInt UploadVideoDidCompleteEvent;
	event PMAction VideoManagerWasClosedEvent;
	
	// notification actions
	event PMAction LaunchAfterLocalNotificationEvent;
	event PMAction LaunchAfterRemoteNotificationEvent;
	/// <summary>
	/// IDictionary here is the non-generic System.Collections type, which is why that namespace is
	/// imported.
	/// </summary>
	event PMAction<IDictionary> LaunchAfterRemoteNotificationWithParamsEvent;
	
	// config
	event PMAction RefreshConfigSuccessEvent;
	event PMAction RefreshConfigFailEvent;
	
	// rate this app
	event PMAction RateThisAppSuccessEvent;
	event PMAction RateThisAppFailEvent;
	event PMAction RateThisAppWasOpenEvent;
	
	// Interactive icons
	event PMAction<int,int> InteractiveIconWasShownEvent;
	event PMAction<int,int> InteractiveIconWasHiddenEvent;
	
	// facebook
	event PMAction FacebookIsInitializedEvent;
	/// <summary>
	/// Two login completion events exist with different payloads, PMFacebookInfo or FBResult; a
	/// subscriber picks the one whose data it needs.
	/// </summary>
	event PMAction<PMFacebookInfo> FacebookLoginCompletedEvent;
	event PMAction<FBResult> FacebookLoginCompletedWithResultEvent;
	event PMAction FacebookLoginFailEvent;
	event PMAction FacebookInviteCompletedEvent;
	event PMAction FacebookInviteFailEvent;
	event PMAction FacebookShareCompletedEvent;
	event PMAction FacebookShareFailEvent;
	event PMAction FacebookAppRequestCompletedEvent;
	event PMAction FacebookAppRequestFailEvent;
	event PMActionString FacebookDeepLinkingEvent;
	event PMAction LaunchAfterFBNotificationEvent;
	
	// G+
	event AdActionDoubleString ReceivePushEvent;
	event AdActionTripleString ReceivePushWithParamsEvent;
	
	// CashPlay
	event PMActionString CashPlayGameStartedEvent;
	event PMActionString CashPlayGameFinishedEvent;
	event PMAction CashPlayCanceledEvent;
	event PMAction CashPlayErrorEvent;
	event PMAction CashPlayCancelAfterBackgroundEvent;
	
	// Rewarding
	event PMActionString FailToGetRewardEvent;
	event PMAction<string, int> GetRewardSuccessEvent;
	
	/// <summary>
	/// Remote values are keyed by string and held as PMXmlValue; LocalParameters below holds plain
	/// string pairs.
	/// </summary>
	Dictionary<string, PMXmlValue> RemoteParameters { get; }
	/// <summary>
	/// PMPush is a struct, so an element read from this list is a copy and assigning to
	/// list[i].text does not compile; to change an entry, replace the whole element.
	/// </summary>
	List<PMPush> PMPushes { get; }
	Dictionary<string, string> LocalParameters { get; }
	/// <summary>
	/// Polling counterpart to PluginManagerIsReadyEvent.
	/// </summary>
	bool IsPluginManagerReady { get; }
	
	bool IsOptimizationOn();
	
	// init
	void Initialize();
	void IsInitialized();
	
	/// <summary>
	/// Mostra um ad caso esteja habilitado
	/// </summary>
	/// <param name='rateIsAppAvaileable'>
	/// Rate is app availeable.
	/// </param>
	void ShowAdIfPossible(bool rateIsAppAvaileable);

	/// <summary>
	/// Mostra um ad de uma categoria em específico (na iOS só mostra se for menu, hud, interstitial)
	/// </summary>
	/// <param name='adVariant'>
	/// Ad variant (default, menu, hud, interstitial)
	/// </param>
	void ShowAdWithVariant(string adVariant, bool alwaysShow);
	/// <summary>
	/// Caching and showing a cached ad are separate calls taking the same variant string.
	/// </summary>
	void CacheAdWithVariant(string adVariant);
	void ShowCachedAdWithVariant(string adVariant);

	void ShowBanner(BannerPosition bannerPosition);
	void ShowBannerWithVariant(string bannerVariant, BannerPosition bannerPosition);
	void HideBanner();
	
	/// <summary>
	/// Shows the interactive ad.
	/// </summary>
	/// <returns>
	/// <c>true</c>, if interactive ad was shown, <c>false</c> otherwise.
	/// </returns>		
	bool ShowInteractiveAd();
	void ShowInteractiveAdWithVariant(string variant);
	void HideInteractiveAd();
	
	/// <summary>
	/// Blocking and unblocking form a pair; ShowVideoForCoin has an ignoreBlockAllAds flag to go
	/// past this block.
	/// </summary>
	void BlockAllAds();
	void UnlockAllAds();

	void ShowLeaderboard(string leaderboardId, LeaderboardTimeScope timeScope);
	void ShowLeaderboards(LeaderboardTimeScope timeScope);
	
	// Achievements
	bool IsAchievementReached(string achievementId);
	void ReportAchievement(string achevemenetId, float percent);
	void ResetAchievements();
	void ShowAchievements();
	// leaderboards
	void ReportScore(int score, string leaderboardId);
	void GetWorldRank(string leaderboard);
	void GetLeaderboardBestScore(string leaderboardId, LeaderboardTimeScope timeScope);
	string GetGameCenterPlayerName();
	
	// game center
	void GameCenterLogIn();
	void GameCenterLogOut();
	bool GameCenterIsSignedIn();
	
	// inapps
	void InitInapps(string[] keys);
	void BuyInapp(string key);
	/// <summary>
	/// The one-argument overload does not state consumability; the two-argument one does, and
	/// ConsumeInapp takes the same key.
	/// </summary>
	void BuyInapp(string key, bool isConsumable);
	void ConsumeInapp(string key);
	bool IsInappBought(string key);
	bool InappBoughtForRealMoney(string key);
	bool IsInappLock(string key);
	void RestoreInapps();
	
	void DisplayAppInStore(string appId);
	void DisplayAppInStore(string appId, string banner);
	void DisplayAppReviewPage(string appId);
	
	void ShowMoreGames();
		
	void ShowPopup(string title, string message, string[] buttons);
	void ShowPrompt(string title, string message, string[] placeHolders, bool autocomplete);
	void ShowUpdatePopup();

	bool ShowMailComposer(string toAddress, string subject, string text, bool isHTML);
	bool ShowMailComposer(string toAddress, string subject, string text, string imageUrl);
	bool ShowMailComposerWithAttachment(string filePathToAttachment, string attachmentMimeType, string attachmentFilename, string toAddress, string subject, string body, bool isHTML);
	
	bool ShowSMSComposer(string body);
	bool ShowSMSComposer(string[] recipients, string body);
	
	bool IsSMSAvailable();
	bool IsEmailAvaileable();
	
	/// <summary>
	/// priceSymbol is an out parameter, so one call yields both the price string and the currency
	/// symbol, and getFormattedPrice selects the price form.
	/// </summary>
	string GetInappPrice(string key, bool getFormattedPrice, out string priceSymbol);
	string GetInappPriceWithoutSpecialCharacters(string key);
	
	string GetAppLink();
	
	bool ShowAidemPrompt(bool now);
	bool ShowAidemPrompt(string variant, bool now);
	
	void RefreshConfig();
	void RefreshConfig(string configUrl);
    
	bool IsInReview();
    
	void UnlockInapp(string key);
	void DisableInappUnlocking(string key);
	
	void ShowVideoManager();
	void StartRecordingVideo();
	void StopRecordingVideo();
	void PlayLastRecordingVideo();
	void TakeThumbnail();
	void LoadThumbnailFromFile(string fileName);
	void VideoSharingModal();
	
	void PauseRecordingVideo();
	void ResumeRecordingVideo();
	bool IsRecordingVideoPaused();
	
	bool IsDuringRecordingVideo();
	
	void SetVideoManagerMetadata(VideoManagerMetadata metadataKey, string metadataValue);
	
	bool IsRecordingSupported();
	bool IsVideoManagerSupported();
	
	void SetDisableCoreDevicesForVideoRecording(bool disabled);	
	void SetLowMemoryDeviceForVideoRecording(bool state);
    
	void CheckThatAppsAreInstalled(string[] appIds);
	bool AppIsInstalled(string appId);
	
	bool IsAnyVideoAdAvaileable(string variant);
	/// <summary>
	/// ignoreBlockAllAds lets a rewarded video be shown even after BlockAllAds.
	/// </summary>
	void ShowVideoForCoin(string variant, bool ignoreBlockAllAds);
	
	void ShowOfferWall(string variant);
	void GetOfferWallPoints(string variant);
	
	void LogEvent(string eventName, Dictionary<string,string> parameters);
	
	// get system specs
	bool IsOpenGL2Enabled();
	PMDeviceType GetDeviceType();
	string GetDeviceTypeString();
	
	// method related to IconPlacingProvider
	void RegisterInteractiveIconPlace(int x, int y, int iconSize);
	void RegisterSceneInteractiveIcon(int iconID);
	void UnregisterInteractiveIconPlace(int x, int y, float timeToHide);
	void UnregisterSceneInteractiveIcon(int iconID, float timeToHide);
	void UnregisterAllInteractiveIconPlaces(float timeToHide);
	void UnregisterAllInteractiveIcons(float timeToHide);
	
	//Rate this app method
	bool CanShowRateThisApp();
	void ShowRateThisApp();
	void CloseRateThisApp();
	
	// functionalities
	bool IsFunctionalityEnableInReview(PMFunctionality functionality);
	bool IsFunctionalityEnable(PMFunctionality functionality);

	// sharing
	void OpenSharePanel(string[] items);
	/// <summary>
	/// Overloads differ in what they carry: a string array of items, a message with a Texture2D, a
	/// mail title, or a Vector2 screen position.
	/// </summary>
	void OpenSharePanel(string shareMsg, Texture2D tex, string mailTitle);
	void OpenSharePanel(string[] items, string mailTitle);
	void OpenSharePanel(string[] items, Vector2 position);
	void OpenSharePanel(string[] items, string mailTitle, Vector2 position);
	
	// notifications
	void ChangeNotificationText(string text);
	
	// FB
	void FacebookLogin();
	void FacebookInvite(string subject, string inviteMessage, string inviteLink);
	void FacebookInvite(string subject, string inviteMessage, string inviteLink, List<string>toFBUsers);
	void FacebookShare(string subject, string link, string picture, string shareMessage);
	void FacebookShareForMacOS(string shareMessage, string shareLink);
	void FacebookShareForMacOS(string subject, string link, string picture, string shareMessage, string redirectUrl);
	void FacebookLogout();
	/// <summary>
	/// The shorter overloads drop the HTTP method and the parameter dictionary; all report through
	/// an Action&lt;string, object&gt; completion handler.
	/// </summary>
	void FacebookGraphRequest(string path, HTTPMethod httpMethod, Dictionary<string,object> parameters, System.Action<string,object> completionHandler);
	void FacebookGraphRequest(string path, HTTPMethod httpMethod, System.Action<string,object> completionHandler);
	void FacebookGraphRequest(string path, System.Action<string,object> completionHandler);
	void FacebookAppRequest(string message, string[] to, string data, string title, string[] excludeIds, int maxRecipents, System.Action<string, object> completionHandler);
	
	string FacebookUserId();
	string FacebookAccessToken();
	bool IsFacebookLoggedIn();
	bool IsFacebookInitialized();
	
	// twitter
	bool CanUserTweet();
	void Tweet(string status);
	void Tweet(string status, string pathToImage);
	void Tweet(string status, string pathToImage, string link);
	void TweetWithUrlGraphic(string status, string url, string link);
	
	// clipboard
	void CopyToClipboard(string clipboard);
	string PasteFromClipboard();
	
	// G+
	void SetPushNotificationAlert(bool enable);
	
	// CashPlay
	void CashPlayStartGame();
	void CashPlayReportGame(int score);
	void CashPlayForfeitGame();
	bool CashPlayIsGameInProgress();
	void CashPlaySetEnablePause(bool enable);
	
	// whatsapp
	bool IsWhatsAppAvailable();
	void SendWhatsAppMessage(string message);
	
	void CheckCloudSaves();
	void ShowSelectUI();
	/// <summary>
	/// The second overload adds texture bytes next to the save data; data is read back through
	/// LoadGameData and LoadCloudSuccessEvent.
	/// </summary>
	void SaveGame(string fileName, byte[] data);
	void SaveGame(string fileName, byte[] data, byte[] texture);
	void LoadGameData(string fileName);
	
	// Analytics
	void SendView(string appScreen);
	void SendEvent(string category, string action, string label);
	void SendEvent(string category, string action, string label, long value, string key, string val);
	/// <summary>
	/// The interval is a long in milliseconds, so 2.5 seconds is passed as 2500.
	/// </summary>
	void SendTiming(string category, long intervalInMilliseconds);
	void SetKey(string key, string value);
	void EnableAdvertisingIdCollection();
	void ClearKey(string key);
	void SetLogLevel(GPLogLevel logLevel);
	void SetDryRun(bool mode);
	/// <summary>
	/// CreateItem takes the same transactionId, which ties each item to the transaction created
	/// here.
	/// </summary>
	void CreateTransaction(string transactionId, string affiliation, float revenue, float tax, float shipping, string currencyCode);
	void CreateItem(string transactionId, string name, string sku, string category, float price, int quantity, string currencyCode);
	
	// game state
	void SetInGameplay(bool inGameplay);
	
	void BlockAdsAfterBuyingInapp();
	
	/// <summary>
	/// repeatInterval takes PMCalendarUnit, whose values are single powers of two from Era as 2 to
	/// Quarter as 2048.
	/// </summary>
	void ScheduleNotificationForDailyBonus(string message, System.DateTime fireDate, PMCalendarUnit repeatInterval);
	void ClearNotificationForDailyBonus();

	// ACCUnit
	void GetRewardForCode();
	
	int GetAvailableIconsCount();
	
	string GetDeviceLocalization();
	void BlockBackFromBackground();

	/// <summary>
	/// Set and get work in PMGameState values: gameplay, main_menu or store.
	/// </summary>
	void SetGameState(PMGameState state);
    PMGameState GetGameState();
}
