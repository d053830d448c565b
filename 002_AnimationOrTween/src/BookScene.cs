using UnityEngine;

/// <summary>
/// The book (picture book) scene: nine pages of six ojisan.
/// </summary>
public class BookScene : MonoBehaviour {

	/// <summary>
	/// "LEFT" or "RIGHT" turns one page.
	/// </summary>
	public void AccessToAnotherPage( string direction ) {
	} // end AccessToAnotherPage
}
