/*
 * Holds the game's compile-time constants in one class: store product IDs, object tags, layout
 * sizes, scene and method names, level thresholds, limits, timings and links. Other classes read
 * them directly. For example, OjisanBehaviour sets health from the health constants and compares
 * IDs against OjisanFirstID + MaxOjisanOmikujiID, and ObasanBehaviour starts every obasan at
 * ObasanHealth.
 */
using UnityEngine;

public class AppConst
{
	public const string ProductIDPayFood = "com.example.youseiojisan.tier1.kan";
	public const string ProductIDPayFoodSandbox = "com.example.youseiojisan.tier1.kan";
	/// <summary>
	/// Each tag must match a tag defined in the Unity project. AppManager.LoadPrefabMarker finds
	/// every object carrying TagPrefabMarker and deactivates it.
	/// </summary>
	public const string TagPrefabMarker = "PrefabMarker";
	public const string TagOjisan = "Ojisan";
	public const string TagObasan = "Obasan";
	
	public const float LargeBgWidth = 640f;
	public const float LargeBgHeight = 1136f;
	/// <summary>
	/// Width over height of the tall background is 640 / 1136 ≈ 0.563. GameAspectRatio below is 640
	/// / 960 ≈ 0.667, so the background is taller in proportion than the play area.
	/// </summary>
	public const float LargeBgAspectRatio = LargeBgWidth / LargeBgHeight;
	
	public const float GameWidth = 640f;
	public const float GameHeight = 960f;
	public const float GameAspectRatio = GameWidth / GameHeight;
	
	public const int SaveDataVersion = 2;
	public const int DayStartHour = 5;
	
	//Scene
	public const string SceneNameTitle = "Title";
	/// <summary>
	/// These names go to AppManager.ChangeScene, which passes them to Application.LoadLevelAsync.
	/// Each must match a scene in the build settings.
	/// </summary>
	public const string SceneNameOmikuji = "Omikuji";
	public const string SceneNameFusumaList = "FusumaList";
	public const string SceneNameRoom = "Room";
	public const string SceneNameBook = "Book";
	public const string SceneNameHelp = "Help";
	public const string SceneNameHowToPlay = "HowToPlay";
	public const string SceneNameSettings = "Settings";
	public const string SceneNameComplete = "Complete";
	public const string SceneNameDesignCheckCommonUI = "DesignCheckCommonUI";
	
	//MethodName
	public const string MethodNameInitialize = "Initialize";
	/// <summary>
	/// Method names kept as strings for calls made by name, so renaming a target method needs the
	/// matching string changed as well.
	/// </summary>
	public const string MethodNameOnClickBtnDialogYes = "OnClickBtnDialogYes";
	public const string MethodNameOnClickBtnDialogOK = "OnClickBtnDialogOK";
	public const string MethodNameOnClickBtnDialogNo = "OnClickBtnDialogNo";
	
	//Fusuma
	public const int MaxFusumaListPageNum = 3;
	
	//ルームのジジ、ババの頭数
	public const int StatusRoomOjisanCountLebel1 = 4;
	/// <summary>
	/// Head counts per room level rise in steps of four: 4, 8 and 12.
	/// </summary>
	public const int StatusRoomOjisanCountLebel2 = 8;
	public const int StatusRoomOjisanCountLebel3 = 12;
	
	/// <summary>
	/// Caps for point totals are 9,999,999 and 999,999. Both are far below int's maximum of
	/// 2,147,483,647.
	/// </summary>
	public const int MaxHappyPoint = 9999999;
	public const int MaxCatchPoint = 999999;

	//おじさん
	public const int OjisanFirstID = 1;
	/// <summary>
	/// OjisanBehaviour.Initialize gives OjisanRareHealth to any ID at or above OjisanFirstID +
	/// MaxOjisanOmikujiID = 1 + 48 = 49. With MaxOjisanID = 54, that covers IDs 49 to 54, while IDs
	/// 1 to 48 keep OjisanHealth.
	/// </summary>
	public const int MaxOjisanID = 54;
	public const int MaxOjisanOmikujiID = 48;
	public const int MaxOjisan = 24;
	public const int MaxObasan = 24;
	public const int MaxFood = 28;
	public const int MaxRoom = 9;
	
