using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// セーブデータ。Created and loaded on first access of Instance; a missing, old-version or broken
/// save.dat starts a new game. Happy and catch points are LuvPowerManager's statics, saved here.
/// </summary>
public class DataManager {

	public const string FileName = "save.dat";
	public const string DateFormat = "yyyyMMddHHmmss";

	private static DataManager _instance;

	/// <summary>
	/// The first access loads the file. Load falls back to Clear's defaults when the data cannot be
	/// read.
	/// </summary>
	public static DataManager Instance {
		get {
			if( _instance == null ) {
				_instance = new DataManager();
				_instance.Load();
			}
			return _instance;
		}
	}

	#region Parameter

	private bool _bgmEnabled;
	private bool _seEnabled;

	public bool isFirstStart;
	public bool isSNSBonusReceived;
	public int tutorialStep;
	public DateTime lastOmikujiDate;
	public DateTime lastSleepDate;
	public RoomData.RoomID selectedRoomID;

	public List<RoomData> roomDataList;		// RoomID - 1
	public List<CatchData> catchDataList;	// ojisanID - 1、続いておばさん（ObasanData.Index）

	#endregion


	private DataManager() {
		Clear();
	}

	// 新規ゲームの値
	private void Clear() {
		_bgmEnabled = true;
		_seEnabled = true;
		isFirstStart = true;
		isSNSBonusReceived = false;
		tutorialStep = 0;
		lastOmikujiDate = DateTime.MinValue;
		lastSleepDate = DateTime.MinValue;
		selectedRoomID = RoomData.RoomID.ojisan01;
		// Clear also resets LuvPowerManager's statics, so a failed load discards points that were
		// already read.
		LuvPowerManager.happyPoint = 0;
		LuvPowerManager.points = 0;
		roomDataList = new List<RoomData>();
		// Stored by RoomID - 1, so index 0 holds RoomID 1 and RoomID 0 has no entry.
		for( int i = 1; i <= AppConst.MaxRoom; i++ ) roomDataList.Add( new RoomData( (RoomData.RoomID)i ) );
		catchDataList = new List<CatchData>();
		// Two entries per ojisan ID, which fits the ojisan-then-obasan layout noted on
		// catchDataList.
		for( int i = 0; i < AppConst.MaxOjisanID * 2; i++ ) catchDataList.Add( new CatchData() );
	} // end Clear

	/// <summary>
	/// Drops the instance so the next access reads the file again.
	/// </summary>
	public static void Reload() {
		_instance = null;
	} // end Reload


	#region Property

	public bool BgmEnabled {
		get { return _bgmEnabled; }
		// Each toggle writes the whole file at once.
		set { _bgmEnabled = value; SaveData(); }
	}

	public bool SeEnabled {
		get { return _seEnabled; }
		set { _seEnabled = value; SaveData(); }
	}

	// ハッピーポイント
	public int Point {
		get { return LuvPowerManager.happyPoint; }
		// Unlike BgmEnabled and SeEnabled, this setter does not save, so the caller must call
		// SaveData.
		set { LuvPowerManager.happyPoint = value; }
	}

	// 選択中の部屋
	public RoomData roomData {
		get { return roomDataList[(int)selectedRoomID - 1]; }
	}

	#endregion


	#region API

	// 部屋の絵（Roomシーンのみ）
	public void SetBackground() {
		if( AppScene.CurrentScene != AppScene.Scene.Room ) return;
		RoomScene roomScene = GameObject.Find( AppConst.SceneNameRoom ).GetComponent<RoomScene>();
		// A two-digit room number: RoomID 3 gives "03" and the sprite room_bg03.
		string room = ( (int)selectedRoomID ).ToString( "00" );
		roomScene.roomBG.spriteName = "room_bg" + room;
		roomScene.fusumaLeftBG.spriteName = "fusuma_left" + room;
		roomScene.fusumaRightBG.spriteName = "fusuma_right" + room;
	} // end SetBackground

	public void SetLastSleepDate( DateTime date ) {
		lastSleepDate = date;
		SaveData();
	} // end SetLastSleepDate

	public int PointAdd( int point, int addPoint ) {
		// The sum is done in long so it cannot wrap, and the result never goes above
		// MaxHappyPoint.
		return (int)Math.Min( (long)point + addPoint, AppConst.MaxHappyPoint );
	} // end PointAdd

	/// <summary>
	/// count is the catch count before this catch, so 0 unlocks the obasan's book entry.
	/// </summary>
	public void UpdateBookUnlockFlagByObasan( ObasanData.ObasanID obasanID, bool isRare, int count ) {
		if( count == 0 ) catchDataList[ObasanData.Index( obasanID )].Unlock();
		InstallationHeader.RedisplayImageNew();
	} // end UpdateBookUnlockFlagByObasan

