/*
 * Exercises the menu's character, item and skill shop pages through a MenuScene. The tests press
 * its buttons by name and read back what each named object shows. Money starts at 0, so every
 * first purchase fires NO_MONEY. Each "cheat" press then adds 1000, which makes the later balances
 * easy to trace. The tests hang listeners on the BUY event to record the stored money and prefs at
 * the moment BUY fires. This shows which saves happen before the event.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Game.Economy.SkillsShop;
using Xunit;

public class ShopTests : SceneTest
{
	[Fact]
	public void ItemRowsShowTheBookAndSellOnlyForEnoughMoney() {
		MenuScene scene = StartMenu();
		// The Axe row is shown with its cost and its description. Row 0 shows only its
		// description, and its Buy button stays hidden.
		Assert.Equal(new[] { "Axe", "150", "DISTANCE+3.5", "shown" },
			new[] { scene.Shows("Item 1 Title"), scene.Shows("Item 1 Cost"), scene.Shows("Item 1 Description"), scene.Shows("Item 1 Buy") });
		Assert.Equal(("MELEE", "hidden"), (scene.Shows("Item 0 Description"), scene.Shows("Item 0 Buy")));

		Func<int> noMoney = Counter(GameEvents.NO_MONEY);
		scene.Press("buyitem 1");
		// With 0 money the purchase fails: NO_MONEY fires once, and neither the money nor the
		// ownership pref changes.
		Assert.Equal((1, 0, 0), (noMoney(), VariableStorage.Instance.GetInt("%MONEY%"), PlayerPrefs.GetInt("HAS Axe")));
		Assert.Equal("shown", scene.Shows("Item 1 Buy"));

		scene.Press("cheat");
		int moneyAtBuy = -1;
		EventBus.AddEventListener(GameEvents.BUY, () => moneyAtBuy = VariableStorage.Instance.GetInt("%MONEY%"));
		scene.Press("buyitem 1");
		// The balance is 1000 minus the Axe's 150, which gives 850. It is already stored when BUY
		// fires, so the money is paid before the event.
		Assert.Equal((850, 1), (moneyAtBuy, PlayerPrefs.GetInt("HAS Axe")));
		Assert.Equal(("hidden", "850"), (scene.Shows("Item 1 Buy"), scene.Shows("MoneyText")));
	}

	[Fact]
	public void PagesHideTheRowsBeyondTheBook() {
		MenuScene scene = StartMenu(4, 4);
		Assert.Equal(new[] { "shown", "hidden", "shown", "hidden" },
			new[] { scene.Shows("Skill 2"), scene.Shows("Skill 3"), scene.Shows("Item 2"), scene.Shows("Item 3") });
	}

	[Fact]
	public void BuyingACharacterPaysOwnsAndSelectsItBeforeBuyFires() {
		MenuScene scene = StartMenu();
		// Knight is owned and selected from the start, so both the Buy and the Select buttons are
		// hidden.
		Assert.Equal(("Knight", "hidden", "hidden"), (scene.Shows("CharacterTitle"), scene.Shows("BuyButton"), scene.Shows("SelectButton")));
		scene.Press("next");
		Assert.Equal(("Archer", "500", "shown", "hidden"),
			(scene.Shows("CharacterTitle"), scene.Shows("CharacterCost"), scene.Shows("BuyButton"), scene.Shows("SelectButton")));

		Func<int> noMoney = Counter(GameEvents.NO_MONEY);
		scene.Press("buy");
		Assert.Equal((1, 0), (noMoney(), PlayerPrefs.GetInt("HAS Archer")));

		scene.Press("cheat");
		string savedAtBuy = null;
		EventBus.AddEventListener(GameEvents.BUY, () => savedAtBuy = PlayerPrefs.GetInt("HAS Archer") + " " + PlayerPrefs.GetInt("currentViewId"));
		scene.Press("buy");
		// "1 1" means that ownership and the selection of Archer as view 1 are both saved before
		// BUY fires. The money left is 1000 - 500 = 500.
		Assert.Equal("1 1", savedAtBuy);
		Assert.Equal(("500", "hidden", "hidden"), (scene.Shows("MoneyText"), scene.Shows("BuyButton"), scene.Shows("SelectButton")));
		// The page is rebuilt: the bought character's skills are open.
		Assert.Equal("shown", scene.Shows("Skill 0 Upgrade"));

		scene.Press("prev");
		// Knight is owned but no longer selected, so its Select button is shown again. Pressing it
		// stores view 0.
		Assert.Equal("shown", scene.Shows("SelectButton"));
		scene.Press("select");
		Assert.Equal((0, "hidden"), (PlayerPrefs.GetInt("currentViewId"), scene.Shows("SelectButton")));
	}

	[Fact]
	public void ShowWritesTheCostThatATextEnabledAfterwardsReads() {
		MenuScene scene = StartMenu();
		GameObject popup = new GameObject("Popup");
		Text text = popup.AddComponent<Text>();
		// The popup stays inactive until after Show. Its text therefore resolves the cost key when
		// it is enabled, and it reads the 500 that Show stored.
		popup.AddComponent<LocalizedText>().TextKey = "BUY %CHARACTER_COST%";
		scene.Press("next");
		scene.characterSlot.Show();
		popup.SetActive(true);
		Assert.Equal("BUY 500", text.text);
	}

	[Fact]
	public void SkillRowsShowTheLevelStripAndUpgradeOnlyForEnoughMoney() {
		MenuScene scene = StartMenu();
		Func<int> noMoney = Counter(GameEvents.NO_MONEY);
		scene.Press("upgrade 0");
		Assert.Equal((1, 0), (noMoney(), PlayerPrefs.GetInt("Knight_Speed_LEVEL")));

		scene.Press("cheat");
		Func<int> buys = Counter(GameEvents.BUY);
		scene.Press("upgrade 0");
		scene.Press("upgrade 0");
		// After one cheat and two upgrades the money is 700, so the first two levels cost 300
		// together. The third costs 300, leaving 400, and the fourth takes the rest.
		Assert.Equal((2, 2), (buys(), PlayerPrefs.GetInt("Knight_Speed_LEVEL")));
		// At level 2, levels 0 and 1 are active, 2 and 3 are available, and level 4 is disabled.
		Assert.Equal(new[] { "active", "active", "available", "available", "disabled" },
			Enumerable.Range(0, 5).Select(level => scene.Shows("Skill 0 Level " + level)));
		Assert.Equal(("300", "shown", "700"), (scene.Shows("Skill 0 Cost"), scene.Shows("Skill 0 Upgrade"), scene.Shows("MoneyText")));

		scene.Press("upgrade 0");
		scene.Press("upgrade 0");
		// After four upgrades the Cost and Upgrade controls are hidden, and the money is exactly
		// 0.
		Assert.Equal(("hidden", "hidden", "0"), (scene.Shows("Skill 0 Cost"), scene.Shows("Skill 0 Upgrade"), scene.Shows("MoneyText")));
	}

	[Fact]
	public void SkillsPageWrapsMovesTheCameraAndLocksSkillsOfCharactersNotBought() {
		// The scene is built without StartMenu, so the camera can be placed before the first frame
		// runs.
		MenuScene scene = new MenuScene();
		scene.camera.localPosition = new Vector3(5f, 1f, -10f);
		Host.RunFrame(0.02f);
		Assert.True(PlayerPrefs.HasKey("%CURRENT_CHARACTER%"));

		scene.Press("prev");
		// Pressing prev on the first character wraps to Mage. The camera's x moves from 5 to 25,
		// while its y stays at 1. Mage is not bought, so its skill controls are hidden.
		Assert.Equal(("Mage", 25f, 1f), (scene.Shows("CharacterTitle"), scene.camera.localPosition.x, scene.camera.localPosition.y));
		Assert.Equal(("hidden", "hidden"), (scene.Shows("Skill 0 Upgrade"), scene.Shows("Skill 0 Cost")));
		scene.Press("next");
		Assert.Equal(("Knight", 5f), (scene.Shows("CharacterTitle"), scene.camera.localPosition.x));

		scene.Press("cheat");
		scene.Press("cheat");
		Assert.Equal("2000", scene.Shows("MoneyText"));

		int next = 0, prev = 0;
		SkillsShopPage.OnNext = () => next++;
		SkillsShopPage.OnPrev = () => prev++;
		scene.Press("start");
		scene.page.OnClose();
		// The static hooks record that starting and closing the page trigger one next and one prev
		// call between them.
		Assert.Equal((1, 1), (next, prev));

		SceneManager.LoadScene(1);
		Assert.Equal("hidden", StartMenu().Shows("StartButton"));
	}

	[Fact]
	public void WithoutStorageThePageStopsAtStart() {
		Add<SkillsShopPage>("SkillsShopPage").gameObject.SetActive(true);
		// A page with no variable storage must get through its first frame without throwing.
		Assert.Null(Record.Exception(() => Host.RunFrame(0.02f)));
	}
}
