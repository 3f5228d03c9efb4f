/*
 * Keeps one music player alive across scenes and starts or stops its looping soundtrack according
 * to isHaveSound. Awake keeps a single instance, and LateUpdate applies the play or stop state
 * every frame.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public AudioClip soundTrack;
    private static bool isPlaying;
    public bool isHaveSound = true;

    private static SoundManager _instance = null;

    public static SoundManager Instance
    {
        get {  return _instance;  }
    }

    void Awake()
    {
        // if another instance already exists, drop this one
        if (_instance != null && _instance != this)
        {
            // The whole duplicate GameObject is destroyed, so music from the first instance keeps
            // playing without interruption.
            Destroy(this.gameObject);

            return;
        }

        _instance = this;
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        this.GetComponent<AudioSource>().loop = true;
        this.GetComponent<AudioSource>().clip = soundTrack;
    }

    void LateUpdate()
    {
        if (isHaveSound)
        {
            // The static isPlaying flag stops Play from being called every frame, which would
            // restart the clip.
            if (!isPlaying)
            {
                this.GetComponent<AudioSource>().Play();
                isPlaying = true;
            }
        }
        // Stop is called on every frame while sound is off. Clearing isPlaying lets playback start
        // again once isHaveSound is turned back on.
        if (!isHaveSound)
        {
            isPlaying = false;
            this.GetComponent<AudioSource>().Stop();
        }

        
    }

}
