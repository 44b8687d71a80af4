/*
 * On enable, shows the dark cover only in survival mode with a non-empty survival reward list.
 */
using UnityEngine;

public class LoadingBattleDisguise : MonoBehaviour {

	public GameObject darkCover;

	void OnEnable () {
		darkCover.SetActive(MainManager.Instance.survivalMode && MainManager.Instance.survivalReward != null && MainManager.Instance.survivalReward.Count > 0);
	}
}
