using UnityEngine;

/// <summary>
/// The food served in the room: which food, its timer, and the ojisan it draws.
/// </summary>
public class OjisanGenerator : MonoBehaviour
{
	public enum GenerateFood {
		Ebi,		// 無料・小
		Wagyu,		// 無料・中
		OkoWagyu,	// 無料・大
	}

	public RoomScene roomScene;
	public GenerateFood nowGenerateFood;

	// GenerateFood順のごはんと、その使用のイベント
	static readonly FoodData.FoodID[] Foods = { FoodData.FoodFreeS, FoodData.FoodFreeM, FoodData.FoodFreeL };
	static readonly string[] FoodEvents = { GAEvent.Fusuma.CanUse.SFusuma, GAEvent.Fusuma.CanUse.MFusuma, GAEvent.Fusuma.CanUse.LFusuma };

	/// <summary>
	/// The ojisan now in the room head for the food (OjisanBehaviour's food collider).
	/// </summary>
	public void addNowOjisan() {
		foreach( OjisanBehaviour ojisan in roomScene.ojisanDatas.Values ) {
			ojisan.GetComponent<Collider>().enabled = true;
		}
	}

	public void addNowOjisanAfterPurchase() {
		SetFood( FoodData.FoodPay );
		GoogleAnalytics.TrackPageView( GAEvent.Fusuma.CanUse.PFusuma );
		addNowOjisan();
	}

	public void setFoodTimer() {
		SetFood( Foods[(int)nowGenerateFood] );
		GoogleAnalytics.TrackPageView( FoodEvents[(int)nowGenerateFood] );
	}

	// 部屋にごはんを置き、その時刻から時間を数える
	void SetFood( FoodData.FoodID foodID ) {
		RoomData roomData = DataManager.Instance.roomData;
		roomData.foodID = foodID;
		roomData.foodStartTime = roomScene.NowTimestamp;
		DataManager.Instance.SaveData();
		roomScene.ChangeFood( foodID );
	}
}
