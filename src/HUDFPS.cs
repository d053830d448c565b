using UnityEngine;

public class HUDFPS : MonoBehaviour
{

	/// <summary>
	/// Averages over half a second: 30 frames in 0.5 s reads as 60 fps.
	/// </summary>
	public float updateInterval = 0.5f;

	private float accum   = 0; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval

	void Awake () {
	} // end awake

	void Start() {
	} // end Start

	void Update() {
	} // end Update
}
