/*
 * Music on/off button built on EnableBT. OnEnable picks the texture from PlayerData.enableMusic
 * and reruns the base Start, and ChoseBT flips that flag, swaps the image and calls
 * tic.SoundChange.
 */
using UnityEngine;

public class MusicButton : EnableBT
{
	public	Texture2D _EnableTex;
	public	Texture2D _DisableTex;

	public	AudioSource _MusicControl;

	protected override void Start ()
	{
		base.Start ();
// set default

	}

	void OnEnable ()
	{
		if (!d) {
			d = GameObject.Find ("PlayerCustom").GetComponent<PlayerData> ();
		}
	
			if (d.enableMusic) {
				originImage = _EnableTex;
			} else {
				originImage = _DisableTex;
			}
			base.Start ();
		
	}

	protected override void ChoseBT ()
	{
		base.ChoseBT ();
		if (d.enableMusic) {
			d.enableMusic = false;
			currentImage = _DisableTex;
			tic.SoundChange ();
		} else {
			d.enableMusic = true;
			currentImage = _EnableTex;
			tic.SoundChange ();
		}

	}
}
