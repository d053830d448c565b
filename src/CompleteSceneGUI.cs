/*
 * Handles the complete scene's buttons and dialog. The first touch on the big hand starts
 * CompleteScene's CoroutineOpenOjisan. The dialog's OK or Yes, or the ending touch, leads back to
 * the fusuma list. isStart and isChanged latch, so repeated taps neither restart the sequence nor
 * change scene twice.
 */
using UnityEngine;

public class CompleteSceneGUI : MonoBehaviour
{
	public enum DialogType {
		None = 0,
		ResultCompleteRoom,
	}

	public CompleteScene completeScene;
	public bool isStart							= false;
	public bool isChanged						= false;
	public DialogType nowDialogType				= DialogType.None;

	// Use this for initialization
	void Awake()
	{
	}

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OpenDialog(DialogType dialogType)
	{
		nowDialogType = dialogType;
		DialogManager.OpenDialog();
		switch( dialogType ) {
		case DialogType.ResultCompleteRoom:
			DialogManager.SetText( "おめでとう！\nこの部屋のおじさんを\nぜんぶ見つけたよ！" );
			DialogManager.EnableBtnDialogOK();
			DialogManager.SetInfoFoodEnable( false );
			DialogManager.SetReceiver( gameObject );
			break;
		}
	}

	public void OnClickBtnDialogYes()
	{
		// Yes is handled the same as OK.
		OnClickBtnDialogOK();
	}

	public void OnClickBtnDialogOK()
	{
		nowDialogType = DialogType.None;
		ChangeSceneMainMenu();
	}

	public void OnClickBtnBigHand()
	{
		if( isStart ) { return; }
		isStart = true;
		// Started by name on CompleteScene, so the coroutine runs on that component.
		completeScene.StartCoroutine( "CoroutineOpenOjisan" );
	}

	public void OnClickBtnEndingTouch()
	{
		ChangeSceneMainMenu();
	}

	void ChangeSceneMainMenu()
	{
		if( isChanged ) { return; }
		isChanged = true;
		AppManager.ChangeScene( AppConst.SceneNameFusumaList );
	}
}
