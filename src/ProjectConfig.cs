/*
 * Holds build-wide settings in one class: app identity and version, the asset bundle location,
 * analytics and purchase endpoints, and per-platform ad, store, leaderboard and achievement
 * identifiers. The scalar settings are const, so their values are built into every assembly that
 * reads them, and a change needs those assemblies rebuilt. The lookup tables are static readonly
 * dictionaries, so the reference is fixed but the entries are shared by all callers and can still
 * be changed at runtime.
 */
using System.Collections.Generic;

public class ProjectConfig
{
	/// <summary>
	/// As a const bool, any code that tests it sees the value fixed when that code was built.
	/// </summary>
	public const bool USE_ASSET_BUNDLES_URL = true;
	/// <summary>
	/// Ends in a slash, so a bundle name appended directly lands inside this folder.
	/// </summary>
	public const string ASSET_BUNDLES_URL = "http://static.games.example/towerpower/AssetBundles/1.0.0/";

	public const string FLURRY_KEY_ANDROID = "#FLURRY_KEY_ANDROID#";
	public const string FLURRY_KEY_IOS = "#FLURRY_KEY_IOS#";

	public const string GOOGLE_ANALYTICS_PROPERTY = "#GOOGLE_ANALYTICS_PROPERTY#";

	public const string GAME_ANALYTICS_GAMEKEY = "#GAME_ANALYTICS_GAMEKEY#";
	public const string GAME_ANALYTICS_SECRETKEY = "#GAME_ANALYTICS_SECRETKEY#";

	public const string UNITY_PERF_PID = "#UNITY_PERF_PID#";

	public const string FENTARA_URL_ANALYTICS = "https://test-api.games.example/analytics";
	public const string FENTARA_URL_PURCHASE = "https://test-api.games.example/purchases";

	public const string APP_NAME = "towerpower";
	public const string APP_VERSION = "1.0.0";
	public const int APP_AB_VERSION = 0;
	public const int APP_BUILDNUMBER = 116;

	public const string BUNDLE_IDENTIFIER = "com.example.towerpower";//For android and ios needed!
	public const string GTM_CONTAINER= "#GTM_CONTAINER#";

	public const string FB_APPID = "#FB_APPID#";
	public const string FB_DISPLAYNAME = "Tower Power";
	public const string META_DATA = "#META_DATA#";

	public const string APPSFLYER_DEVKEY = "#APPSFLYER_DEVKEY#";
	public const string INMOBI_ACCOUNTID = "#INMOBI_ACCOUNTID#";

	public const string MAIN_LEADERBOARD = "towerpower.leaderboard.scores";


	//for android and ios needed:
	public const string GOOGLE_APPID = "#GOOGLE_APPID#";
	public const string GOOGLE_PLAY_URL = "market://details?id=com.example.test.platformtest";

	public const string ADCOLONY_APPID_ANDROID = "#ADCOLONY_APPID_ANDROID#";
	public const string CHARTBOOST_APPID_ANDROID = "#CHARTBOOST_APPID_ANDROID#";
	public const string CHARTBOOST_APPSIGNATURE_ANDROID = "#CHARTBOOST_APPSIGNATURE_ANDROID#";
	public const string VUNGLE_APPID_ANDROID = "#VUNGLE_APPID_ANDROID#";

	/// <summary>
	/// Keyed by ad kind, "regular" or "rewarded"; the indexer throws KeyNotFoundException for any
	/// other key, so TryGetValue suits kinds that may be absent.
	/// </summary>
	public static readonly Dictionary<string, string> ADCOLONY_ZONES_ANDROID = new Dictionary<string, string>
	{
	    {"regular", "#ADCOLONY_ZONE_ID_ANDROID#"},
	    {"rewarded", "#ADCOLONY_ZONE_ID_ANDROID_REWARDED#"},
	};

	/// <summary>
	/// Uses the same "regular" and "rewarded" keys as the zone tables.
	/// </summary>
	public static readonly Dictionary<string, string> INMOBI_PLACEMENTS_ANDROID = new Dictionary<string, string>
	{
	    {"regular", "#INMOBI_PLACEMENT_ID#"},
	    {"rewarded", "#INMOBI_PLACEMENT_ID_REWARDED#"},
	};

	//for ios needed:
	public const string APPLE_APPID = "#APPLE_APPID#";
	public const string APPLE_STORE_URL = "#APPLE_STORE_URL#";       

	public const string ADCOLONY_APPID_IOS = "#ADCOLONY_APPID_IOS#";
	public const string CHARTBOOST_APPID_IOS = "#CHARTBOOST_APPID_IOS#";
	public const string CHARTBOOST_APPSIGNATURE_IOS = "#CHARTBOOST_APPSIGNATURE_IOS#";
	public const string VUNGLE_APPID_IOS = "#VUNGLE_APPID_IOS#";

	/// <summary>
	/// Has the same two keys as the Android table, so one kind name selects a zone on either
	/// platform.
	/// </summary>
	public static readonly Dictionary<string, string> ADCOLONY_ZONES_IOS = new Dictionary<string, string>
	{
	    {"regular", "#ADCOLONY_ZONE_ID_IOS#"},
	    {"rewarded", "#ADCOLONY_ZONE_ID_IOS_REWARDED#"},
	};

	public static readonly Dictionary<string, string> INMOBI_PLACEMENTS_IOS = new Dictionary<string, string>
	{
	    {"regular", "#INMOBI_PLACEMENT_ID_IOS#"},
	    {"rewarded", "#INMOBI_PLACEMENT_ID_IOS_REWARDED#"},
	};


	public const string GAMESRV_EVENTID_GEMS_SOURCE = "#GAMESRV_EVENTID_GEMS_SOURCE#";
	public const string GAMESRV_EVENTID_GEMS_SINK = "#GAMESRV_EVENTID_GEMS_SINK#";
				
	/// <summary>
	/// The key is built from MAIN_LEADERBOARD, giving "leaderboard_towerpower.leaderboard.scores";
	/// renaming that constant changes the key lookups must use.
	/// </summary>
	public static readonly Dictionary<string, string> GOOGLE_LEADERBOARDS = new Dictionary<string, string>
	{
	    {"leaderboard_"+MAIN_LEADERBOARD, "#GOOGLE_LEADERBOARD_ID#"},
	};

	/// <summary>
	/// Keys carry the "achievement_" prefix, matching the leaderboard table's prefixed naming.
	/// </summary>
	public static readonly Dictionary<string, string> GOOGLE_ACHIEVEMENTS = new Dictionary<string, string>
	{
	    {"achievement_platformtest.achievement1", "#GOOGLE_ACHIEVEMENT_ID_1#"},
	    {"achievement_platformtest.achievement2", "#GOOGLE_ACHIEVEMENT_ID_2#"},
	};
}
