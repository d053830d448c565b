using UnityEngine;

/// <summary>
/// おばさん捕獲数ボーナス。A bonus is given when an obasan catch count reaches one of these counts.
/// </summary>
public class CatchBonus {

	public int count;
	public int point;

	public CatchBonus( int count, int point ) {
		this.count = count;
		this.point = point;
	}

	public static readonly CatchBonus[] Table = {
		new CatchBonus( 1, 10 ),
		new CatchBonus( 10, 50 ),
		new CatchBonus( 50, 200 ),
		new CatchBonus( 100, 500 ),
	};

	/// <summary>
	/// null when the count has no bonus.
	/// </summary>
	public static CatchBonus Find( int count ) {
		foreach( CatchBonus bonus in Table ) {
			if( bonus.count == count ) return bonus;
		}
		return null;
	} // end Find
}
