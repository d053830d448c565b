using UnityEngine;

/// <summary>
/// The help menu that leads to the how-to-play, settings and fan page screens.
/// </summary>
public class HelpSceneGUI : MonoBehaviour {
	/// <summary>
	/// Set once a transition starts, to block repeated taps.
	/// </summary>
	public bool isChanged						= false;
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

	public void OnClickBtnHowToPlay()
	{
	}

	public void OnClickBtnSettings()
	{
	}

	public void OnClickBtnFanPage()
	{
	}
}
