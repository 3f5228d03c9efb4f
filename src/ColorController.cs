/*
 * Builds a 1x1 texture of one color; Apply uploads the pixel to the GPU.
 */
using UnityEngine;

public class ColorController:MonoBehaviour
{
	public static Texture2D CreateColorTexture (Color _color)
	{
		Texture2D _tex = new Texture2D (1, 1);
		_tex.SetPixel(0, 0,_color); 
		_tex.Apply();
		return _tex;
	}
}
