using UnityEngine;

/// <summary>
/// Input for the fortune screen. isChanged keeps a scene change from being started twice.
/// </summary>
public class OmikujiSceneGUI : MonoBehaviour
{
	public bool isChanged					= false;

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

	public void OnClickBtnNext()
	{
		if( isChanged ) { return; }
		isChanged = true;
		AppManager.ChangeScene( AppConst.SceneNameFusumaList );
	}
}
