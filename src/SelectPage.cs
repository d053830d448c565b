/*
 * A page button that holds a target page, set in the inspector or by Initialize, and asks the
 * BookSceneGUI to turn to that page when clicked.
 */
using UnityEngine;
using AnimationOrTween;

public class SelectPage : MonoBehaviour {

	public int targetPage;
	public BookSceneGUI bookSceneGUI;


	#region Unity

	protected void Start() {
		return;
	}

	protected void Update() {
	}

	/// <param name="targetPage">Target page.</param>
	public void Initialize( int targetPage ) {
		this.targetPage = targetPage;
	}

	#endregion Unity


	#region ボタン連打制御
	#endregion ボタン連打制御


	#region ボタン選択制御

	public void OnClickBtnSelectPage(){
		bookSceneGUI.TurnPage( targetPage );
	}

	#endregion ボタン選択制御
}
