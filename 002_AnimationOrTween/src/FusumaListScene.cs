using UnityEngine;

/// <summary>
/// Fills the grid with the room door entries.
/// </summary>
public class FusumaListScene : MonoBehaviour
{
	public Transform grid;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void InitializeFusumaList()
	{
	}
}
