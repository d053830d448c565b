/*
 * Persistent sound player: the first instance survives scene loads and builds one non-looping
 * AudioSource per inspector clip for effects, plus one looping BGM source loaded from Resources.
 * Static methods index the effect sources by the SE enum's integer value, so _clips must follow
 * enum order. At start, the BGM and SE switches are read from DataManager and applied, and they
 * are written back whenever they change. Because the BGM switch also updates AppManager's toggle
 * button, an AppManager instance must exist.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public enum SE
    {
	    DecideHeader,
	    TouchTitle,
	    SelectRoomBell,
		SelectRoomClappers,
	    BackRoom,
	    FusumaOpen,
	    FusumaClose,
	    DecideFoodFree,
	    DecideFoodPay,
	    OK,
	    Cancel,
	    FoodOpen,
	    GetPoint,
	    OjisanDetail,
	    TurnPage,
		Decide,
		Kabuki,
		Ching,
		Puff,
		vc1,
		vc2,
		vc3,
		vc4,
		vc5,
		vc6,
		vc7,
		vc8,
		vc9,
		vc10,
		vc11,
		vc12,
		vc13,
		vc14,
		vc15,
		vc16,
		vc201,
		vc202,
		vc203,
		vc204,
		vc205,
		vc206,
		vc207,
		vc208,
		vc209,
		vc210,
		vc211,
		vc212,
		vc213,
		vc214,
		vc215,
		vc216,
		vc217,
		vc218,
		vc219,
		vc220,
		vc221,
		vc222,
		vc223,
		vc224,
		vc225,
		vc226,
		vc227,
		vc228,
		vc229,
		vc230,
		vc231,
		//おしゃべりおじさん
		vc232,
	}
    const string BGMResourcePath = "Audio/BGM/BGM";

    /// <summary>
    /// Element i plays for the SE whose value is i. For example, SE.OK has value 9 and uses
    /// _clips[9].
    /// </summary>
    [SerializeField]
    AudioClip[] _clips;

    static AudioManager _instance;
    AudioSource _bgmSource;
    AudioSource[] _seSource;
    bool _bgmEnabled = true;
    bool _seEnabled = true;

    // Use this for initialization
    void Awake()
    {
        // The first instance persists. A copy from a reloaded scene destroys its GameObject.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(gameObject);
    }

    /// <summary>
    /// Sources are built before the saved switches are applied, because SetBgmEnabled plays or
    /// stops _bgmSource. Applying them with the default withSave writes the same values back to
    /// DataManager.
    /// </summary>
    void Start()
    {
        InitSe();
        InitBgm();
	    _bgmEnabled = DataManager.Instance.BgmEnabled;
	    _seEnabled = DataManager.Instance.SeEnabled;
	    SetBgmEnabled(_bgmEnabled);
	    SetSeEnabled(_seEnabled);
    }
    void InitSe()
    {
        //---------------
        // SE用AudioSource生成＆初期設定
        //---------------
        _seSource = new AudioSource[_clips.Length];

        for (int i = 0; i < _clips.Length; i++)
        {
            var source = gameObject.AddComponent<AudioSource>();

            // 動作設定.
            source.playOnAwake = false;
            source.loop = false;
            source.bypassListenerEffects = true;
            source.bypassEffects = true;
            // These sources keep playing even while AudioListener.pause is set.
            source.ignoreListenerPause = true;

            // ボリューム
            source.volume = 0.5f;

            // クリップ割当
            source.clip = _clips[i];

            _seSource[i] = source;
        }
    }

    void InitBgm()
    {
        //---------------
        // BGM用AudioSource生成＆初期設定
        //---------------
        var rand = Random.Range(4, 12);
        _bgmSource = gameObject.AddComponent<AudioSource>();

        // 動作設定.
        _bgmSource.playOnAwake = false;
        _bgmSource.loop = true;
        _bgmSource.bypassListenerEffects = true;
        _bgmSource.bypassEffects = true;
        _bgmSource.ignoreListenerPause = true;

        // ボリューム
        _bgmSource.volume = 0.15f;

        // クリップ割当
        _bgmSource.clip = Resources.Load(BGMResourcePath + rand.ToString("00")) as AudioClip;
    }
    public static void PlaySe(SE se)
    {
        // With effects off, the call is dropped, not queued. An SE value at or beyond
        // _clips.Length throws IndexOutOfRangeException.
        if (!_instance._seEnabled)
            return;
        _instance._seSource[(int)se].Play();
    }
    public static void PlaySeOnce(SE se)
    {
        if (!_instance._seEnabled)
            return;
        _instance._seSource[(int)se].Play();
    }
    public static void PlaySeWithLoop(SE se)
    {
        if (!_instance._seEnabled)
            return;
	    // The loop flag stays set on this source until StopSe.
	    _instance._seSource[(int)se].loop = true;
        _instance._seSource[(int)se].Play();
    }
    public static void StopSe(SE se)
    {
        // This runs even with effects off, and clearing loop makes a later PlaySe on this source
        // play once.
        _instance._seSource[(int)se].Stop();
        _instance._seSource[(int)se].loop = false;
    }
    public static void SetBgmEnabled(bool enable, bool withSave = true)
    {
	    // With withSave false, playback and the toggle change without the setting being stored.
	    if(withSave)
		    DataManager.Instance.BgmEnabled = enable;
        _instance._bgmEnabled = enable;
        if (enable)
	    {
		    _instance._bgmSource.Play();
		    AppManager.Instance.toggleBgmButton.Set(true, true);	
	    }
        else
	    {
		    _instance._bgmSource.Stop();
		    AppManager.Instance.toggleBgmButton.Set(false, true);
	    }
    }
    public static void SetSeEnabled(bool enable, bool withSave = true)
    {
	    if(withSave)
		    DataManager.Instance.SeEnabled = enable;
        // Only future plays are gated. Sources already playing, including looped ones, keep going
        // until StopSe.
        _instance._seEnabled = enable;
    }
}
