/*
 * Holds the header's serialized references and, in Awake, publishes this instance and the Book
 * button's NEW sprite through static fields. After each scene load GUIHeaderManager calls
 * PreInitializeHeaderButton, which disables the button of the scene being shown, and
 * RedisplayImageNew, which shows the badge when an unlocked catch entry among the first
 * AppConst.MaxOjisanID is still new.
 */
using UnityEngine;

public class InstallationHeader : MonoBehaviour {

	/// <summary>
	/// Unity does not serialize static fields, so this is set only by Awake.
	/// </summary>
	[SerializeField] public static InstallationHeader installationHeader;

	// オブジェクトのTransform
	[SerializeField] public Transform header;

	// UILabel
	[SerializeField] public UILabel labelHappyPoint;
	[SerializeField] public UILabel labelCatchPoint;

	// UISprite
	[SerializeField] public UISprite imageOjisanIcon; // おじさん表示ボタン
	[SerializeField] public UISprite imageWhiteOjisanIcon; // おごじいアイコン

	// UIImageButton
	[SerializeField] public UIImageButton imageButtonHeaderStage;
	[SerializeField] public UIImageButton imageButtonHeaderBook;
	[SerializeField] public UIImageButton imageButtonHeaderHelp;

	[SerializeField] public static UISprite imageNew;

	#region 入れ忘れたメソッド

	protected void Awake() {
		installationHeader = this;
		// ImageNew must be a direct child of the Book button, or this line throws.
		imageNew = imageButtonHeaderBook.transform.FindChild( "ImageNew" ).GetComponent<UISprite>();
	}

	protected void Start() { }

	#endregion 入れ忘れたメソッド

	/// <summary>
	/// Sets the anchor header.
	/// </summary>
	/// <param name="anchor">Anchor.</param>
	public static void SetAnchorHeader( UIAnchor anchor ) { }

	public void InitializeHeaderGUI() { }

	/// <summary>
	/// Inits the header button.
	/// </summary>
	/// <param name="lastLoadLevelName">Last load level name.</param>
	public static void PreInitializeHeaderButton( string lastLoadLevelName ) {
		installationHeader.InitializeHeaderButton( lastLoadLevelName );
	}

	/// <summary>
	/// Each button is enabled exactly when its scene is not the loaded one, e.g. in the Book scene
	/// only Stage and Help can be pressed.
	/// </summary>
	public void InitializeHeaderButton( string lastLoadLevelName ) {
		// 離れた画面のボタンは戻り、表示中の画面のボタンは押せない
		imageButtonHeaderStage.isEnabled = Application.loadedLevelName != AppConst.SceneNameFusumaList;
		imageButtonHeaderBook.isEnabled = Application.loadedLevelName != AppConst.SceneNameBook;
		imageButtonHeaderHelp.isEnabled = Application.loadedLevelName != AppConst.SceneNameHelp;
	}

	// 図鑑に未確認のおじさんがいればNEWを出す
	public static void RedisplayImageNew() {
		bool isNew = false;
		// GetRange throws if the list holds fewer than MaxOjisanID entries. The |= keeps the flag
		// true once any entry matches.
		foreach( CatchData catchData in DataManager.Instance.catchDataList.GetRange( 0, AppConst.MaxOjisanID ) )
			isNew |= catchData.isUnlocked && catchData.isNew;
		SetDisplayImageNew( isNew );
	}

	public static void SetDisplayImageNew( bool enabled ) {
		imageNew.gameObject.SetActive( enabled );
	}
}
