/*
 * Holds the game's balance data in a singleton created on first use. InitSkillsBalance must run
 * before InitCharactersBalance, because each CharacterBalance builds its skills by walking
 * GameBalance.Instance.skills. Item and character constructors register variable names in
 * VariableStorage. They set the "HAS ..." ownership keys in PlayerPrefs only when those keys are
 * missing, so saved purchases survive a rebuild. The lookup methods return null or 0 when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace kGh2027gT7128EbR42na.nX13HNhP7350psS7319SU
{
	[Serializable]
	public class ItemBalanceSerialized
	{
		public string name;
		public bool onStart;
		public int cost;
		public int melee;
		public float distance;

		public ItemBalanceSerialized() {}
	}

	public class ItemBalance 
	{
		public string name;
		public bool onStart;
		public int cost;

		public string varHasItem;
		public string varItemCost;

		public int melee;
		public float distance;

		public string varItemDistance;
		public string varItemMelee;

		public ItemBalance(ItemBalanceSerialized data) {
			name = data.name;
			onStart = data.onStart;
			cost = data.cost;
			melee = data.melee;
			distance = data.distance;

			// Example: an item named Axe gets "%Axe_COST%", "HAS Axe", "%Axe_DISTANCE%" and
			// "%Axe_MELLEE%".
			varItemCost = "%" + data.name + "_COST%";
			VariableStorage.Instance.SetVariable(varItemCost, data.cost);

			varHasItem = "HAS " + data.name;
			if (!PlayerPrefs.HasKey(varHasItem)) {
				PlayerPrefs.SetInt(varHasItem, (data.onStart ? 1 : 0));
			}

			varItemDistance = "%" + data.name + "_DISTANCE%";
			VariableStorage.Instance.SetVariable(varItemDistance, data.distance);

			varItemMelee = "%" + data.name + "_MELLEE%";
			VariableStorage.Instance.SetVariable(varItemMelee, data.melee);

		}
	}

	public class SkillBalance
	{
		public string name;
		public int baseValue;
		public List<int> costs;
		public List<int> values;

		public SkillBalance(string skillName, Dictionary<string, int> data) {
			name = skillName;
			costs = new List<int>();
			values = new List<int>();
			// Throws KeyNotFoundException if the row has no baseValue column.
			baseValue = data["baseValue"];
			// Columns whose names begin with "value" feed values and those beginning with "cost"
			// feed costs, in the order the keys are enumerated; all other columns are ignored.
			foreach (string column in data.Keys) {
				if (column.IndexOf("value") == 0) {
					values.Add(data[column]);
				}

				if (column.IndexOf("cost") == 0) {
					costs.Add(data[column]);
				}
			}
		}
	}

	public class CharacterSkill
	{
		public string skillName;
		public string characterName;
		public int minLevel;
		public int maxLevel;
		public int currentLevel;

		public string varSkillLevel;

		public CharacterSkill(string skillName, string characterName, int minLevel, int maxLevel) {
			this.skillName = skillName;
			this.characterName = characterName;
			this.minLevel = minLevel;
			this.maxLevel = maxLevel;

			// The level is kept under a key such as "Knight_Speed_LEVEL" and set to minLevel only
			// the first time.
			varSkillLevel = characterName + "_" + skillName + "_LEVEL";

			if (!PlayerPrefs.HasKey(varSkillLevel)) {
				PlayerPrefs.SetInt(varSkillLevel, minLevel);
			}

			// Clamping keeps loaded levels in range: with min 1 and max 5, a saved 7 loads as 5.
			currentLevel = Mathf.Clamp(PlayerPrefs.GetInt(varSkillLevel), minLevel, maxLevel);
		}

		public void Upgrade() {
			// At maxLevel the level stays the same but is still written back.
			currentLevel = Mathf.Clamp(currentLevel + 1, minLevel, maxLevel);
			PlayerPrefs.SetInt(varSkillLevel, currentLevel);
		}
	}

	public class CharacterBalance 
	{
		public string name;
		public bool onStart;
		public int cost;

		public string varHasCharacter;
		public string varCost = "%CHARACTER_COST%";

		public List<CharacterSkill> skills;

		public CharacterBalance(string characterName, Dictionary<string, int> data) {
			skills = new List<CharacterSkill>();
			name = characterName;
			onStart = data["onStart"] != 0;
			cost = data["cost"];

			varHasCharacter = "HAS " + name;
			if (!PlayerPrefs.HasKey(varHasCharacter)) {
				PlayerPrefs.SetInt(varHasCharacter, (onStart ? 1 : 0));
			}

			foreach (SkillBalance skill in GameBalance.Instance.skills) {
				int minValue = 0;
				// Without _MIN or _MAX columns, a skill ranges from 0 to 10.
				int maxValue = 10;

				if (data.ContainsKey(skill.name + "_MIN")) {
					minValue = data[skill.name + "_MIN"]; 
				}
				if (data.ContainsKey(skill.name + "_MAX")) {
					maxValue = data[skill.name + "_MAX"];
				}

				skills.Add(new CharacterSkill(skill.name, name, minValue, maxValue));
			}
		}


	}

	public class GameBalance
	{
		private static GameBalance instance;

		public List<ItemBalance> items;
		public List<SkillBalance> skills;
		public List<CharacterBalance> characters;

		private GameBalance() {
			IsInited = false;
		}

		public static GameBalance Instance {
			get {
				if (instance == null) {
					instance = new GameBalance();
				}
				return instance;
			}
		}

		public bool IsInited { get; private set; }

		public void InitItemsBalance(ItemBalanceSerialized[] balance) {
			items = new List<ItemBalance>();
			for (int i=0; i <  balance.Length; i++) {
				items.Add(new ItemBalance(balance[i]));
			}
		}

		public void InitSkillsBalance(SheetTable<int> balance) {
			skills = new List<SkillBalance>();
			foreach (string skill in balance.rowNames) {
				skills.Add(new SkillBalance(skill, balance.GetRow(skill)));
			}
		}

		public void InitCharactersBalance(SheetTable<int> balance) {
			characters = new List<CharacterBalance>();
			foreach (string character in balance.rowNames) {
				characters.Add(new CharacterBalance(character, balance.GetRow(character)));
			}

			// Only this call sets IsInited, so items and skills alone leave it false.
			IsInited = true;
		}

		public CharacterSkill GetCharacterSkill(string characterName, string skillName) {
			foreach (CharacterBalance character in characters) {
				if (character.name != characterName) continue;

				foreach (CharacterSkill skill in character.skills) {
					if (skill.skillName == skillName) return skill;
				}
			}

			return null;
		}

		public int GetSkillValue(string skillName, int level) {
			foreach (SkillBalance skill in skills) {
				if (skill.name != skillName) continue;

				// Example with values [5, 8, 12]: level 0 or below gives baseValue, level 2 gives
				// 8 and level 4 gives 0.
				if (level <= 0) {
					return skill.baseValue;
				} else if (level <= skill.values.Count) {
					return skill.values[level - 1];
				}

				// Once the named skill is found, an out-of-range level returns 0 without checking
				// any further skills.
				return 0;
			}

			return 0;
		}

		public int GetSkillCost(string skillName, int level) {
			foreach (SkillBalance skill in skills) {
				if (skill.name == skillName) {
					// costs[level] is the price of upgrading from that level; at or past the last
					// entry the cost is 0.
					return level >= skill.costs.Count ? 0 : skill.costs[level];
				}
			}

			return 0;
		}

	}
}
