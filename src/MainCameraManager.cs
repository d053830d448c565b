/*
 * Static setters store device size, aspect ratio, zoom and the main camera. All except MainCamera
 * write into the last instance to run Awake, so one must exist first.
 */
using UnityEngine;

//GameMainScreenの処理
public class MainCameraManager : MonoBehaviour
{
	static MainCameraManager _instance;
	float _deviceWidth;
	float _deviceHeight;
	float _deviceAspectRatio;
	float _zoomRate;
	private static Camera s_mainCamera;

	public static float DeviceWidth
	{
		set { _instance._deviceWidth = value; }
	}
	public static float DeviceHeight
	{
		set { _instance._deviceHeight = value; }
	}
	/// <summary>
	/// Example: with height 960 and ratio 0.5, width becomes 480, then height becomes 480 / 0.5 =
	/// 960.
	/// </summary>
	public static float DeviceAspectRatio
	{
		set
		{
			_instance._deviceAspectRatio = value;
			_instance._deviceWidth  = _instance._deviceHeight * value;
			_instance._deviceHeight = _instance._deviceWidth / value;
		}
	}
	public static float ZoomRate
	{
		set { _instance._zoomRate = value; }
	}	
	public static Camera MainCamera
	{
		set { s_mainCamera = value; }
	}
	
	void Awake()
	{
		_instance = this;
	}
}
