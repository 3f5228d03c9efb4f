/*
 * Builds _Smooth cooldown frames for the unit and spell icons by copying ever shorter bottom
 * strips of two source textures, then sets startGame on CoolDownControl. The frame lists are never
 * cleared, so each call appends another full set.
 */
using UnityEngine;
using System.Collections.Generic;

public class CropHUB : MonoBehaviour
{
    public Texture2D _unitCoolTex;
    public Texture2D _spellCoolTex;
    public List<Texture2D> _frameImmageU = new List<Texture2D>();
    public List<Texture2D> _frameImmageS = new List<Texture2D>();
    	
	private CoolDownControl _coolDownControl;
	private Vector2 _miniScale;
	
	public void CreateCropImage()
	{
        float _RatioX = 90f / Screen.width * 375;
        float _RatioY = 90f / Screen.height * 332;
        _coolDownControl = GetComponent<CoolDownControl>(); 
		int w = _unitCoolTex.width;
		int h = _unitCoolTex.height;
		_miniScale = new Vector2 (_RatioX / _coolDownControl._Smooth, _RatioY / _coolDownControl._Smooth);
		for (int i = 0; i <= _coolDownControl._Smooth - 1; i++) 
		{
			Vector2 scaleMath = new Vector2(_miniScale.x * (_coolDownControl._Smooth - i), _miniScale.y * (_coolDownControl._Smooth - i));
			int setW = Mathf.FloorToInt(w);
			// _RatioY cancels out, so the height is h*(_Smooth-i)/_Smooth floored: with h 100 and
			// _Smooth 10, the frames run 100, 90, ... 10 pixels.
			int setH = Mathf.FloorToInt((scaleMath.y * h) / _RatioY);
			Color[] unitPixels = _unitCoolTex.GetPixels(0, 0, setW, setH);
			// Spell pixels are read using the unit texture's size, so the spell texture must be at
			// least that large.
			Color[] spellPixels = _spellCoolTex.GetPixels(0, 0, setW, setH);
			Texture2D unitTex = new Texture2D(setW, setH);
			Texture2D spellTex = new Texture2D(setW, setH);
            if(unitTex.height != 0)
            {
                unitTex.SetPixels(unitPixels); 
                spellTex.SetPixels(spellPixels);
                unitTex.Apply();
                spellTex.Apply();
            }
			_frameImmageU.Add (unitTex);	
			_frameImmageS.Add (spellTex);	
		}
		GetComponent<CoolDownControl>().startGame = true;
	}
}
