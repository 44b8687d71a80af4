/*
 * Shows one skill of the current character: its description, level indicators, next-level cost and
 * upgrade button. ShowSkill pairs the character's skill with GameBalance.skills at the same index.
 * This works because each character's skill list is built by walking GameBalance.skills in order.
 */
using UnityEngine;
using UnityEngine.UI;
using kGh2027gT7128EbR42na.nX13HNhP7350psS7319SU;


public class SkillSlot : MonoBehaviour
{
	public Sprite activeLevel;
	public Sprite availableLevel;
	public Sprite disabledLevel;
	public Image[] levelIndicators;

	public LocalizedText descriptionText;
	public LocalizedText costText;
	public GameObject buyButton;
	public GameObject costObject;

	private CharacterSkill skill;
	private SkillBalance balance;
	private string varCost;
	private string varDescription;
	private bool upgradeable = false;

	void Start () {
	}
	
	void Update () {		
	}

	public void ShowSkill(CharacterSkill characterSkill, int index, bool canUpgrade) {
		upgradeable = canUpgrade;

		skill = characterSkill;
		balance = GameBalance.Instance.skills[index];
		// The cost goes under a name for each slot, e.g. "%SKILL_COST_0%", which costText uses as
		// its key.
		varCost = "%SKILL_COST_" + index + "%";
		varDescription = skill.skillName;
		descriptionText.TextKey = varDescription;

		UpdateLevels();
	}

	private void UpdateLevels() {
		buyButton.SetActive(skill.currentLevel < skill.maxLevel && upgradeable);
		costObject.SetActive(skill.currentLevel < skill.maxLevel && upgradeable);
		if (skill.currentLevel < skill.maxLevel) {
			// costs is indexed by the current level, so at level 2 the price shown is costs[2].
			VariableStorage.Instance.SetVariable(varCost, balance.costs[skill.currentLevel]);
			costText.TextKey = varCost;
		}

		// Example: level 2, max 4 and six indicators give two active, two available and two
		// disabled.
		for (int levelIndex=0; levelIndex < levelIndicators.Length; levelIndex ++) {
			if (levelIndex < skill.currentLevel) {
				levelIndicators[levelIndex].sprite = activeLevel;
			} else if (levelIndex < skill.maxLevel) {
				levelIndicators[levelIndex].sprite = availableLevel;
			} else {
				levelIndicators[levelIndex].sprite = disabledLevel;
			}
		}
	}

	public void Upgrade() {
		if (skill.currentLevel < skill.maxLevel) {
			int money = VariableStorage.Instance.GetInt("%MONEY%");
			int cost = balance.costs[skill.currentLevel];
			if (money >= cost) {
				VariableStorage.Instance.SaveVariable("%MONEY%", money - cost);
				skill.Upgrade();
				EventBus.TriggerEvent(GameEvents.BUY);
			} else {
				EventBus.TriggerEvent(GameEvents.NO_MONEY);
			}
		}
		// Runs even when the purchase fails, so the buttons always match the stored level.
		UpdateLevels();
	}
}
