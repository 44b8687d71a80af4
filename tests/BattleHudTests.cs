/*
 * Checks the battle scripts on objects built by hand: each fact adds its scripts, wakes their
 * objects with SetActive(true) so that Awake and OnEnable run, and calls Host.RunFrame where Start
 * or Update has to run. The constructor activates VariableStorage and MainManager first, so their
 * Awake sets each Instance before any fact's scripts wake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleHudTests : SceneTest
{
	private MainManager main;

	public BattleHudTests() {
		Add<VariableStorage>("VariableStorage").gameObject.SetActive(true);
		main = Add<MainManager>("MainManager");
		main.gameObject.SetActive(true);
	}

	private TouchController Touch() {
		TouchController touch = Add<TouchController>("TouchController");
		touch.buttonSpell = Add<ControlFreak2.TouchButton>("SpellButton");
		touch.spr = Add<Image>("SpellImage");
		// The image and the controller are activated here, while the spell button's object is not;
		// its shown state is what LoadSpell is expected to change.
		touch.spr.gameObject.SetActive(true);
		touch.interectable = new Color(0f, 1f, 0f, 1f);
		touch.notInterectable = new Color(1f, 0f, 0f, 1f);
		touch.gameObject.SetActive(true);
		return touch;
	}

	/// <summary>
	/// The fighter is never activated, as a new GameObject starts inactive; the facts set only
	/// boughtSpell on it.
	/// </summary>
	private static GameObject Fighter(bool boughtSpell) {
		GameObject fighter = new GameObject("Fighter");
		fighter.AddComponent<FighterManager>().boughtSpell = boughtSpell;
		return fighter;
	}

	[Fact]
	public void TheBattleCoverShowsOnlyInSurvivalWithAReward() {
		GameObject cover = new GameObject("DarkCover");
		LoadingBattleDisguise disguise = Add<LoadingBattleDisguise>("LoadingBattleDisguise");
		disguise.darkCover = cover;
		// Turning the disguise off and on makes its OnEnable run again with the new mode and
		// reward. Only survival with a non-empty reward shows the cover; an empty list, null, or a
		// non-survival mode hides it.
		bool Shown(bool survival, List<int> reward) {
			main.survivalMode = survival;
			main.survivalReward = reward;
			disguise.gameObject.SetActive(false);
			disguise.gameObject.SetActive(true);
			return cover.activeSelf;
		}
		Assert.Equal(new[] { true, false, false, false },
			new[] { Shown(true, new List<int> { 1 }), Shown(true, new List<int>()), Shown(true, null), Shown(false, new List<int> { 1 }) });
	}

	[Fact]
	public void TheResolverEnabledLastSetsTheSkybox() {
		LightingResolver day = Add<LightingResolver>("Day");
		day.locationSkybox = new Material { name = "day" };
		LightingResolver night = Add<LightingResolver>("Night");
		night.locationSkybox = new Material { name = "night" };
		// Whichever resolver is enabled last sets the skybox, so night beats day until day is
		// enabled again.
		day.gameObject.SetActive(true);
		night.gameObject.SetActive(true);
		Assert.Same(night.locationSkybox, RenderSettings.skybox);
		day.gameObject.SetActive(false);
		day.gameObject.SetActive(true);
		Assert.Same(day.locationSkybox, RenderSettings.skybox);
	}

	[Fact]
	public void TheTouchControllerRegistersAndLoadsTheSpellOfTheModesFighter() {
		TouchController touch = Touch();
		Assert.Same(touch, main.tController);
		// In story mode the fighter at storyFigher (1, bought) gives a spell; outside it idModel
		// (0, not bought) does not, so the button hides.
		main.glInfo = new FightInfo { characters = new[] { new CharacterInfo(), new CharacterInfo() } };
		main.persons = new[] { Fighter(false), Fighter(true) };
		main.storyFigher = 1;
		main.idModel = 0;
		main.storyMode = true;
		touch.LoadSpell();
		Assert.True(touch.haveSpell && touch.buttonSpell.gameObject.activeSelf);
		main.storyMode = false;
		touch.LoadSpell();
		Assert.False(touch.haveSpell || touch.buttonSpell.gameObject.activeSelf);
	}

	[Fact]
	public void TheSpellButtonIsUsableFromHalfTheGauge() {
		TouchController touch = Touch();
		// 50 of 100 is exactly half the gauge, so the button is usable; at 49 it is disabled, the
		// color switches and the image shows. A frame runs after each change so that Update reads
		// the gauge.
		UFE.player1 = new BattlePlayer { currentGaugePoints = 50f, maxGaugePoints = 100f };
		Host.RunFrame(0.02f);
		Assert.Equal((true, touch.interectable, false), (touch.buttonSpell.enabled, touch.spr.color, touch.spr.gameObject.activeSelf));
		UFE.player1.currentGaugePoints = 49f;
		Host.RunFrame(0.02f);
		Assert.Equal((false, touch.notInterectable, true), (touch.buttonSpell.enabled, touch.spr.color, touch.spr.gameObject.activeSelf));
	}

	[Fact]
	public void TheTouchControllerGivesTheTouchInput() {
		TouchController touch = Touch();
		Input.axes["Horizontal"] = 0.5f;
		Input.buttons.Add("Fire");
		Assert.Equal((0.5f, 0.5f, true, false),
			(touch.GetAxis("Horizontal"), touch.GetAxisRaw("Horizontal"), touch.GetButton("Fire"), touch.GetButton("Jump")));
	}
}
