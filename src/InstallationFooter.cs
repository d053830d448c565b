using UnityEngine;

/// <summary>
/// Footer counterpart of InstallationHeader. SetAnchorFooter takes the UIAnchor to use.
/// </summary>
public class InstallationFooter : MonoBehaviour {

	#region Unity
	
	protected void Start() { }

	#endregion Unity


	/// <summary>
	/// Sets the anchor footer.
	/// </summary>
	/// <param name="anchor">Anchor.</param>
	public static void SetAnchorFooter( UIAnchor anchor ) { }

}
