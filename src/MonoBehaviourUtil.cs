using UnityEngine;

public class MonoBehaviourUtil {

	#region variables

	#endregion variables

	#region methods

	/*
	*  スクリプトだけONOFF
	*
	* 使うとき
	 * MonoBehaviorUtil.ChangeActive( ref _instance, true );
	 * 
	* 使い方
	* compornent -> 最上部のCheckBoxをOnOff
	*/
	#endregion methods

	public static void ChangeActive( ref MonoBehaviour behaviour, bool isActive ) {
		behaviour.enabled = isActive;
	}
}
