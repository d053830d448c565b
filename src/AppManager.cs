/*
 * Persistent application controller for scene flow: the first instance survives scene loads and
 * later copies destroy their GameObject. At start it caches the screen size and records launch
 * analytics. ChangeScene runs one asynchronous level load at a time, with the fade coroutine
 * running alongside it. LoadPrefabMarker gathers per-prefab sizes from tagged marker objects and
 * hides them, and pause and quit store the current time as the last sleep date.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class AppManager : MonoBehaviour 
{
	public const float WaitLoadPostProcessLoop 	= 0.1f;
	public const float WaitLoadedFadeIn 		= 0.1f;
	
	public const float DurationFadeOutLoad = 0.2f;
	public const float DurationFadeInLoad = 0.2f;
	
	public const float DurationFadeOutLoadRoom = 0.3f;
	public const float DurationFadeInLoadRoom = 0.2f;

	private static AppManager _instance;
	/// <summary>
	/// The pending level load. While it is non-null, ChangeScene ignores further calls, and
	/// ChangeScene itself never sets it back to null.
	/// </summary>
	private static AsyncOperation _loadOperation = null;

	/// <summary>
	/// The scene that was loaded when the last ChangeScene began, that is, the scene being left.
	/// </summary>
	public static string lastLoadLevelName;
	
	/// <summary>
	/// Static, so entries outlive any instance and accumulate across calls. It is keyed by prefab
	/// path and holds the largest Width * Height seen for that path.
	/// </summary>
	private static Dictionary<string, int> s_dicPrefabMarker = new Dictionary<string, int>();
	
	void Awake()
	{
		Debug.Log("AppManager.Start");
		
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
		// Screen size is read only once here. OjisanBehaviour.CalcAwayFromFoodPosi divides its
		// pixel values by these cached numbers.
		width = Screen.width;
		height = Screen.height;

		// 起動の計測
		GoogleAnalytics.StartSession();
		// The flag is cleared and saved right away, so the first-start event is sent on one launch
		// only, as long as the saved data persists.
		if (DataManager.Instance.isFirstStart)
		{
			GoogleAnalytics.TrackPageView(GAEvent.Event.FirstTimeStarting);
			DataManager.Instance.isFirstStart = false;
			DataManager.Instance.SaveData();
		}
		GoogleAnalytics.TrackPageView(GAEvent.Event.Starting);
	}
	
	// Update is called once per frame
	void Update ()
	{}
	
	void InitializeLoad()
	{
		Debug.Log("AppManager.InitializeLoad");

		DataManager.Instance.SetBackground();
		LoadPrefabMarker();
	}

	void LoadPrefabMarker()
	{
		GameObject[] objects = GameObject.FindGameObjectsWithTag(AppConst.TagPrefabMarker);
	
		foreach (GameObject ob in objects)
		{
			PrefabMarker marker = ob.GetComponent<PrefabMarker>();
			
			// An object tagged as a marker but lacking PrefabMarker is hidden without being
			// recorded. The extra warning only flags the ones that carry a UISprite.
			if (marker == null)
			{
				Debug.LogWarning(ob.name + " has no pre-defined marker. Assuming group.");
				if (ob.GetComponent<UISprite>() != null)
					Debug.LogWarning("deactive : " + ob.name);
				ob.SetActive(false);
				continue;
			}
			
			string prefabPath = marker.PrefabPath;
			
			// Example: markers of 2x3 and 4x1 for the same path store 6, then Max(4, 6) keeps 6.
			if (!s_dicPrefabMarker.ContainsKey(prefabPath))
				s_dicPrefabMarker.Add(prefabPath, marker.Width * marker.Height);
			else
				s_dicPrefabMarker[prefabPath] = Mathf.Max(marker.Width * marker.Height, s_dicPrefabMarker[prefabPath]);
			ob.SetActive(false);
		}
	}
	
	void OnApplicationQuit()
	{
		DataManager.Instance.SetLastSleepDate(System.DateTime.Now);
		GoogleAnalytics.StopSession();
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		// Only the move into pause records the time. Resuming (pauseStatus false) leaves it
		// unchanged.
		if (pauseStatus)
			DataManager.Instance.SetLastSleepDate(System.DateTime.Now);
	}

	public static void OpenURL(string url)
	{  
		Debug.Log("OpenURL url=" + url);
		
		Application.OpenURL(url);
	} 

	public static void ChangeScene(string nextSceneName)
	{
		//各画面への遷移
		if (_loadOperation != null)
			return;

		lastLoadLevelName = Application.loadedLevelName;
		
		//遷移先のシーンの読み込み開始
		_loadOperation = Application.LoadLevelAsync(nextSceneName);

		// The fade coroutine starts in the same call as the load, so both run together.
		Instance.StartCoroutine(Instance.CoroutineFadeOutAndIn());
	}

	public static void FadeOutAndIn(bool isLoading, System.Action action)
	{
		// Only the fade coroutine runs here, with the action passed through. No level load is
		// started and _loadOperation is not checked.
		Instance.StartCoroutine(Instance.CoroutineFadeOutAndIn(action));
	}
}
