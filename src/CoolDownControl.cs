/*
 * Picks cooldown frame textures from the CropHUB on the same GameObject. Start caches that
 * CropHUB, so these lookups need Start to have run.
 */
using UnityEngine;

public class CoolDownControl : MonoBehaviour
{
    public int _Smooth = 25;
        
    private CropHUB _cropHUB;

    public Texture2D curTexture { get; set; }
    public bool startGame { get; set; }

    void Start()
    {     
        _cropHUB = GetComponent<CropHUB>();        
    }

    public Texture2D setFrameU(int i)
    {
        // An index past the last frame is clamped to it: with _Smooth 25, i = 30 returns frame 24.
        if (i <= _Smooth - 1)
        {
            return _cropHUB._frameImmageU[i];
        }
        else
        {
            return _cropHUB._frameImmageU[_Smooth - 1];
        }
    }

    public Texture2D setFrameS(int i)
    {
        if (i <= _Smooth - 1)
        {
            return _cropHUB._frameImmageS[i];
        }
        else
        {
            return _cropHUB._frameImmageS[_Smooth - 1];
        }
    }      
}
