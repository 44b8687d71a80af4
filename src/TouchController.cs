/*
 * Forwards named axis and button queries to ControlFreak2's input, registers itself with
 * MainManager when enabled, and controls a spell button. LoadSpell shows the button only if the
 * selected fighter bought its spell, while Update enables it each frame once player 1's gauge
 * reaches half.
 */
using UnityEngine;
using UnityEngine.UI;
public class TouchController : MonoBehaviour
{
    public ControlFreak2.TouchButton buttonSpell;
    public Image spr;
    CharacterInfo chInfo;
    public Color interectable;
    public Color notInterectable;
    public bool haveSpell = false;
    
    public float GetAxis(string name)
    {
        return ControlFreak2.CF2Input.GetAxis(name);
    }
    public float GetAxisRaw(string name)
    {
        return ControlFreak2.CF2Input.GetAxisRaw(name);
    }
    public bool GetButton(string name)
    {
        return ControlFreak2.CF2Input.GetButton(name);
    }
    void OnEnable()
    {
        MainManager.Instance.tController = this;
    }
    public void LoadSpell()
    {
        // Story mode looks up both the character info and the bought-spell flag by storyFigher;
        // otherwise both use idModel.
        if (MainManager.Instance.storyMode)
        {
            chInfo = MainManager.Instance.glInfo.characters[MainManager.Instance.storyFigher];
			haveSpell = MainManager.Instance.persons[MainManager.Instance.storyFigher].GetComponent<FighterManager>().boughtSpell;
			buttonSpell.gameObject.SetActive(haveSpell);
        }
        else
        {
            chInfo = MainManager.Instance.glInfo.characters[MainManager.Instance.idModel];
			haveSpell = MainManager.Instance.persons[MainManager.Instance.idModel].GetComponent<FighterManager>().boughtSpell;
			buttonSpell.gameObject.SetActive(haveSpell);
        }
    }
    void Update()
    {
        // With maxGaugePoints 100, a gauge of 50 enables the spell and 49.9 does not.
        bool inter = UFE.GetPlayer1().currentGaugePoints >= 0.5f * UFE.GetPlayer1().maxGaugePoints;

        spr.color = inter ? interectable : notInterectable;
        // The image is visible only while the gauge is below half.
        spr.gameObject.SetActive(!inter);
        buttonSpell.enabled = inter;
    }
}
