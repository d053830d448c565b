using System.Runtime.InteropServices;

/// <summary>
/// Static wrapper over the native tracking plugin; every entry point is bound to the same process
/// by __Internal, so these externs resolve only where the plugin is linked into the player.
/// </summary>
public class AppDriverProxy
{
	/// <summary>
	/// __Internal means the symbol is looked up in the app binary itself, which holds only on
	/// platforms that link plugins statically; calling an extern elsewhere throws
	/// EntryPointNotFoundException.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void setRefresh_(int refreshTime, string refreshURL);	
	[DllImport ("__Internal")]
	private static extern void requestAppDriver_(string siteId, string siteKey);	
	[DllImport ("__Internal")]
	private static extern void requestAppDriverWithMode_(string siteId, string siteKey, int mode);	
	[DllImport ("__Internal")]
	private static extern void requestAppDriverWithModeAndIdentifier_(string siteId, string siteKey, int mode, string identifier);	
	[DllImport ("__Internal")]
	private static extern void actionComplete_ (string thanks);
	[DllImport ("__Internal")]
	private static extern void childActionComplete_ (string thanks);	
	[DllImport ("__Internal")]
	private static extern void childActionCompleteAndParent_ (string thanks, string parentThanks);
	[DllImport ("__Internal")]
	private static extern void targetComplete_ (string target);
	[DllImport ("__Internal")]
	private static extern void targetCancel_ (string target);
	[DllImport ("__Internal")]
	private static extern void logEvent_ (string eventName);	
	[DllImport ("__Internal")]
	private static extern void setTestMode_ (bool flag);
	[DllImport ("__Internal")]
	private static extern void setDevelopmentMode_ (bool flag);
	[DllImport ("__Internal")]
	private static extern void setVerboseMode_ (bool flag);	
	[DllImport ("__Internal")]
	private static extern void startSession_ ();	
	[DllImport ("__Internal")]
	private static extern void stopSession_ ();	
	/// <summary>
	/// A string array is marshalled as an array of native C string pointers; the native side has no
	/// length argument, so it must learn the count another way.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void logEventWithParameters_(string eventName, string[] parameters);
	[DllImport ("__Internal")]
	private static extern void openWebView_(string media_id, string identifier);
	
	/// <summary>
	/// Public wrappers share the extern names without the trailing underscore; callers use these,
	/// not the externs.
	/// </summary>
	public static void setRefresh(int refreshTime, string refreshURL)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		setRefresh_(refreshTime, refreshURL);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.setRefresh");
	#endif
	}
	
	public static void requestAppDriver (string siteId, string siteKey)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		requestAppDriver_(siteId, siteKey);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.requestAppDriver");
	#endif
	}
	
	public static void requestAppDriverWithMode(string siteId, string siteKey, int mode)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		requestAppDriverWithMode_(siteId, siteKey, mode);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.requestAppDriverWithMode");
	#endif
	}
	
 	public static void requestAppDriverWithModeAndIdentifier(string siteId, string siteKey, int mode, string identifier)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		requestAppDriverWithModeAndIdentifier_(siteId, siteKey, mode, identifier);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.requestAppDriverWithModeAndIdentifier");
	#endif
	}
	
 	public static void actionComplete(string thanks)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		actionComplete_(thanks);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.actionComplete");
	#endif
	}
	
 	public static void childActionComplete(string thanks)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		childActionComplete_(thanks);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.childActionComplete");
	#endif
	}
	
 	public static void childActionCompleteAndParent(string thanks, string parentThanks)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		childActionCompleteAndParent_(thanks, parentThanks);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.childActionCompleteAndParent");
	#endif
	}
	
 	public static void targetComplete(string target)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		targetComplete_(target);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.targetComplete");
	#endif
	}
	
 	public static void targetCancel(string target)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		targetCancel_(target);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.targetCancel");
	#endif
	}
	
 	public static void setTestMode(bool flag)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		setTestMode_(flag);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.setTestMode");
	#endif
	}
		
 	public static void setDevelopmentMode(bool flag)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		setDevelopmentMode_(flag);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.setDevelopmentMode");
	#endif
	}
	
 	public static void setVerboseMode(bool flag)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		setVerboseMode_(flag);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.setVerboseMode");
	#endif
	}
	
 	public static void startSession()
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		startSession_();
	#else
		UnityEngine.Debug.Log("AppDriverProxy.startSession");
	#endif
	}
	
 	public static void stopSession()
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		stopSession_();
	#else
		UnityEngine.Debug.Log("AppDriverProxy.stopSession");
	#endif
	}
	
 	public static void logEvent(string eventName)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		logEvent_(eventName);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.logEvent");
	#endif
	}
	
 	public static void logEventWithParameters(string eventName, string[] parameters)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		logEventWithParameters_(eventName, parameters);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.logEventWithParameters");
	#endif
	}
	
	public static void openWebView(string media_id, string identifier)
	{
	#if !UNITY_EDITOR && UNITY_IPHONE
		openWebView_(media_id, identifier);
	#else
		UnityEngine.Debug.Log("AppDriverProxy.openWebView");
	#endif
	}
}
