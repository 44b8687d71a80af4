using UnityEngine;
using kGh2027gT7128EbR42na.nX13HNhP7350psS7319SU;


namespace Game.Economy.ItemsShop
{
    /// <summary>
    /// Page of item rows: row i shows GameBalance's item i, and rows beyond the items are hidden.
    /// </summary>
    public class ItemsShopPage : MonoBehaviour
    {
		public ItemShopSlot[] itemSlots;

        void Start()
        {
			for (int itemIndex=0; itemIndex < itemSlots.Length; itemIndex++) {
				if (itemIndex < GameBalance.Instance.items.Count) {
					itemSlots[itemIndex].gameObject.SetActive(true);
					itemSlots[itemIndex].SetItemBalance(GameBalance.Instance.items[itemIndex]);
				} else {
					itemSlots[itemIndex].gameObject.SetActive(false);
				}
			}
        }
    }
}
