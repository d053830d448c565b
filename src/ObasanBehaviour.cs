/*
 * Holds one obasan's room state: identity, catch flag and health, plus tuning fields for shake and
 * exit animations that run in coroutines started by name. Outside the three caught states, it
 * turns its sprite back on each frame once the room is active and its room slot has appeared.
 */
using UnityEngine;

public partial class ObasanBehaviour : MonoBehaviour
{
	public const string CoroutineShakeLoop = "ShakeLoop";
	public const string CoroutineExitLoop  = "ExitLoop";

	public int roomOjisanID;
	public ObasanData.ObasanID obasanID;
	public bool isCaught;
	public int health;

	public float defLocalX;

	public RoomScene roomScene;

	public float waitShake;
	public float timeShake;
	public float shakeXRate;
	public float shakeFrequencyRate;

	public float waitExit;
	public float timeExit;
	public float exitRotationRate;
	public float exitMoveX;
	public float exitMoveY;
	public float exitObasanAddY;

	void Awake()
	{
		health = AppConst.ObasanHealth;
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch (AppManager.Instance.state)
		{
		case AppManager.State.CaughtPurify:
		case AppManager.State.CaughtExitFirst:
		case AppManager.State.CaughtExitSecond:
			return;
		}

		if (!isCaught)
		{
			// roomOjisanList is indexed with roomOjisanID - 1, so room IDs start at 1.
			if (!GetComponent<UISprite>().enabled && 
			    AppScene.CurrentScene == AppScene.Scene.Room && 
			    AppManager.Instance.state == AppManager.State.Start && 
			    DataManager.Instance.BgmEnabled && 
			    roomScene.roomOjisanList[roomOjisanID - 1].appear)
				GetComponent<UISprite>().enabled = true;
		}
	}

	public void Initialize(int roomOjisanID, ObasanData.ObasanID obasanID)
	{
		this.roomOjisanID = roomOjisanID;
		this.obasanID = obasanID;
	}

	public void Attack(int damage = 1)
	{
		// Health is not clamped and can drop below zero.
		health -= damage;
	}

	public void CatchObasan()
	{
		isCaught = true;
		// A string StartCoroutine needs a method of that exact name on this class.
		StartCoroutine(CoroutineShakeLoop);
	}

	public void OnCatch()
	{
		StartCoroutine(CoroutineExitLoop);
	}
}
