using UnityEngine;
using System.IO;

/// <summary>
/// 部屋ごとのセーブデータ。Timestamps are Unix seconds (DateTimeOffset.ToUnixTimeSeconds).
/// The kinds' catches live in DataManager.catchDataList (index ojisanID - 1).
/// </summary>
public class RoomData {

	public enum RoomID {
		none = 0,
		ojisan01, ojisan02, ojisan03, ojisan04, ojisan05, ojisan06, ojisan07, ojisan08, ojisan09,
	}

	public const int OjisanKindCount = 6;

	// 解放に必要なハッピーポイント・RoomID順（7..9はプレミアムページ）
	public static readonly int[] UnlockPoints = { 0, 100, 300, 600, 1000, 1500, 3000, 5000, 8000 };

	/// <summary>
	/// The ojisan's name (1..AppConst.MaxOjisanID); the real names are not in this project.
	/// </summary>
	public static string GetOjisanName( int ojisanID ) {
		return "おじさん" + ojisanID.ToString( "00" );
	} // end GetOjisanName

	#region Parameter

	public RoomID roomID;
	public bool isUnlocked;
	public bool isRare;					// 9部屋目・レアおじさん（49..54）
	public int point;
	public int totalPoint;
	public int unlockPoint;
	public int[] ojisanIDs = new int[OjisanKindCount];

	// 枠（roomOjisanID - 1）ごとに居るおじさんのID、0は空き（再入室で戻す）
	public int[] presentOjisanIDs = new int[AppConst.StatusRoomOjisanCountLebel3];

	public FoodData.FoodID foodID = FoodData.FoodID.None;
	public long foodStartTime;
	public double elapsedFusumaOpened;
	public long nextOjisanTime;

	#endregion


	public RoomData( RoomID roomID ) {
		this.roomID = roomID;
		int room = (int)roomID;
		isUnlocked = ( roomID == RoomID.ojisan01 );
		isRare = ( room == AppConst.MaxRoom );
		unlockPoint = UnlockPoints[room - 1];
		for( int i = 0; i < OjisanKindCount; i++ ) ojisanIDs[i] = ( room - 1 ) * OjisanKindCount + i + 1;
	}

	/// <summary>
	/// Kinds of this room caught at least once (0..6).
	/// </summary>
	public int CaughtKindCount() {
		int caught = 0;
		foreach( int id in ojisanIDs ) {
			if( DataManager.Instance.catchDataList[id - 1].count > 0 ) caught++;
		}
		return caught;
	} // end CaughtKindCount


	#region Save

	public void Write( BinaryWriter writer ) {
		writer.Write( isUnlocked );
		writer.Write( point );
		writer.Write( totalPoint );
		DataIOUtil.WriteIntArray( writer, presentOjisanIDs );
		writer.Write( (int)foodID );
		writer.Write( foodStartTime );
		writer.Write( elapsedFusumaOpened );
		writer.Write( nextOjisanTime );
	} // end Write

	public void Read( BinaryReader reader ) {
		isUnlocked = reader.ReadBoolean();
		point = reader.ReadInt32();
		totalPoint = reader.ReadInt32();
		DataIOUtil.ReadIntArray( reader, presentOjisanIDs );
		foodID = (FoodData.FoodID)reader.ReadInt32();
		foodStartTime = reader.ReadInt64();
		elapsedFusumaOpened = reader.ReadDouble();
		nextOjisanTime = reader.ReadInt64();
	} // end Read

	#endregion Save
}
