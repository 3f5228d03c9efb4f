using UnityEngine;

/// <summary>
/// Turns a sprite into a texture for IMGUI drawing.
/// </summary>
public class SpriteConver {

	/// <summary>
	/// A sprite that covers its whole texture gives that texture; one cut from a larger texture is
	/// copied into a new texture of its own size.
	/// </summary>
	public static Texture2D SpriteToTex2d(Sprite sprite){
		Rect rect = sprite.textureRect;
		if(rect.width == sprite.texture.width && rect.height == sprite.texture.height)
			return sprite.texture;
		Texture2D tex = new Texture2D((int)rect.width, (int)rect.height);
		tex.SetPixels(sprite.texture.GetPixels((int)rect.x, (int)rect.y, (int)rect.width, (int)rect.height));
		tex.Apply();
		return tex;
	}
}
