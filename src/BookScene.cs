using UnityEngine;

/// <summary>
/// The book (picture book) scene: nine pages of six ojisan.
/// </summary>
public class BookScene : MonoBehaviour {

	public const int PageOjisanNum = 6;						// 1ページのおじさん数
	public const string SpriteNameOjisan = "book_ojisan";	// + おじさんID（2桁）
	public const string SpriteNameLock = "book_lock";
	public const string TextLock = "？？？";

	public int displayPageNum;								// 現在表示しているページ（0..MaxPageNum-1）
	public UILabel labelPage;
	public UISprite[] imageOjisans;							// ページのおじさん画像（6つ）
	public UILabel[] labelOjisanNames;


	protected void Start() {
		DisplayPage();
	} // end Start

	/// <summary>
	/// "LEFT" or "RIGHT" turns one page.
	/// </summary>
	public void AccessToAnotherPage( string direction ) {
		int targetPage = displayPageNum + ( direction == "RIGHT" ? 1 : -1 );
		if( targetPage < 0 || targetPage >= AppConst.MaxPageNum ) return;
		TurnPage( targetPage );
	} // end AccessToAnotherPage

	public void TurnPage( int targetPage ) {
		displayPageNum = targetPage;
		AudioManager.PlaySe( AudioManager.SE.TurnPage );
		DisplayPage();
	} // end TurnPage

	public static int GetOjisanID( int page, int index ) {
		return page * PageOjisanNum + index + 1;
	} // end GetOjisanID

	public static bool IsCaught( int ojisanID ) {
		CatchData data = DataManager.Instance.catchDataList[ojisanID - 1];
		return data.isUnlocked || data.count > 0;
	} // end IsCaught

	public static string GetSpriteName( int ojisanID ) {
		return SpriteNameOjisan + ojisanID.ToString( "00" );
	} // end GetSpriteName

	/// <summary>
	/// Shows the page's six entries; looking at them clears their new mark.
	/// </summary>
	public void DisplayPage() {
		labelPage.text = ( displayPageNum + 1 ) + "/" + AppConst.MaxPageNum;
		bool isSeen = false;
		for( int i = 0; i < PageOjisanNum; i++ ) {
			int ojisanID = GetOjisanID( displayPageNum, i );
			bool isCaught = IsCaught( ojisanID );
			imageOjisans[i].spriteName = isCaught ? GetSpriteName( ojisanID ) : SpriteNameLock;
			labelOjisanNames[i].text = isCaught ? RoomData.GetOjisanName( ojisanID ) : TextLock;
			CatchData data = DataManager.Instance.catchDataList[ojisanID - 1];
			isSeen |= data.isNew;
			data.isNew = false;
		}
		if( !isSeen ) return;
		DataManager.Instance.SaveData();
		InstallationHeader.RedisplayImageNew();
	} // end DisplayPage
}
