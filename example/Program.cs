using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Game.Economy.ItemsShop;
using Game.Economy.SkillsShop;

/// <summary>
/// The menu scene as its scene file would hold it, built on the engine stand-in: the objects, the
/// scripts on them and what the inspector gives each script. Press taps a button by its word.
/// </summary>
public class MenuScene
{
	public SkillsShopPage page;
	public CharacterSlot characterSlot;
	public Transform camera;

	private readonly List<GameObject> objects = new List<GameObject>();
	// What the screen shows, in order, each with the row it stands in, or null.
	private readonly List<(GameObject shown, GameObject row)> screen = new List<(GameObject, GameObject)>();
	private readonly Dictionary<string, (GameObject button, Action press)> buttons = new Dictionary<string, (GameObject, Action)>();

	public MenuScene(int skillRows = 3, int itemRows = 3) {
		Sprite active = new Sprite { name = "active" };
		Sprite available = new Sprite { name = "available" };
		Sprite disabled = new Sprite { name = "disabled" };

		Make("VariableStorage").AddComponent<VariableStorage>();
		GameObject panel = Show("LoadingPanel", null);
		Text loadingText = Show("LoadingText", null).AddComponent<Text>();
		LoadingScreen loadingScreen = Make("LoadingScreen").AddComponent<LoadingScreen>();
		Host.SetField(loadingScreen, "loadingPanel", panel);
		Host.SetField(loadingScreen, "charText", loadingText);
		Host.SetField(loadingScreen, "bookId", "balance");
		Button("restart", "RestartButton", null, loadingScreen.Restart);
		Button("reward", "RewardButton", null, loadingScreen.Reward);
		Make("MainManager").AddComponent<MainManager>();

		camera = Make("Camera").GetComponent<Transform>();
		Text moneyText = Show("MoneyText", null).AddComponent<Text>();
		characterSlot = Make("CharacterSlot").AddComponent<CharacterSlot>();
		characterSlot.titleText = Localized("CharacterTitle", null);
		characterSlot.costText = Show("CharacterCost", null).AddComponent<Text>();
		characterSlot.buttonBuyItem = Button("buy", "BuyButton", null, characterSlot.BuyCharacter);
		characterSlot.buttonSelectItem = Button("select", "SelectButton", null, characterSlot.SelectCharacter);

		SkillSlot[] skillSlots = new SkillSlot[skillRows];
		for (int i = 0; i < skillRows; i++) {
			GameObject row = Show("Skill " + i, null);
			SkillSlot slot = skillSlots[i] = row.AddComponent<SkillSlot>();
			slot.activeLevel = active;
			slot.availableLevel = available;
			slot.disabledLevel = disabled;
			slot.descriptionText = Localized("Skill " + i + " Description", row);
			slot.costText = Localized("Skill " + i + " Cost", row);
			slot.costObject = slot.costText.gameObject;
			slot.buyButton = Button("upgrade " + i, "Skill " + i + " Upgrade", row, slot.Upgrade);
			slot.levelIndicators = new Image[5];
			for (int level = 0; level < 5; level++) {
				slot.levelIndicators[level] = Show("Skill " + i + " Level " + level, row).AddComponent<Image>();
			}
		}

		page = Make("SkillsShopPage").AddComponent<SkillsShopPage>();
		page.buttonPrev = Button("prev", "PrevButton", null, page.PrevPage);
		page.buttonNext = Button("next", "NextButton", null, page.NextPage);
		page.skillSlots = skillSlots;
		page.characterSlots = new CharacterSlot[] { characterSlot };
		Host.SetField(page, "moneyText", moneyText);
		Host.SetField(page, "camera", camera);
		Host.SetField(page, "btnNext", Button("start", "StartButton", null, page.StartGame));
		Button("cheat", "CheatButton", null, page.OnCheat);

		ItemShopSlot[] itemSlots = new ItemShopSlot[itemRows];
		for (int i = 0; i < itemRows; i++) {
			GameObject row = Show("Item " + i, null);
			ItemShopSlot slot = itemSlots[i] = row.AddComponent<ItemShopSlot>();
			slot.titleText = Localized("Item " + i + " Title", row);
			slot.costText = Localized("Item " + i + " Cost", row);
			slot.descriptionText = Localized("Item " + i + " Description", row);
			slot.buttonBuyItem = Button("buyitem " + i, "Item " + i + " Buy", row, slot.BuyItem);
		}
		Make("ItemsShopPage").AddComponent<ItemsShopPage>().itemSlots = itemSlots;

		foreach (GameObject gameObject in objects) {
			gameObject.SetActive(true);
		}
	}

	private GameObject Make(string name) {
		GameObject gameObject = new GameObject(name);
		objects.Add(gameObject);
		return gameObject;
	}

	private GameObject Show(string name, GameObject row) {
		GameObject gameObject = Make(name);
		screen.Add((gameObject, row));
		return gameObject;
	}

	private LocalizedText Localized(string name, GameObject row) {
		GameObject gameObject = Show(name, row);
		gameObject.AddComponent<Text>();
		return gameObject.AddComponent<LocalizedText>();
	}

	private GameObject Button(string word, string name, GameObject row, Action press) {
		GameObject button = Show(name, row);
		buttons[word] = (button, press);
		return button;
	}

	/// <summary>
	/// What the object of that name shows: its text, its sprite, or whether it is shown.
	/// </summary>
	public string Shows(string name) {
		return Describe(screen.Find(item => item.shown.name == name).shown);
	}

	private static string Describe(GameObject gameObject) {
		if (!gameObject.activeSelf) return "hidden";
		if (gameObject.GetComponent<Text>() != null) return gameObject.GetComponent<Text>().text;
		if (gameObject.GetComponent<Image>() != null) return gameObject.GetComponent<Image>().sprite.name;
		return "shown";
	}

	/// <summary>
	/// Taps the button of that word, as a player would: a hidden one can't be tapped.
	/// </summary>
	public void Press(string word) {
		if (!buttons.ContainsKey(word)) {
			Console.WriteLine("no button '" + word + "'");
		} else if (!buttons[word].button.activeSelf) {
			Console.WriteLine(buttons[word].button.name + " is hidden");
		} else {
			buttons[word].press();
		}
	}

	/// <summary>
	/// Prints what the screen shows; the objects of a hidden row are not shown.
	/// </summary>
	public void Print() {
		foreach ((GameObject shown, GameObject row) in screen) {
			if (row == null || row.activeSelf) {
				Console.WriteLine(shown.name + ": " + Describe(shown).TrimEnd('\n'));
			}
		}
		Console.WriteLine("Camera x: " + camera.localPosition.x);
	}
}

/// <summary>
/// Does the engine's part: loads the menu scene, runs the first frame, then presses the buttons named
/// on the command line in their order ("upgrade" and "buyitem" take the row's number after them),
/// running a frame after each, and prints what the screen shows each time.
/// </summary>
public static class Program
{
	private static MenuScene scene;

	public static void Main(string[] args) {
		SceneManager.scenesInBuild[0] = () => scene = new MenuScene();
		SceneManager.LoadScene(0);
		Host.RunFrame(0.02f);
		scene.Print();
		for (int i = 0; i < args.Length; i++) {
			string word = args[i];
			if ((word == "upgrade" || word == "buyitem") && i + 1 < args.Length) {
				word += " " + args[++i];
			}
			Console.WriteLine();
			Console.WriteLine("> " + word);
			scene.Press(word);
			Host.RunFrame(0.02f);
			scene.Print();
		}
	}
}
