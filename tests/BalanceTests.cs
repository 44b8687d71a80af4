/*
 * Checks the event bus's listener handling and what GameBalance holds once the menu has started:
 * the items, skills and characters read from the book, skill values and costs by level, and stored
 * flags and levels after loading. Each balance fact calls StartMenu before reading
 * GameBalance.Instance, so prefs set before that call are what the start reads.
 */
using System.Collections.Generic;
using kGh2027gT7128EbR42na.nX13HNhP7350psS7319SU;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class BalanceTests : SceneTest
{
	[Fact]
	public void EventBusCallsEachListenerOfANameUntilItIsRemoved() {
		int first = 0, second = 0;
		UnityAction listener = () => first++;
		EventBus.AddEventListener("a", listener);
		EventBus.AddEventListener("a", () => second++);
		EventBus.TriggerEvent("a");
		EventBus.RemoveEventListener("a", listener);
		EventBus.RemoveEventListener("never", listener);
		EventBus.TriggerEvent("a");
		EventBus.TriggerEvent("never");
		Assert.Equal((1, 2), (first, second));
	}

	[Fact]
	public void TheGameStartLoadsItemsSkillsAndCharactersFromTheBook() {
		StartMenu();
		GameBalance balance = GameBalance.Instance;
		Assert.Equal(new[] { "Sword", "Axe", "Bow" }, balance.items.ConvertAll(item => item.name));
		Assert.Equal((true, 3.5f), (balance.items[0].onStart, balance.items[1].distance));
		Assert.Equal(new[] { 12, 14, 16, 18 }, balance.skills[0].values);
		Assert.Equal(new[] { 100, 200, 300, 400 }, balance.skills[0].costs);
		Assert.Equal(new[] { "Knight", "Archer", "Mage" }, balance.characters.ConvertAll(character => character.name));
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("HAS Knight"), PlayerPrefs.GetInt("HAS Archer")));

		CharacterSkill power = balance.GetCharacterSkill("Archer", "Power");
		Assert.Equal(("Archer", "Power", 0, 4), (power.characterName, power.skillName, power.minLevel, power.maxLevel));
		Assert.Null(balance.GetCharacterSkill("Nobody", "Power"));
		Assert.Null(balance.GetCharacterSkill("Archer", "Jump"));
	}

	[Fact]
	public void SkillValuesAndCostsFollowTheLevel() {
		StartMenu();
		GameBalance balance = GameBalance.Instance;
		// Speed's values by level 0, 1 and 4 are 10, 12 and 18; level 5, past the table, and the
		// unknown skill Jump both give 0.
		Assert.Equal(new[] { 10, 12, 18, 0, 0 }, new[] {
			balance.GetSkillValue("Speed", 0), balance.GetSkillValue("Speed", 1), balance.GetSkillValue("Speed", 4),
			balance.GetSkillValue("Speed", 5), balance.GetSkillValue("Jump", 1) });
		// Speed's costs at levels 0 and 3 are 100 and 400; level 4 has no further cost, so it
		// gives 0, as does Jump.
		Assert.Equal(new[] { 100, 400, 0, 0 }, new[] {
			balance.GetSkillCost("Speed", 0), balance.GetSkillCost("Speed", 3), balance.GetSkillCost("Speed", 4),
			balance.GetSkillCost("Jump", 0) });
	}

	[Fact]
	public void LoadingKeepsStoredFlagsAndLevelsClampedToTheTable() {
		// These prefs are written before StartMenu so the start reads them as saved state.
		PlayerPrefs.SetInt("HAS Axe", 1);
		PlayerPrefs.SetInt("HAS Sword", 0);
		PlayerPrefs.SetInt("Knight_Speed_LEVEL", 12);
		PlayerPrefs.SetInt("Knight_Power_LEVEL", 0);
		PlayerPrefs.SetInt("Knight_Armor_LEVEL", 2);
		StartMenu();
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("HAS Axe"), PlayerPrefs.GetInt("HAS Sword")));
		List<CharacterSkill> skills = GameBalance.Instance.characters[0].skills;
		// Speed's stored 12 comes back as 4 and Power's stored 0 as 1, while Armor's 2, already in
		// range, stays 2.
		Assert.Equal(new[] { 4, 1, 2 }, skills.ConvertAll(skill => skill.currentLevel));
	}
}
