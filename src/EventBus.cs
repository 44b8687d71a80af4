using UnityEngine;
using System.Collections.Generic;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Константы для событий
/// </summary>
public class GameEvents {
	// Не хватает денег, отобразить страницу покупки
	public static string NO_MONEY = "no_money";

	// Начало чтения данных из облака
	public static string CLOUD_LOAD_START = "cloud_load_start";

	// Данные из облака загружены
	public static string CLOUD_LOADED = "cloud_loaded";

	// Игрок купил что-то, обновить гуи
	public static string BUY = "buy";

	// Обновить все гуи
	public static string UPDATE_GUI = "update_gui";

	// Показан рекламный продукт и надо дать награду
	public static string REWARD_SHOWN = "reward_shown";
	
	// Игрок, несмотря на предложение показать рекламный продукт, отказался 
	public static string REWARD_CANCELED = "reward_canceled";
}

/// <summary>
/// Упрощает работу с событиями
/// </summary>
public class EventBus
{
    /// <summary>
    /// One UnityEvent per event name, created the first time anyone listens.
    /// </summary>
    private readonly Dictionary<string, UnityEngine.Events.UnityEvent> eventDictionary;
    /// <summary>
    /// Created lazily through Instance.
    /// </summary>
    public static EventBus instance;

    private EventBus()
    {
        eventDictionary = new Dictionary<string, UnityEngine.Events.UnityEvent>();
    }

    public static EventBus Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new EventBus();
            }
            return instance;
        }
    }

	/// <summary>
	/// Creates the event for a new name, otherwise adds to the existing one.
	/// </summary>
	public static void AddEventListener(string eventName, UnityEngine.Events.UnityAction listener)
    {
        UnityEngine.Events.UnityEvent thisEvent = null;
        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.AddListener(listener);
        }
        else
        {
            thisEvent = new UnityEngine.Events.UnityEvent();
            thisEvent.AddListener(listener);
            Instance.eventDictionary.Add(eventName, thisEvent);
        }
    }

	/// <summary>
	/// A name never listened to is ignored.
	/// </summary>
	public static void RemoveEventListener(string eventName, UnityEngine.Events.UnityAction listener)
    {
        UnityEngine.Events.UnityEvent thisEvent = null;
        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.RemoveListener(listener);
        }
    }

	/// <summary>
	/// Listeners run synchronously inside this call. A name without listeners does nothing.
	/// </summary>
	public static void TriggerEvent(string eventName)
    {
        UnityEngine.Events.UnityEvent thisEvent = null;
        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.Invoke();
        }
    }

}
