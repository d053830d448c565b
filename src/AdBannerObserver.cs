using UnityEngine;
using System.Collections;
/// <summary>
/// Keeps one banner object alive across scene loads; the static instance is shared by every scene.
/// </summary>
public class AdBannerObserver : MonoBehaviour
{
	public const string AdMobPublisherId_Android = "YOUR_ADMOB_PUBLISHER_ID";
	
	public const int	AdMobRefreshTime		= 60;
	
	public const string	CoroutineInitializeLoad	= "InitializeLoad";
	public enum Position
	{
		top,
		bottom,
	}
	public const float TimeWaitLoadBanner	= 120.0f;
	public const int   MaxRetryBanner		= 3;
	public const float TimeWaitRetryBanner = 3.0f;
	public const float WaitCheckBanner = 0.2f;
	public const float TimeWaitStart = 5.0f;

	// シーン間共通で使用するので、staticで管理する
	private static AdBannerObserver sInstance;

	public string[] mAdMobTestDeviceId;
	public bool mIsStandby;
	public bool mIsStack;
	
	private ADBannerView _banner;
	
	private bool _isShow;
	
	// Awake is called when the script instance is being loaded.
	void Awake()
	{
		// A second instance leaves the first in place as sInstance and is not marked persistent,
		// so it is unloaded with its scene.
		if(sInstance == null)
		{
			sInstance = this;
			// Marks this object to survive scene loads so the banner is not rebuilt per scene.
			DontDestroyOnLoad( this );
		}
	}	
							
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(CoroutineInitializeLoad);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	// 起動してしばらくしてから表示する
	IEnumerator InitializeLoad()
	{
		yield return new WaitForSeconds(TimeWaitStart);
		mIsStandby = true;
		OnLevelWasLoaded(0);
	}

	// 部屋ではプレイの邪魔になるので隠す
	void OnLevelWasLoaded(int level)
	{
		if (!mIsStandby)
			return;
		if (Application.loadedLevelName == AppConst.SceneNameRoom)
			Hide();
		else
			Initialize();
	}

	public static void Initialize()
	{
		if (sInstance._banner == null)
			sInstance._banner = new ADBannerView(ADBannerView.Type.Banner, ADBannerView.Layout.Bottom);
		sInstance._banner.visible = true;
		sInstance._isShow = true;
	}

	public static void Hide()
	{
		if (sInstance._banner != null)
			sInstance._banner.visible = false;
		sInstance._isShow = false;
	}
}
