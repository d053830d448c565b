using UnityEngine;

public class GameConstant {

	public const float ComboWaitDisplayTime = 2f;

	// おばさんが出現しない時間帯・その日の0時からの秒数
	public const long TimeTodayObasanNotGenerateStart = AppConst.ObasanNotGenerateStartHour * 3600L;
	public const long TimeTodayObasanNotGenerateEnd = AppConst.ObasanNotGenerateEndHour * 3600L;
	/// <summary>
	/// Adds one day, 86400 s. A start hour of 2 gives 7200 today and 93600 tomorrow.
	/// </summary>
	public const long TimeTomorrowObasanNotGenerateStart = TimeTodayObasanNotGenerateStart + 86400L;
	public const long TimeTomorrowObasanNotGenerateEnd = TimeTodayObasanNotGenerateEnd + 86400L;
}
