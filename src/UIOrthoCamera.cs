using UnityEngine;

/// <summary>
/// This script, when attached to an orthographic camera, will ensure that the specified anchor objects are always visible.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Orthographic Camera")]
public class UIOrthoCamera : MonoBehaviour
{
	Camera mCam;
	Transform mTrans;

	void Start ()
	{
		mCam = camera;
		mTrans = transform;
		mCam.isOrthoGraphic = true;
	}

	void Update ()
	{
		Rect rect = mCam.rect;
		Vector2 size = NGUITools.screenSize;
		// Viewport fraction times screen pixels: a full rect on a 640x960 screen gives 640 / 960 ≈
		// 0.667.
		float aspect = (rect.width * size.x) / (rect.height * size.y);

		Vector3 pos = mTrans.localPosition;
		// Lerp at 0.5 between -a and a gives 0, so x and y end at 0 every frame while z is kept.
		pos.x = Mathf.Lerp(-size.y * aspect, size.y * aspect, 0.5f);
		pos.y = Mathf.Lerp(-size.y, size.y, 0.5f);
		mTrans.localPosition = pos;
		// Half the viewport's pixel height in the camera's world scale keeps the whole screen in view.
		mCam.orthographicSize = rect.height * size.y * 0.5f * mTrans.lossyScale.y;
	}
}
