/*
 * Sets this location's material as the scene skybox whenever the object is enabled.
 */
using UnityEngine;

public class LightingResolver : MonoBehaviour {

	public Material locationSkybox;

	void OnEnable () {
		RenderSettings.skybox = locationSkybox;
	}
}
