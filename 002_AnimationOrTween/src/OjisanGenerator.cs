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

	public void addNowOjisan() {
	}

	public void addNowOjisanAfterPurchase() {
	}

	public void setFoodTimer() {
	}
}
