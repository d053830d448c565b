using UnityEngine;

/// <summary>
/// ごはんのマスターデータ。Free S, M, L and the paid food of the room's food panel map to
/// FoodFreeS/M/L and FoodPay.
/// </summary>
public class FoodData {

	public enum FoodID {
		None = 0,
		RiceBall,
		WagyuBeef100,
		OnigiriBig,
		Takoyaki120,
		Natto8,
		Okonomiyaki,
		TunaCan3,
		PudPuri4,
	}

	public const FoodID FoodFreeS = FoodID.RiceBall;
	public const FoodID FoodFreeM = FoodID.WagyuBeef100;
	public const FoodID FoodFreeL = FoodID.OnigiriBig;
	/// <summary>
	/// Takoyaki120 is the only entry in Table marked paid.
	/// </summary>
	public const FoodID FoodPay = FoodID.Takoyaki120;

	public FoodID foodID;
	/// <summary>
	/// For example, OnigiriBig is 8 * 3600 = 28800 seconds.
	/// </summary>
	public int duration;		// 秒
	public string spriteName;
	public bool isPaid;

	public FoodData( FoodID foodID, int duration, string spriteName, bool isPaid ) {
		this.foodID = foodID;
		this.duration = duration;
		this.spriteName = spriteName;
		this.isPaid = isPaid;
	}

	// FoodID順（Noneを除く）
	public static readonly FoodData[] Table = {
		new FoodData( FoodID.RiceBall,      1 * 3600, "food_riceball",    false ),
		new FoodData( FoodID.WagyuBeef100,  3 * 3600, "food_wagyubeef",   false ),
		new FoodData( FoodID.OnigiriBig,    8 * 3600, "food_onigiribig",  false ),
		new FoodData( FoodID.Takoyaki120,  24 * 3600, "food_takoyaki",    true ),
		new FoodData( FoodID.Natto8,        2 * 3600, "food_natto",       false ),
		new FoodData( FoodID.Okonomiyaki,   4 * 3600, "food_okonomiyaki", false ),
		new FoodData( FoodID.TunaCan3,      6 * 3600, "food_tunacan",     false ),
		new FoodData( FoodID.PudPuri4,     12 * 3600, "food_pudpuri",     false ),
	};

	/// <summary>
	/// null for FoodID.None.
	/// </summary>
	public static FoodData Get( FoodID foodID ) {
		// An ID past the end of Table throws IndexOutOfRangeException.
		return foodID == FoodID.None ? null : Table[(int)foodID - 1];
	} // end Get
}
