using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Page paths reported to analytics; each constant spells out its full path rather than joining the
/// nested Path fields.
/// </summary>
public class GAEvent
{
	// ボタン
	public struct Button
	{
		/// <summary>
		/// The private Path constants are never combined with the names below; each full path is
		/// written out, so changing a Path changes nothing reported.
		/// </summary>
		const string Path = "/button/";
		
		public struct Book
		{
			const string Path = "/button/book/";
			
			public struct Ojisan
			{
				const string Path = "/button/book/ojisan/";
				
				/// <summary>
				/// Every full path starts with its enclosing Path, e.g. "/button/book/ojisan/"
				/// followed by "book_ojisan".
				/// </summary>
				public const string BookOjisan		= "/button/book/ojisan/book_ojisan";
			}
			
			public struct OjisanSNS
			{
				const string Path = "/button/book/ojisan_sns/";
				
				/// <summary>
				/// Path segment is ojisan_sns while the struct is OjisanSNS; reported paths follow
				/// the strings, not the type names.
				/// </summary>
				public const string FaceBookOjisan	= "/button/book/ojisan_sns/facebook_ojisan";
				public const string TwitterOjisan	= "/button/book/ojisan_sns/twitter_ojisan";
				public const string MixiOjisan		= "/button/book/ojisan_sns/mixi_ojisan";
			}
		}
		
		public struct Header
		{
			const string Path = "/button/header/";
			
			public const string Stage			= "/button/header/stage";
			public const string Book			= "/button/header/book";
			public const string Help			= "/button/header/help";
		}
		
		public struct Help
		{
			const string Path = "/button/help/";
			
			public const string HowTo			= "/button/help/howto";
			public const string Config			= "/button/help/config";
			public const string SettingsBGM		= "/button/help/settings_bgm";
			public const string SettingsSE		= "/button/help/settings_se";
			public const string FanHelp			= "/button/help/fan_help";
		}
		
		public struct Title
		{
			const string Path = "/button/title/";
			
			public const string Start			= "/button/title/start";
			public const string FanTitle		= "/button/title/fan_title";
		}
	}
	
	// 本コンプ
	public struct Complete
	{
		const string Path = "/complete/";

		public const string BookComp	  		= "/complete/book_comp";
		public const string BookAllComp  		= "/complete/book_all_comp";
	}
	
	// その他イベント
	public struct Event
	{
		const string Path = "/event/";
		
		public const string FirstTimeStarting	= "/event/first_time_starting";
		public const string Starting		  	= "/event/starting";
		public const string TutorialEnd		  	= "/event/tutorial_end";
		public const string UnlockFusuma		= "/event/unlock_fusuma";
		public const string UnlockPremium	  	= "/event/unlock_premium";
	}
	
	// ふすま
	public struct Fusuma
	{
		const string Path = "/fusuma/";
		
		// ふすま購入
		public struct CanBuy
		{
			const string Path = "/fusuma/can_buy/";
			
			/// <summary>
			/// The struct is CanBuy but the leaf adds a buy_ prefix, giving
			/// "/fusuma/can_buy/buy_premium_fusuma".
			/// </summary>
			public const string PremiumFusuma	= "/fusuma/can_buy/buy_premium_fusuma";
		}
		
		// ふすま使用
		public struct CanUse
		{
			const string Path = "/fusuma/can_use/";
			
			/// <summary>
			/// The S, M, L and P variants differ only in the letter before _fusuma.
			/// </summary>
			public const string SFusuma		  	= "/fusuma/can_use/use_can_s_fusuma";
			public const string MFusuma		  	= "/fusuma/can_use/use_can_m_fusuma";
			public const string LFusuma		  	= "/fusuma/can_use/use_can_l_fusuma";
			public const string PFusuma		  	= "/fusuma/can_use/use_can_p_fusuma";
		}
		
		// ふすま開封
		public struct Open
		{
			const string Path = "/fusuma/open/";
			
			public const string OpenFusuma	  	= "/fusuma/open/open_fusuma";
		}
	}
	
	// ログイン
	public struct LoginCount
	{
		/// <summary>
		/// The struct is LoginCount but its path root is "/login/", not "/login_count/".
		/// </summary>
		const string Path = "/login/";
		
		public const string Ojisan			  	= "/login/login_ojisan";
	}
	
	// おばさん
	public struct ObasanCount
	{
		const string Path = "/obasan/";

		public struct Get
		{
			const string Path = "/obasan/get/";
	
			public const string ObasanFusuma	= "/obasan/get/get_obasan_fusuma";
		}
	}
	
	// おじさん
	public struct OjisanCount
	{
		const string Path = "/ojisan/";
		
		public struct Get
		{
			const string Path = "/ojisan/get/";
			
			public const string Ojisan			= "/ojisan/get/get_ojisan";
		}
	}
}

public class DebugManager
{
	/// <summary>
	/// Root path for analytics, a single slash.
	/// </summary>
	public const string	GARoot			= "/";
}


/// <summary>
/// Static wrapper over the native analytics plugin; propertyId_ holds the property shared by every
/// session call.
/// </summary>
public class GoogleAnalytics
{
	

    [DllImport ("__Internal")]
    private static extern void GoogleAnalyticsPlugin_startSession(string propertyId);

    [DllImport ("__Internal")]
    private static extern void GoogleAnalyticsPlugin_stopSession();

    [DllImport ("__Internal")]
    private static extern void GoogleAnalyticsPlugin_trackPageView(string uri, bool dispatch);
	
	[DllImport ("__Internal")]
	private static extern void GoogleAnalyticsPlugin_dispatch();



    private static string propertyId_ = null;

    public static void StartSession()
    {
    #if !UNITY_EDITOR && UNITY_IPHONE
        GoogleAnalyticsPlugin_startSession(propertyId_);
    #else
        Debug.Log("GoogleAnalytics.StartSession");
    #endif
    }

    public static void StopSession()
    {
    #if !UNITY_EDITOR && UNITY_IPHONE
        GoogleAnalyticsPlugin_stopSession();
    #else
        Debug.Log("GoogleAnalytics.StopSession");
    #endif
    }

    /// <summary>
    /// dispatch defaults to false, so a page view is only queued unless the caller passes true or
    /// calls Dispatch.
    /// </summary>
    public static void TrackPageView(string uri, bool dispatch = false)
    {
    #if !UNITY_EDITOR && UNITY_IPHONE
        GoogleAnalyticsPlugin_trackPageView(uri, dispatch);
    #else
        Debug.Log("GoogleAnalytics.TrackPageView " + uri);
    #endif
    }

    public static void Dispatch()
    {
    #if !UNITY_EDITOR && UNITY_IPHONE
        GoogleAnalyticsPlugin_dispatch();
    #else
        Debug.Log("GoogleAnalytics.Dispatch");
    #endif
    }
}
