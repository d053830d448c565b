using UnityEngine;

/// <summary>
/// Unity calls Awake, Start and Update by name; all are currently empty.
/// </summary>
public class DebugMemory : MonoBehaviour
{
	public float updateInterval = 0.5F;
	
	private float timeleft;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
