using UnityEngine;
using System.Collections.Generic;

public class CropHUB : MonoBehaviour
{
    public Texture2D _unitCoolTex;
    public Texture2D _spellCoolTex;
    public List<Texture2D> _frameImmageU = new List<Texture2D>();
    public List<Texture2D> _frameImmageS = new List<Texture2D>();
    	
	private CoolDownControl smooth;
	private Vector2 _miniScale;
	
	public void CreateCropImage()
	{
        float _RatioX = 90f / Screen.width * 375;
        float _RatioY = 90f / Screen.height * 332;
        smooth = GetComponent<CoolDownControl>(); 
		int w = _unitCoolTex.width;
		int h = _unitCoolTex.height;
		_miniScale = new Vector2 (_RatioX / smooth._Smooth, _RatioY / smooth._Smooth);
		for (int i = 0; i <= smooth._Smooth - 1; i++) 
		{
			Vector2 scaleMath = new Vector2(_miniScale.x * (smooth._Smooth - i), _miniScale.y * (smooth._Smooth - i));
			int setW = Mathf.FloorToInt(w);
			int setH = Mathf.FloorToInt((scaleMath.y * h) / _RatioY);
			Color[] a = _unitCoolTex.GetPixels(0, 0, setW, setH);
			Color[] aa = _spellCoolTex.GetPixels(0, 0, setW, setH);
			Texture2D tex = new Texture2D(setW, setH);
			Texture2D tex2 = new Texture2D(setW, setH);
            if(tex.height != 0)
            {
                tex.SetPixels(a); 
                tex2.SetPixels(aa);
                tex.Apply();
                tex2.Apply();
            }
			_frameImmageU.Add (tex);	
			_frameImmageS.Add (tex2);	
		}
		GetComponent<CoolDownControl>().startGame = true;
	}
}
