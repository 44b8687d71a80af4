using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Float variables by name, e.g. "%MONEY%", kept in memory. SaveVariable also writes the pref of that
/// name and LoadVariable reads it back. Instance is the scene's storage, set in its Awake.
/// </summary>
public class VariableStorage : MonoBehaviour
{
	public static VariableStorage Instance { get; private set; }

	private Dictionary<string, float> variables = new Dictionary<string, float>();

	void Awake() {
		Instance = this;
	}

	void OnDestroy() {
		if (Instance == this) {
			Instance = null;
		}
	}

	public void SetVariable(string name, float value) {
		variables[name] = value;
	}

	public void SaveVariable(string name, float value) {
		SetVariable(name, value);
		PlayerPrefs.SetFloat(name, value);
	}

	public void LoadVariable(string name) {
		if (PlayerPrefs.HasKey(name)) {
			variables[name] = PlayerPrefs.GetFloat(name);
		}
	}

	public bool HasVariable(string name) {
		return variables.ContainsKey(name);
	}

	/// <summary>
	/// 0 for a name never set.
	/// </summary>
	public float GetVariable(string name) {
		float value;
		variables.TryGetValue(name, out value);
		return value;
	}

	public int GetInt(string name) {
		return (int)GetVariable(name);
	}
}
