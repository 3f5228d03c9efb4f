using UnityEngine;

/// <summary>
/// Smooth random values taken from a 3D fractal noise field.
/// </summary>
public class SmoothRandom
{
	private static FractalNoise s_Noise;

	// Random vector3. Pass in speed value
	public static Vector3 GetVector3 (float speed) {
		float offset = Time.time * 0.01f * speed;
		return new Vector3 (Get().HybridMultifractal(offset, 15.73f, 0.58f), Get().HybridMultifractal(offset, 63.94f, 0.58f), Get().HybridMultifractal(offset, 0.2f, 0.58f));
	}
	
	// Random float. Pass in speed value
	public static float Get (float speed) {
		float offset = Time.time * 0.01f * speed;
		return	Get().HybridMultifractal (offset*0.01f, 15.7f, 0.65f);	
	}
	
	private static FractalNoise Get () {
		if (s_Noise == null) 
			s_Noise = new FractalNoise (1.27f, 2.04f, 8.36f);
		return s_Noise;
	}
}