	//連続捕獲
	public const float ComboDurationTime = 5f;
	/// <summary>
	/// Combo counts of 6 and of 11 reach point multipliers 2 and 3. The light and voice tables
	/// below use the same pattern of rising count thresholds.
	/// </summary>
	public const int PointUpComboCountLevel2 = 6;
	public const int PointUpComboCountLevel3 = 11;
	public const int PointUpComboLevel2 = 2;
	public const int PointUpComboLevel3 = 3;
	
	public const int LightComboCountLevel1 = 2;
	public const int LightComboCountLevel2 = 6;
	public const int LightComboCountLevel3 = 11;
	/// <summary>
	/// Enum-typed constants are allowed because enum values are compile-time constants.
	/// </summary>
	public const MovieClipBehaviourUtil.Light LightComboLevel1 = MovieClipBehaviourUtil.Light.ComboOne;
	public const MovieClipBehaviourUtil.Light LightComboLevel2 = MovieClipBehaviourUtil.Light.ComboTwo;
	public const MovieClipBehaviourUtil.Light LightComboLevel3 = MovieClipBehaviourUtil.Light.ComboThree;
	
	public const int ComboVCCountLevel1 = 5;
	public const int ComboVCCountLevel2 = 10;
	public const int ComboVCCountLevel3 = 15;
	public const int ComboVCCountLevel4 = 20;
	/// <summary>
	/// These SE values index AudioManager's effect sources by enum position, so combo voices play
	/// whatever clips sit at those positions in its clip array.
	/// </summary>
	public const AudioManager.SE ComboVCLevel1 = AudioManager.SE.vc229;
	public const AudioManager.SE ComboVCLevel2 = AudioManager.SE.vc230;
	public const AudioManager.SE ComboVCLevel3 = AudioManager.SE.vc231;
	public const AudioManager.SE ComboVCLevel4 = AudioManager.SE.vc232;
	
	//おじさんおばさん共通タイプ
	public const int OjisanHealth = 1;
	/// <summary>
	/// ObasanBehaviour.Attack subtracts a default damage of 1. An obasan starting at 3 therefore
	/// reaches 0 after three default attacks, and a rare ojisan also starts at 3.
	/// </summary>
	public const int OjisanRareHealth = 3;
	public const int ObasanHealth = 3;
	
	//おばさんの出現制限
	public const int ObasanNotGenerateStartHour = 0;
	public const int ObasanNotGenerateEndHour = 8;
	
	//出現タイプ
	public const int TimeTypeStartMorning = 5;
	public const int TimeTypeStartDaytime = 12;
	public const int TimeTypeStartNight = 19;
	
	//レアおじさん出現率アップ条件
	public const int RareOddsUpCountLevel1 = 500;
	/// <summary>
	/// Count levels 500 and 1000 pair with boost levels 10 and 20 in the same order.
	/// </summary>
	public const int RareOddsUpCountLevel2 = 1000;
	public const int RareOddsUpLevel1 = 10;
	public const int RareOddsUpLevel2 = 20;
	
	//おじさん出現間隔
	public const int OjisanIntervalSplit = 4;
	/// <summary>
	/// Four factors falling from 2 to 0.25. OjisanIntervalSplit is also 4.
	/// </summary>
	public const float OjisanIntervalTimes1 = 2f;
	public const float OjisanIntervalTimes2 = 1f;
	public const float OjisanIntervalTimes3 = 0.75f;
	public const float OjisanIntervalTimes4 = 0.25f;

	//図鑑シーン用
	public const int MaxPageNum = 9;
	public const int MaxPageButtonNum = 6;
	
	//SNSボーナス
	public const int BonusSNSPoint = 50;
	
	//SNSのリンク
	public const string FacebookID = "YOUR_FACEBOOK_APP_ID";
	public const string GeneralLinkURL = "http://www.facebook.com/examplepage";
	public const string FacebookLinkURL = "http://www.facebook.com/examplepage";
	public const string TwitterLinkURL = "http://www.facebook.com/examplepage";
	public const string YouseiOjisanSiteURL = "http://www.facebook.com/examplepage";
}
