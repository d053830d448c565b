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
	}
	
	public static void requestAppDriver (string siteId, string siteKey)
	{
	}
	
	public static void requestAppDriverWithMode(string siteId, string siteKey, int mode)
	{
	}
	
 	public static void requestAppDriverWithModeAndIdentifier(string siteId, string siteKey, int mode, string identifier)
	{
	}
	
 	public static void actionComplete(string thanks)
	{
	}
	
 	public static void childActionComplete(string thanks)
	{
	}
	
 	public static void childActionCompleteAndParent(string thanks, string parentThanks)
	{
	}
	
 	public static void targetComplete(string target)
	{
	}
	
 	public static void targetCancel(string target)
	{
	}
	
 	public static void setTestMode(bool flag)
	{
	}
		
 	public static void setDevelopmentMode(bool flag)
	{
	}
	
 	public static void setVerboseMode(bool flag)
	{
	}
	
 	public static void startSession()
	{
	}
	
 	public static void stopSession()
	{
	}
	
 	public static void logEvent(string eventName)
	{
	}
	
 	public static void logEventWithParameters(string eventName, string[] parameters)
	{
	}
	
	public static void openWebView(string media_id, string identifier)
	{
	}
}
