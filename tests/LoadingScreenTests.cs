/*
 * Checks what the loading screen writes into its text and when it hides its panel, as sheet loads
 * and ad loads are reported to it. LoadingScreenOf builds the panel, text and screen and injects
 * them into the screen's private fields. It also sets the book the screen follows, then wakes the
 * screen and runs one frame. The tests keep the panel and text in fields, because their assertions
 * read these objects directly rather than going through the screen.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoadingScreenTests : SceneTest
{
	private GameObject panel;
	private Text text;

	/// <summary>
	/// The fields are injected while the screen is still inactive, so they are in place before it
	/// is woken and its first frame runs.
	/// </summary>
	private LoadingScreen LoadingScreenOf(string bookId) {
		panel = new GameObject("LoadingPanel");
		text = Add<Text>("LoadingText");
		LoadingScreen screen = Add<LoadingScreen>("LoadingScreen");
		Host.SetField(screen, "loadingPanel", panel);
		Host.SetField(screen, "charText", text);
		Host.SetField(screen, "bookId", bookId);
		screen.gameObject.SetActive(true);
		Host.RunFrame(0.02f);
		return screen;
	}

	[Fact]
	public void TheFirstFrameShowsTheAdsAndTheFileRows() {
		MenuScene scene = StartMenu();
		// With no cloud folder set, the shipped book is read from file. Each row is written as
		// "index - name (age)" followed by the health in red, for example "0 - Knight (30)" with
		// 100.
		Assert.Equal("Загрузка данных..\nНе загружены данные по Crosspromo и Youtube\n"
			+ "<color=red>Облако недоступно</color>\nЗагружены данные из <b>файла</b>\n"
			+ "0 - Knight (30) <color=red>100</color>\n1 - Archer (24) <color=red>80</color>\n2 - Mage (60) <color=red>70</color>\n",
			scene.Shows("LoadingText"));
		Assert.Equal("hidden", scene.Shows("LoadingPanel"));
	}

	[Fact]
	public void TheCloudsBookBecomesTheLocalCopyAndThePanelWaitsForTheAds() {
		string cloud = TempFolder();
		Directory.CreateDirectory(Path.Combine(cloud, "news"));
		File.WriteAllText(Path.Combine(cloud, "news", "characters.csv"), "name,age,health\nAnn,20,50\n");
		// The cloud folder holds the "news" book, and the local books folder starts empty. Because
		// of that, the later File.Exists check can only pass if the load copied the cloud file.
		Environment.SetEnvironmentVariable("CLOUD_BOOKS", cloud);
		SheetReader.booksFolder = TempFolder();
		LoadingScreenOf("news");

		// The screen follows "news", so the load of "other" adds nothing to the text.
		SheetReader.Load("other");
		SheetReader.Load("news");
		Assert.Equal("Загрузка данных..\nОблако доступно\nЗагружены данные из <b>облака</b>\n0 - Ann (20) <color=red>50</color>\n", text.text);
		Assert.True(File.Exists(Path.Combine(SheetReader.booksFolder, "news", "characters.csv")));
		// The sheet load alone does not hide the panel. It is hidden only once the ads have loaded
		// as well.
		Assert.True(panel.activeSelf);
		AdsManager.Load();
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void AfterDisableAndEnableALoadIsReportedOnce() {
		LoadingScreen screen = LoadingScreenOf("empty");
		screen.gameObject.SetActive(false);
		// While the screen is disabled, these loads are not reported at all.
		SheetReader.Load("empty");
		AdsManager.Load();
		Assert.Equal("Загрузка данных..\n", text.text);

		screen.gameObject.SetActive(true);
		SheetReader.Load("empty");
		AdsManager.Load();
		// After it is enabled again, each load appears exactly once, with the rows first and the
		// ads line last.
		Assert.Equal("Загрузка данных..\n<color=red>Облако недоступно</color>\nДанных в файле нет\nНе загружены данные по Crosspromo и Youtube\n", text.text);
	}

	[Fact]
	public void RewardReplacesTheTextAndRestartLoadsSceneZero() {
		// Scene 1 is loaded first, so the later index check shows that Restart actually changed
		// the scene.
		SceneManager.LoadScene(1);
		LoadingScreen screen = LoadingScreenOf("empty");
		screen.Reward();
		Assert.Equal("Reward\n", text.text);
		screen.Restart();
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
	}
}
