// Stand-in for UFE, the fighting engine package, which can't be had here: a character's info, the info
// that holds the characters, and player 1 of the running battle, set by whatever starts the battle.
public class CharacterInfo {}

public class FightInfo {
	public CharacterInfo[] characters;
}

public class BattlePlayer {
	public float currentGaugePoints;
	public float maxGaugePoints;
}

public static class UFE {
	public static BattlePlayer player1;

	public static BattlePlayer GetPlayer1() { return player1; }
}
