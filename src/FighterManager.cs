using UnityEngine;

/// <summary>
/// One fighter of the game; boughtSpell tells whether its spell was bought.
/// </summary>
public class FighterManager : MonoBehaviour
{
	public bool boughtSpell;
}
