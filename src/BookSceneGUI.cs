using UnityEngine;

/// <summary>
/// The book scene's buttons.
/// </summary>
public class BookSceneGUI : MonoBehaviour {

	/// <summary>
	/// {0} is replaced by the ojisan's name.
	/// </summary>
	public const string ShareMessageFormat = "{0}をつかまえた！ #妖精おじさん";

	public BookScene bookScene;

	// おじさん詳細
	public Transform detail;
	public UISprite imageDetailOjisan;
	public UILabel labelDetailName;
	/// <summary>
	/// Set by OpenDetail. The share buttons build their message from it.
	/// </summary>
	public int detailOjisanID;


	#region ページ

	// ページボタン（SelectPage）から
	public void TurnPage( int targetPage ) {
		bookScene.TurnPage( targetPage );
	} // end TurnPage

	#endregion ページ


	#region おじさん詳細

	public void OnClickBtnOjisan1() { OpenDetail( 0 ); }
	public void OnClickBtnOjisan2() { OpenDetail( 1 ); }
	public void OnClickBtnOjisan3() { OpenDetail( 2 ); }
	public void OnClickBtnOjisan4() { OpenDetail( 3 ); }
	public void OnClickBtnOjisan5() { OpenDetail( 4 ); }
	public void OnClickBtnOjisan6() { OpenDetail( 5 ); }

	/// <summary>
	/// index is the entry on the page (0..5); locked entries open nothing.
	/// </summary>
	public void OpenDetail( int index ) {
		int ojisanID = BookScene.GetOjisanID( bookScene.displayPageNum, index );
		// A locked entry returns before any sound, tracking or tutorial step.
		if( !BookScene.IsCaught( ojisanID ) ) return;
		detailOjisanID = ojisanID;
		imageDetailOjisan.spriteName = BookScene.GetSpriteName( ojisanID );
		labelDetailName.text = RoomData.GetOjisanName( ojisanID );
		detail.gameObject.SetActive( true );
		// The panel is shown before the tutorial advances on the OjisanDetail event.
		TutorialManager.DisableAllOjisanDetail();
		AudioManager.PlaySe( AudioManager.SE.OjisanDetail );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Book.Ojisan.BookOjisan );
		TutorialManager.NextStepTutorialByEvent( TutorialManager.Event.OjisanDetail );
	} // end OpenDetail

	public void OnClickBtnCloseDetail() {
		detail.gameObject.SetActive( false );
		TutorialManager.NextStepTutorialByEvent( TutorialManager.Event.CloseOjisanDetail );
	} // end OnClickBtnCloseDetail

	#endregion おじさん詳細


	#region SNS

	public void OnClickBtnTwitter() {
		SocialLinkUtil.TweetTwitter( ShareMessage() );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Book.OjisanSNS.TwitterOjisan );
		// The bonus is given when the button is pressed. Nothing here waits for the post to go
		// through.
		ReceiveSNSBonus();
	} // end OnClickBtnTwitter

	public void OnClickBtnFacebook() {
		SocialLinkUtil.FeedFaceBook( ShareMessage() );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Book.OjisanSNS.FaceBookOjisan );
		ReceiveSNSBonus();
	} // end OnClickBtnFacebook

	public void OnClickBtnMixi() {
		SocialLinkUtil.VoiceMixi( ShareMessage() );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Book.OjisanSNS.MixiOjisan );
		ReceiveSNSBonus();
	} // end OnClickBtnMixi

	private string ShareMessage() {
		return string.Format( ShareMessageFormat, RoomData.GetOjisanName( detailOjisanID ) );
	} // end ShareMessage

	/// <summary>
	/// The first share gives BonusSNSPoint happy points, once.
	/// </summary>
	private void ReceiveSNSBonus() {
		DataManager data = DataManager.Instance;
		// The flag is set and saved in the same call as the points, so later shares add nothing.
		if( data.isSNSBonusReceived ) return;
		data.isSNSBonusReceived = true;
		data.Point = data.PointAdd( data.Point, AppConst.BonusSNSPoint );
		data.SaveData();
		GUIHeaderManager.RedisplayPoint();
	} // end ReceiveSNSBonus

	#endregion SNS
}
