/*
 * Shows one shop item and handles buying it. SetItemBalance must run first, because it stores the
 * item, binds the localized texts and reads ownership from PlayerPrefs. BuyItem then takes money
 * from VariableStorage, raises BUY or NO_MONEY through EventBus and saves ownership.
 */
using UnityEngine;
using UnityEngine.UI;
using kGh2027gT7128EbR42na.nX13HNhP7350psS7319SU;


namespace Game.Economy.ItemsShop
{
    public class ItemShopSlot : MonoBehaviour
    {

		public LocalizedText titleText;
		public LocalizedText costText;
		public LocalizedText descriptionText;
		public GameObject buttonBuyItem;

        private ItemBalance item;
		private bool isBought;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

		public void SetItemBalance(ItemBalance itemBalance) {
			item = itemBalance;

			titleText.TextKey = item.name;
			costText.TextKey = item.varItemCost;
			// Melee items show the "MELEE" key; other items show a key built from the distance
			// variable, e.g. "DISTANCE+%Axe_DISTANCE%".
			descriptionText.TextKey = (item.melee == 1 ? "MELEE" : ("DISTANCE+" + item.varItemDistance));

			// Any nonzero value under the "HAS ..." key counts as owned; a missing key reads as 0.
			isBought = PlayerPrefs.GetInt(item.varHasItem) != 0;
			buttonBuyItem.SetActive(!isBought);
		}


		public void BuyItem() {
            if (!isBought) {
                int money = VariableStorage.Instance.GetInt("%MONEY%");
                if (money >= item.cost) {
                    VariableStorage.Instance.SaveVariable("%MONEY%", money - item.cost);
					EventBus.TriggerEvent(GameEvents.BUY);

                    PlayerPrefs.SetInt(item.varHasItem, 1);
                    isBought = true;
                    buttonBuyItem.SetActive(!isBought);
                } else {
                    EventBus.TriggerEvent(GameEvents.NO_MONEY);
                }
            }
        }
	}
}
