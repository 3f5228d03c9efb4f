/*
 * Shows frame time and FPS from an unscaled delta smoothed each frame, moving 10% toward the
 * newest sample.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour
{
	public Text Text;

	float deltaTime = 0.0f;

	private string text;

	void Update()
	{
		deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
		float ms = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		text = string.Format("{0:0.0} ms ({1:0.} fps)", ms, fps);
		Text.text = text;
	}
}
