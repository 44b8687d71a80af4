using System.Collections.Generic;
using UnityEngine;
using kGh2027gT7128EbR42na.nX13HNhP7350psS7319SU;

/// <summary>
/// Holds the game's modes and fighters for the battle scripts. When the game starts it asks the ads to
/// load and loads the balance book into GameBalance. Its Start runs after the loading screen's and
/// before the shop pages', as the scene orders them, so the first frame shows it all.
/// </summary>
public class MainManager : MonoBehaviour
{
	public static MainManager Instance { get; private set; }

	public bool survivalMode;
	public List<int> survivalReward;
	public TouchController tController;
	public bool storyMode;
	public FightInfo glInfo;
	public int storyFigher;
	public GameObject[] persons;
	public int idModel;

	[SerializeField]
	private string balanceBookId = "balance";

	void Awake() {
		Instance = this;
	}

	void Start() {
		// The money is saved on every purchase, so a new start reads it back.
		VariableStorage.Instance.LoadVariable("%MONEY%");
		AdsManager.Load();
		SheetReader.Load(balanceBookId);
		// Items and skills go first: each character is built from the skills.
		GameBalance.Instance.InitItemsBalance(SheetReader.ReadSheet<ItemBalanceSerialized>(balanceBookId, "items"));
		GameBalance.Instance.InitSkillsBalance(SheetReader.ReadTable<int>(balanceBookId, "skills"));
		GameBalance.Instance.InitCharactersBalance(SheetReader.ReadTable<int>(balanceBookId, "characters"));
	}
}
