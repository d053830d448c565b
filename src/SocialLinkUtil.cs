/*
 * Builds share links by appending the message, escaped with Uri.EscapeDataString, to one of three
 * base URL constants, and opens the result through AppManager.OpenURL. Escaping keeps spaces or &
 * in the text from breaking the query, e.g. "a b" becomes "a%20b".
 */
using UnityEngine;

public class SocialLinkUtil {

	// リンク
	public const string FacebookUrl = "http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&redirect_uri=";
	public const string TwitterUrl  = "https://twitter.com/intent/tweet?text=";
	public const string MixiUrl     = "https://mixi.jp/simplepost/voice?status=";

	public static void TweetTwitter( string message ) {
		AppManager.OpenURL( TwitterUrl + System.Uri.EscapeDataString( message ) );
	}

	public static void FeedFaceBook( string message ) {
		AppManager.OpenURL( FacebookUrl + System.Uri.EscapeDataString( message ) );
	}

	public static void VoiceMixi( string message ) {
		AppManager.OpenURL( MixiUrl + System.Uri.EscapeDataString( message ) );
	}
}
