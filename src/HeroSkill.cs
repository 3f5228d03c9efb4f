/*
 * Player hero cash skill that freezes game time and pans the camera and background layers toward
 * the hero. StartSkill sets timeScale to 0, turns off the background controllers in single player,
 * darkens the ground and opens a 0.3 s real-time window. During that window SkillLing pans fast;
 * after it, SkillLing turns the controllers back on and makes one slow step. Elapsed time comes
 * from realtimeSinceStartup because scaled time is stopped. EndSkill restores the time scale and
 * the ground.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroSkill : CashSkill
{
    //Player Skill
    public Color skillColor;
    public Transform[] bg = new Transform[4];
    public Ground _BG;
    public GameObject _CashSkillButton;

    [HideInInspector]
    public List<CamControl> _CamControl = new List<CamControl>();

    private Camera cam;
    private Transform camTran;
    private float timePassed;
    private float oldX; // old camera position
    private float camSpeed;
    private bool check;
    private bool moveCamera;
    private SpriteHuB _spriteHuB;
    private float _tranX;
    private CamControl _mainCamControl;
    private bool _Multiplayer;
    private bool _Active;
    private bool _SkillingMulti;

    /// <summary>
    /// The base speed cancels out of the lerp factor in MoveBG, since camSpeed is computed from it.
    /// </summary>
    float speed = 0.000001f;
    
    protected override void Start()
    {
        name = "TestHero";
        cam = Camera.main;
        camTran = cam.transform;
        _mainCamControl = cam.GetComponent<CamControl>();
		base.Start();
    }

    protected override void StartSkill()
    {
        Time.timeScale = 0;
        _tranX = camTran.position.x;
        StartCoroutine("StopMoveCamera");
        if(_Multiplayer && _Active)
        {
        }
        else if(!_Multiplayer)
        {
            foreach (CamControl c in _CamControl)
            {
                c.enabled = false;
            }
            
            _BG.BGStartDark();
        }

        check = true;
        timePassed = 0;
        // The hero's first child must carry a SpriteHuB.
        _spriteHuB = _trans.GetChild(0).GetComponent<SpriteHuB>();
        _spriteHuB.StartSK();
        
        oldX = camTran.position.x;
        // With camSpeed = speed × distance / 200, the lerp factor timePassed × camSpeed / speed
        // becomes timePassed × distance / 200; at distance 100 that is timePassed × 0.5, and
        // passing speed / 40 makes it 40 times larger.
        camSpeed = speed * Vector3.Distance(camTran.position, _trans.position) / 200;

        //destroy HUB
        if (GameObject.Find("HUBUprade"))
            Destroy(GameObject.Find("HUBUprade"));
    }
	
    IEnumerator StopMoveCamera()
    {
        moveCamera = true;
        // The wait uses real seconds because timeScale is 0 at this point.
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.3f));
        moveCamera = false;
    }

    protected override void Update()
    {

        // The base update runs in single player or when this side is active; otherwise it only
        // steps the skill by hand and keeps _oldTime current.
        if(!_Multiplayer || _Active)
        {
            base.Update();
        }
        else
        {
            if(_SkillingMulti)
            {
                SkillLing();
            }
            _oldTime = Time.realtimeSinceStartup;
        }
    }

    protected override void SkillLing()
    {
        if(check)
        {
            //normal time
            if (moveCamera == true)
            {
                MoveBG(speed);
            }
            //slow time
            else
            {
                // This branch runs once, because check is cleared right after it.
                foreach (CamControl c in _CamControl)
                {
                    c.enabled = true;
                }
                _tranX = camTran.position.x;
                MoveBG(speed / 40);
                check = false;
            }
        }
    }

    void MoveBG(float speed)
    {
        timePassed += Time.realtimeSinceStartup - _oldTime;
        // Mathf.Lerp clamps its factor to 1, so once timePassed × camSpeed / speed reaches 1,
        // _tranX equals the hero's x position.
        _tranX = Mathf.Lerp(_tranX, _trans.position.x, timePassed * camSpeed / speed);
        for (int i = 0; i <= bg.Length - 1; i++)
        {
            if (bg[i].GetComponent<CamControl>())
            {
                // Each layer moves by the camera shift scaled by its camSpeed relative to the
                // camera's, which gives the parallax; layers without a CamControl are skipped.
                float shift = (_tranX - oldX) * bg[i].GetComponent<CamControl>().camSpeed / cam.GetComponent<CamControl>().camSpeed;
                bg[i].GetComponent<CamControl>().BGTranslate (shift);
            }
        }
        
        // _mainCamControl is the camera's own CamControl, so the ratio is 1 and the camera moves
        // by the full shift.
        camTran.GetComponent<CamControl>().BGTranslate((_tranX - oldX) * _mainCamControl.camSpeed / cam.GetComponent<CamControl>().camSpeed);
        oldX = _tranX;
    }

    protected override void EndSkill()
    {
        Time.timeScale = 1;
        _Wait--;
        _BG.BGEndDark();
        check = false;
        _spriteHuB.EndSK();
    }
}
