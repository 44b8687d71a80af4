/*
 * Shows one character's title, cost and buy and select buttons. SetCharacterBalance must run
 * first, because it stores the slot index that SelectCharacter later writes to the "currentViewId"
 * PlayerPrefs key. BuyCharacter takes the money, saves ownership and selects the character. It
 * raises BUY only after that, so listeners see the final state.
 */
using UnityEngine;
using UnityEngine.UI;
using kGh2027gT7128EbR42na.nX13HNhP7350psS7319SU;


namespace Game.Economy.SkillsShop
{
	public class CharacterSlot : MonoBehaviour
	{
		public LocalizedText titleText;
		public Text costText;
		public GameObject buttonBuyItem;
		public GameObject buttonSelectItem;

		private CharacterBalance character;
		private int index;
		public bool isBought { get; private set; }


		void Start () {
		}
		
		void Update () {
		}


		internal void SetCharacterBalance(CharacterBalance characterBalance, int index) {
			this.index = index;

			character = characterBalance;
			titleText.TextKey = character.name;
			costText.text = character.cost.ToString();

			isBought = PlayerPrefs.GetInt(character.varHasCharacter) != 0;
			buttonBuyItem.SetActive(!isBought);

			int currentId = PlayerPrefs.GetInt("currentViewId", 0);
			// Select shows only for an owned character that is not the current one; when no id is
			// saved, index 0 counts as current.
			buttonSelectItem.SetActive(isBought && (index != currentId));				
		}

		public void BuyCharacter() {
			if (!isBought) {
				int money = VariableStorage.Instance.GetInt("%MONEY%");
				if (money >= character.cost) {
					VariableStorage.Instance.SaveVariable("%MONEY%", money - character.cost);
					PlayerPrefs.SetInt(character.varHasCharacter, 1);
                    isBought = true;
					buttonBuyItem.SetActive(!isBought);
					SelectCharacter();
					EventBus.TriggerEvent(GameEvents.BUY);
				} else {
					EventBus.TriggerEvent(GameEvents.NO_MONEY);
				}
			}
		}

		public void SelectCharacter() {
			PlayerPrefs.SetInt("currentViewId", index);
			buttonSelectItem.SetActive(false);
		}

		public void Show() {
			// Puts the cost into VariableStorage under varCost, "%CHARACTER_COST%" by default,
			// using SetVariable rather than SaveVariable.
			VariableStorage.Instance.SetVariable(character.varCost, character.cost);
		}
	}
}
