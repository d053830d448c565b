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
		InitializeFusumaList();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void InitializeFusumaList()
	{
		// 襖3枚ずつのページを1ページ幅ずつ並べる
		grid.GetComponent<UIGrid>().Reposition();
	}
}
