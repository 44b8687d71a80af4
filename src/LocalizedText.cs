using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows TextKey on the Text beside it, each %NAME% replaced by the storage variable of that name, so
/// "DISTANCE+%Axe_DISTANCE%" shows "DISTANCE+3.5". There is no translation table: the key's words show
/// as they are. Shown again on each enable, so it reads values written while it was hidden.
/// </summary>
public class LocalizedText : MonoBehaviour
{
	private string textKey;

	public string TextKey {
		get { return textKey; }
		set {
			textKey = value;
			Show();
		}
	}

	void OnEnable() {
		Show();
	}

	private void Show() {
		if (textKey == null) {
			return;
		}
		GetComponent<Text>().text = Regex.Replace(textKey, "%[^%]+%",
			variable => VariableStorage.Instance.GetVariable(variable.Value).ToString(CultureInfo.InvariantCulture));
	}
}
