using UnityEngine;

//盤上の常時使われるオブジェクト
public class CommonPermanent : MonoBehaviour
{
	private static CommonPermanent _instance;

	void Awake()
	{
		// Same keep-first pattern as AppManager.
		if( _instance == null )
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else
		{
			Destroy(this.gameObject);
		}
	}

	// Use this for initialization
	void Start ()
	{
		//スクリーンショット許可
		UniScreenshot.Create();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The Return key captures only in the room while in the Start state.
		if (AppScene.CurrentScene == AppScene.Scene.Room &&
		    AppManager.Instance.state == AppManager.State.Start)
		{
			if (Input.GetKeyDown(KeyCode.Return))
				UniScreenshot.CaptureScreenshot();
		}
	}
}