	public CatchBonus GetCatchBonusData( ObasanData.ObasanID obasanID, int count ) {
		return CatchBonus.Find( count );
	} // end GetCatchBonusData

	#endregion API


	#region Save

	private string FilePath {
		get { return Path.Combine( Application.persistentDataPath, FileName ); }
	}

	public void SaveData() {
		// persistentDataPath may not exist yet on the first save.
		Directory.CreateDirectory( Application.persistentDataPath );
		using( BinaryWriter writer = new BinaryWriter( File.Create( FilePath ) ) ) {
			// The field order must match Load exactly. The version comes first so older layouts
			// can be rejected.
			writer.Write( AppConst.SaveDataVersion );
			writer.Write( LuvPowerManager.happyPoint );
			writer.Write( LuvPowerManager.points );
			DataIOUtil.WriteBoolArray( writer, new bool[] { _bgmEnabled, _seEnabled, isFirstStart, isSNSBonusReceived } );
			writer.Write( tutorialStep );
			writer.Write( (int)selectedRoomID );
			// Each date is a fixed 14-byte field (the format length) in the invariant culture.
			// DateTime.MinValue is written as "00010101000000".
			DataIOUtil.WriteByteString( writer, lastOmikujiDate.ToString( DateFormat, CultureInfo.InvariantCulture ), DateFormat.Length );
			DataIOUtil.WriteByteString( writer, lastSleepDate.ToString( DateFormat, CultureInfo.InvariantCulture ), DateFormat.Length );
			int[] counts = new int[catchDataList.Count];
			bool[] unlocked = new bool[catchDataList.Count];
			bool[] news = new bool[catchDataList.Count];
			for( int i = 0; i < catchDataList.Count; i++ ) {
				counts[i] = catchDataList[i].count;
				unlocked[i] = catchDataList[i].isUnlocked;
				news[i] = catchDataList[i].isNew;
			}
			DataIOUtil.WriteIntArray( writer, counts );
			DataIOUtil.WriteBoolArray( writer, unlocked );
			DataIOUtil.WriteBoolArray( writer, news );
			foreach( RoomData room in roomDataList ) room.Write( writer );
		}
	} // end SaveData

	public void Load() {
		if( !File.Exists( FilePath ) ) {
			Debug.Log( "DataManager: no save data, new game" );
			return;
		}
		try {
			using( BinaryReader reader = new BinaryReader( File.OpenRead( FilePath ) ) ) {
				int version = reader.ReadInt32();
				if( version != AppConst.SaveDataVersion ) {
					Debug.Log( "DataManager: save data version " + version + ", new game" );
					// Returns without Clear. When called from Instance, the fields keep the
					// defaults the constructor set.
					return;
				}
				LuvPowerManager.happyPoint = reader.ReadInt32();
				LuvPowerManager.points = reader.ReadInt32();
				bool[] flags = new bool[4];
				DataIOUtil.ReadBoolArray( reader, flags );
				_bgmEnabled = flags[0];
				_seEnabled = flags[1];
				isFirstStart = flags[2];
				isSNSBonusReceived = flags[3];
				tutorialStep = reader.ReadInt32();
				selectedRoomID = (RoomData.RoomID)reader.ReadInt32();
				lastOmikujiDate = ReadDate( reader );
				lastSleepDate = ReadDate( reader );
				// The arrays are sized from the current list, so the file must hold exactly
				// MaxOjisanID * 2 entries of each. Changing that count changes the layout.
				int[] counts = new int[catchDataList.Count];
				bool[] unlocked = new bool[catchDataList.Count];
				bool[] news = new bool[catchDataList.Count];
				DataIOUtil.ReadIntArray( reader, counts );
				DataIOUtil.ReadBoolArray( reader, unlocked );
				DataIOUtil.ReadBoolArray( reader, news );
				for( int i = 0; i < catchDataList.Count; i++ ) {
					catchDataList[i].count = counts[i];
					catchDataList[i].isUnlocked = unlocked[i];
					catchDataList[i].isNew = news[i];
				}
				foreach( RoomData room in roomDataList ) room.Read( reader );
				// Checked after the whole read. A bad room ID goes to the catch and resets
				// everything.
				if( selectedRoomID < RoomData.RoomID.ojisan01 || (int)selectedRoomID > AppConst.MaxRoom ) throw new InvalidDataException( "room " + selectedRoomID );
			}
			Debug.Log( "DataManager: save data loaded" );
		} catch( Exception e ) {
			Debug.LogWarning( "DataManager: save data unreadable (" + e.Message + "), new game" );
			// This resets every field, including the ones already read before the failure.
			Clear();
		}
	} // end Load

	private static DateTime ReadDate( BinaryReader reader ) {
		return DateTime.ParseExact( DataIOUtil.ReadByteString( reader, DateFormat.Length ), DateFormat, CultureInfo.InvariantCulture );
	} // end ReadDate

	#endregion Save
}
