/*
 * Runs the character and skill upgrade page. The index of the character on show is kept in
 * VariableStorage under varCurrentCharacter. PrevPage and NextPage change it, wrapping around, and
 * call Show, which rebinds the character slot and skill slots and moves the camera. Show also
 * listens for BUY while the page is enabled, so any purchase redraws it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using kGh2027gT7128EbR42na.nX13HNhP7350psS7319SU;


namespace Game.Economy.SkillsShop
{
    public class SkillsShopPage : MonoBehaviour
    {
		public GameObject buttonPrev;
		public GameObject buttonNext;
		public SkillSlot[] skillSlots;
		public CharacterSlot[] characterSlots;

		[SerializeField] private Text moneyText;
		[SerializeField] private Transform camera;
		[SerializeField] private float camOffset = 10f;
		private float startCamX;

		public string varCurrentCharacter = "%CURRENT_CHARACTER%";
        private string varPageIndex = "skillsShopPageIndex";

		[SerializeField]
        private GameObject btnNext;
        public static Action OnNext = delegate() { };
        public static Action OnPrev = delegate() { };

        // Use this for initialization
        void Start() { 
			// With no VariableStorage instance nothing is set up, neither the camera start
			// position nor the BUY money listener.
			if (VariableStorage.Instance == null) {
				return;
			}
			VariableStorage.Instance.LoadVariable(varCurrentCharacter);
			// On first run the index is stored as 0, so Show and the page buttons always have a
			// value to cast to int.
			if (!VariableStorage.Instance.HasVariable(varCurrentCharacter)) {
				VariableStorage.Instance.SaveVariable(varCurrentCharacter, 0f);
			}

			// Read before Show, so camera offsets are measured from the camera's starting
			// position.
			startCamX = camera.localPosition.x;
            UpdateMoney();
            Show();

			EventBus.AddEventListener(GameEvents.BUY, UpdateMoney);
		}

		void OnDestroy() {
			EventBus.RemoveEventListener(GameEvents.BUY, UpdateMoney);
		}

		void UpdateMoney() {
			moneyText.text = VariableStorage.Instance.GetInt("%MONEY%").ToString();
		}

		public void OnCheat() {
			int money = VariableStorage.Instance.GetInt("%MONEY%");
			VariableStorage.Instance.SaveVariable("%MONEY%", money + 1000);
			// Raising BUY refreshes the money text and redraws the page, just as a real purchase
			// does.
			EventBus.TriggerEvent(GameEvents.BUY);
		}

        public void Show()
        {
			btnNext.SetActive(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0);

			int currentCharacter = (int)VariableStorage.Instance.GetVariable(varCurrentCharacter);
			// Only characterSlots[0] is used; it is rebound to whichever character is current.
			characterSlots[0].SetCharacterBalance(GameBalance.Instance.characters[currentCharacter], currentCharacter);
			for (int skillIndex=0; skillIndex < skillSlots.Length; skillIndex++) {
				List<CharacterSkill> skills = GameBalance.Instance.characters[currentCharacter].skills;
				if (skillIndex < skills.Count) {
					skillSlots[skillIndex].gameObject.SetActive(true);
					// Skills can be upgraded only once the character is owned.
					skillSlots[skillIndex].ShowSkill(skills[skillIndex], skillIndex, characterSlots[0].isBought);
				} else {
					skillSlots[skillIndex].gameObject.SetActive(false);
				}
			}

			// Example: start X 0, offset 10 and character 2 put the camera at X 20.
			camera.localPosition = new Vector3(startCamX + camOffset * currentCharacter, camera.localPosition.y, camera.localPosition.z);
        }

        private void OnEnable()
        {
			EventBus.AddEventListener(GameEvents.BUY, Show);
        }

        private void OnDisable()
        {
			EventBus.RemoveEventListener(GameEvents.BUY, Show);
        }


        public void PrevPage()
        {
			int pageIndex = (int)VariableStorage.Instance.GetVariable(varCurrentCharacter);
			pageIndex--;
			// Wraps backwards: with 3 characters, index 0 becomes 2.
			if (pageIndex < 0) {
				pageIndex = GameBalance.Instance.characters.Count - 1;
			}
            VariableStorage.Instance.SaveVariable(varCurrentCharacter, pageIndex);
            Show();
        }

        public void NextPage()
        {
			int pageIndex = (int)VariableStorage.Instance.GetVariable(varCurrentCharacter);
			pageIndex++;
			// Wraps forwards: with 3 characters, index 2 becomes 0.
			if (pageIndex >= GameBalance.Instance.characters.Count) {
				pageIndex = 0;
			}
            VariableStorage.Instance.SaveVariable(varCurrentCharacter, pageIndex);
            Show();
        }

        public void StartGame()
        {
            OnNext.Invoke();
        }

        public void OnClose()
        {
            OnPrev.Invoke();
        }
    }
}
