/*
 * Pushes the chosen ambient colour and skybox material into the global render settings. In edit
 * mode this repeats every frame, so inspector changes show at once; during play it repeats only
 * when the skybox no longer matches skyMat.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AmbientLight : MonoBehaviour {

	public Material skyMat;
	public Color ambient = Color.white;
	
	private void Start () {
		mcUpdate();
	}
	
	private void Update () {
		if (!Application.isPlaying || RenderSettings.skybox != skyMat) mcUpdate();
	}
	
	private void mcUpdate() {
		RenderSettings.ambientLight = ambient;
		if (skyMat != null) RenderSettings.skybox = skyMat;
	}
	
}
