/*
 * Drives a hero's special-skill animation in three phases through the animator's skill value:
 * StartSK sets 1, EndSK sets 2 and spawns the skill zone, and EndSkill sets 3 after the
 * after-skill clip. While the skill phase runs, the animator uses unscaled time so Time.timeScale
 * does not slow it, unless the game is paused or outGame is set. Movement is held by
 * ChangeSkillTopMove(1) and released by the matching -1.
 */
using UnityEngine;
using System.Collections;

public class SpriteHuB : MonoBehaviour
{

    public bool haveSkill { get; set; }

    public AudioClip _SkillSound;

    public bool _DestroyZoneOnDes;
    public bool _Pool;

    public AnimationClip skillAffter;
    public GameObject _SkillZone;

    private GameObject _curZone;
    private Animator animator;

    private bool pauseGame;
    public bool outGame { get; set; }

    private SpriteMelee nomalAni;
    private AIMove move;
    private SpriteRenderer _spriteRenderer;
    private SoundControl _soundControl;
    private bool _quit;

    void Start()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();
        _soundControl = Camera.main.GetComponent<SoundControl>();
        animator = GetComponent<Animator>();
        nomalAni = GetComponent<SpriteMelee>();
        move = GetComponentInParent<AIMove>();
    }

    void Update()
    {
        if (pauseGame == true || outGame == true)
        {
            animator.updateMode = AnimatorUpdateMode.Normal;
            return;
        }
        if (haveSkill == true)
        {
           
            // Update re-applies the mode each frame, so pausing mid-skill drops to Normal and
            // resuming restores UnscaledTime.
            animator.updateMode = AnimatorUpdateMode.UnscaledTime;
        }
        else
        {
            animator.updateMode = AnimatorUpdateMode.Normal;
        } 
    }

    public void StartSK()
    {
        move.ChangeSkillTopMove(1);
        haveSkill = true;

        if (pauseGame == false && outGame == false)
        {
            animator.updateMode = AnimatorUpdateMode.UnscaledTime;
        }

        animator.SetInteger("skill",1);
        
        if (_SkillSound != null)
        {
            _soundControl.PlayOneSound(_SkillSound);
        }

        // The sprite draws on the hero sorting layer for the skill and returns to Default when
        // EndSkill finishes.
        _spriteRenderer.sortingLayerName = "hero";
    }

    public void EndSK()
    {
        nomalAni.affterSkill = true;

        animator.SetInteger("skill", 2);


        if (_SkillZone != null)
        {
            GameObject obj = null;

            if (_Pool == false)
            {
                obj = Instantiate(_SkillZone, transform.position, Quaternion.identity) as GameObject;
            }
            else
            {
                obj = ObjectPoolManager.CreatePooled(_SkillZone, transform.position, Quaternion.identity);
            }

            // The zone's tag follows the parent's tag: a Player hero's zone becomes PlayerBullet
            // and any other becomes EnemyBullet.
            if (transform.parent.tag == "Player")
            {
                obj.tag = "PlayerBullet";
            }
            else
            {
                obj.tag = "EnemyBullet";
            }
            
                obj.SendMessage("SetHeroSetting", transform.parent);

                // Only zones flagged for it are remembered, so OnDestroy can send them HeroDie.
                if (_DestroyZoneOnDes)
                {
                    _curZone = obj;
                }
         
        }
        else
        {
            Debug.LogWarning("missing zone");
        }

        StartCoroutine(EndSkill());

        // haveSkill drops here while EndSkill is still waiting, so the after-skill phase runs in
        // Normal update mode.
        haveSkill = false;
    }

    IEnumerator EndSkill()
    {
        // WaitForSeconds counts scaled time, unlike the animator during the skill phase.
        yield return new WaitForSeconds(skillAffter.length);

        _spriteRenderer.sortingLayerName = "Default";

        animator.SetInteger("skill", 3);
        move.ChangeSkillTopMove(-1);
        nomalAni.affterSkill = false;
    }

    void OnPauseGame()
    {
        pauseGame = true;
    }

    void OnResumeGame()
    {
        pauseGame = false;
    }

    void OnApplicationQuit()
    {
        _quit = true;
    }

    void OnDestroy()
    {

        // The remembered zone gets HeroDie only if it is still active and this object is not being
        // destroyed by quitting or a scene change.
        if (_DestroyZoneOnDes && _curZone != null && _curZone.activeInHierarchy == true)
        {
            if (_quit == false && ApLoadLevel.ChangeScene == false)
            {
                _curZone.SendMessage("HeroDie");
            }
        }
        
    }
    public void PlayEffect(AudioClip sound)
    {
        _soundControl.PlayOneSound(sound);
    }
    
}
