/*
 * Shows a loading panel and a status log while ads data and a spreadsheet book load. OnEnable
 * subscribes to the load callbacks of AdsManager and SheetReader, and OnDisable removes them. Each
 * callback adds a line to charText. The balance callback hides the panel only if the ads callback
 * has already run, while the ads callback hides it on its own.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	[System.Serializable]
	public class CharInfo
	{
		public string name;
		public int age;
		public float health;
	}

	[SerializeField]
	GameObject loadingPanel;

	[SerializeField]
	UnityEngine.UI.Text charText;

    [SerializeField]
    string bookId;    

    bool adsLoaded;
    bool balanceLoaded;

    void Start()
	{		
		charText.text = "Загрузка данных..\n";
	}

	void OnEnable()
	{
        loadingPanel.SetActive(true);
        AdsManager.AddOnLoadListener(OnAdsLoad);
        SheetReader.AddOnLoadListener(OnLoad);
	}

	void OnDisable()
	{
        AdsManager.RemoveOnLoadListener(OnAdsLoad);
        SheetReader.RemoveOnLoadListener(OnLoad);
    }

    void OnAdsLoad(bool ok)
    {
        charText.text += ok ? "Загружены данные по Crosspromo и Youtube\n" : "Не загружены данные по Crosspromo и Youtube\n";
        adsLoaded = true;
        loadingPanel.SetActive(false);
    }

    void OnLoad(string id, bool success)
	{
		// Callbacks for other books are ignored, so only bookId affects this screen.
		if (id != bookId)
			return;

		// Rows of the "characters" sheet are mapped onto CharInfo fields; a null result takes the
		// no-data branch below.
		CharInfo[] chars = SheetReader.ReadSheet<CharInfo>(bookId, "characters");

		if (chars != null)
		{
			charText.text += success ? "Облако доступно\nЗагружены данные из <b>облака</b>\n" : "<color=red>Облако недоступно</color>\nЗагружены данные из <b>файла</b>\n";
			for(int i = 0; i < chars.Length; i++)
			{
				charText.text += i + " - " + chars[i].name + " (" + chars[i].age + ") <color=red>" + chars[i].health + "</color>\n";
			}
		}
		else
		{
			charText.text += success ? "Облако доступно\nДанных нет\n" : "<color=red>Облако недоступно</color>\nДанных в файле нет\n";
		}
        balanceLoaded = true;
        if (adsLoaded)
        {
            loadingPanel.SetActive(false);
        }
    }

	public void Restart()
	{
		loadingPanel.SetActive(true);
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
	}

	public void Reward()
	{
		charText.text = "Reward\n";
	}

}
