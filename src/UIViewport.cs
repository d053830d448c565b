using UnityEngine;

/// <summary>
/// When placed on a camera with an orthographic projection, this script makes orthographic sizes (and thus pixel values) match up with the screen resolution.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// If you want your viewport to match that of some other camera, specify a source camera.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Top-left corner, if you want it to be used instead of the source camera.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Bottom-right corner, if you want it to be used instead of the source camera.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Size that will be used if there are no anchor points specified.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Cache the camera.
	/// </summary>

	void Start ()
	{
		mCam = camera;
		// With no source camera and no pair of anchors assigned, the main camera at start is used, if
		// there is one and it is not this camera.
		if (sourceCamera == null && (topLeft == null || bottomRight == null) && Camera.main != mCam) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Adjust the orthographic camera's size and position on every update, ensuring that the viewport area always matches the specified coordinates.
	/// </summary>

	void LateUpdate ()
	{
		if (mCam.isOrthoGraphic)
		{
			if (sourceCamera != null)
			{
				Rect rect = sourceCamera.rect;
				// Viewport aspect divided by screen aspect: a full rect on a 640x960 screen gives
				// 1 × 960 / 640 = 1.5.
				float aspectRatio = (rect.width / rect.height) * (float)Screen.height / (float)Screen.width;
				mCam.orthographicSize = sourceCamera.orthographicSize * aspectRatio;
			}
			else
			{
				float size = fullSize * 0.5f;
				// Both anchors are needed. Otherwise the size stays at fullSize / 2.
				if (topLeft != null && bottomRight != null)
				{
					Vector3 v = topLeft.position;
					Vector3 v2 = bottomRight.position;
					// Both corners take the camera's y, so only their x and z separation counts.
					v.y = mCam.transform.localPosition.y;
					v2.y = v.y;
					if (size > 0f) size *= Vector3.Distance(v, v2);
				}
				mCam.orthographicSize = size;
			}
		}
	}
}
