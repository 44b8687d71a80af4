using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's scene, the prefs, the event bus and the balance.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with no prefs, no event listeners and no cloud, on the shipped book.
/// </summary>
public abstract class SceneTest
{
	private static readonly string shippedBooks = SheetReader.booksFolder;

	protected SceneTest() {
		SceneManager.LoadScene(0);
		PlayerPrefs.DeleteAll();
		EventBus.instance = null;
		SheetReader.booksFolder = shippedBooks;
		Environment.SetEnvironmentVariable("CLOUD_BOOKS", null);
	}

	protected static MenuScene StartMenu(int skillRows = 3, int itemRows = 3) {
		MenuScene scene = new MenuScene(skillRows, itemRows);
		Host.RunFrame(0.02f);
		return scene;
	}

	/// <summary>
	/// A script on a new object, inactive until the test wakes it.
	/// </summary>
	protected static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	protected static Func<int> Counter(string eventName) {
		int count = 0;
		EventBus.AddEventListener(eventName, () => count++);
		return () => count;
	}

	protected static string TempFolder() {
		return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
	}
}
