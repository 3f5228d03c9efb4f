/*
 * Central audio control. It starts or stops music according to PlayerData.enableMusic and gates
 * every effect on enableSound. Sword sounds also depend on pause state and camera distance, and
 * screams on a cooldown. Start caches the PlayerCustom data, removes the loading screen and, only
 * in scene "1", finds the pause button.
 */
using UnityEngine;
using System.Collections;

public class SoundControl : MonoBehaviour {


	public bool _haveFlashScreen;

	public AudioClip[] sw;
	public AudioClip[] scream;
	public AudioClip unknow;

	public AudioSource music;
	public AudioSource _OneShot;
	public AudioSource _AttackEffect;

	public bool StartUp{get;set;}


	public bool allowScream = true;
	bool _allowEffect=true;
	
	//HUD apear, cant pause, cant play sound skill
	PauseGameBT pause ;


	PlayerData data;

	void Awake(){
		// Music is stopped before Start decides whether to play it.
		music.Stop();
	}

	void Start(){
		data=GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
		

		
		Destroy(GameObject.Find("LoadingScreen"));
		
		if(Application.loadedLevelName=="1"){
			pause=GameObject.Find("PauseButton").GetComponent<PauseGameBT>();
		}
		
		
		// On mobile, while StartUp is true, music is left untouched for this start. StartUp is
		// cleared afterwards.
		if(!Application.isMobilePlatform || !StartUp){
			music.mute=false;
			SoundChange();
		}
		
		StartUp=false;
	}
	
	public void SoundChange(){

		

		if(data.enableMusic){
			music.Play();
		}else{
			music.Stop();
		}
	}

	public void SwordRandom(float disToCam){

		// Only sounds within distance 8 of the camera are played.
		if(!pause.IsPause && disToCam <= 8 && data.enableSound){

		AudioClip swRandom = sw[Random.Range(0,sw.Length)];

		AttackEffect(swRandom);


		}
		
	}
	public void ScreamRandom(){

		if(!allowScream || pause.IsPause){
		return ;
		}

		AudioClip screamRandom = scream[Random.Range(0,scream.Length)];
		
		if(data.enableSound){
		AttackEffect(screamRandom);
		}
		
		
		// The cooldown works out to four times the clip length, since AllowScream doubles the
		// value again. A 0.5 s clip blocks screams for 2 s. It starts even when sound is off.
		StartCoroutine( AllowScream(screamRandom.length*2) );
		
	}
	IEnumerator AllowScream(float t){
		allowScream= false;
		yield return new WaitForSeconds(t*2);
		allowScream= true;

	}

	public void PlayOneSound(AudioClip sound){

		if(data.enableSound){
		_OneShot.PlayOneShot(sound);
		}
	}
	
	//for mobile we use audio source

	public void AttackEffect(AudioClip sound){


		// One effect at a time: _allowEffect blocks new effects until EnableEffect runs.
		if(data.enableSound && _allowEffect){


			//có thể chơi lại
			if(Application.isMobilePlatform){
				// On mobile the clip replaces whatever the single source was playing, with a
				// lockout of length/3. Elsewhere PlayOneShot overlaps, with a lockout of
				// length/10. A 0.9 s clip locks for 0.3 s versus 0.09 s.
				_AttackEffect.clip= sound;
				_AttackEffect.Play();
				_allowEffect= false;
				Invoke("EnableEffect",sound.length/3);
			}else{
				_AttackEffect.PlayOneShot(sound);
				_allowEffect= false;
				Invoke("EnableEffect",sound.length/10);
			}	

		}
		
	}

	void EnableEffect(){
		_allowEffect =true;
	}

	//hub
	public void PlayButton(){
		
		if(data.enableSound){
			GetComponent<AudioSource>().PlayOneShot(unknow);
		}
		
	}

	void OnPauseGame(){

		// Disabling the source silences attack effects while paused.
		_AttackEffect.enabled = false;
	}
	void OnResumeGame(){
		_AttackEffect.enabled = true;
	}
}
