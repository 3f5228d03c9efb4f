/*
 * Base class that times a skill in real time, so it does not depend on Time.timeScale. Skill
 * increments _Wait, records the start time, and calls StartSkill. After that, each Update calls
 * SkillLing while the real time elapsed is under _skillTime, then calls EndSkill once and stops.
 * While paused or while _outGame is set, each frame's real time is added to _skillTime, so the
 * pause does not use up the skill.
 */
using UnityEngine;

public class CashSkill : MonoBehaviour {

    public PauseGameBT _Pause;
    public bool _outGame { get; set; }

    protected float _oldTime;
    protected Transform _trans;

    public int _Wait { get; set; }

    private float _timeStartSkill;
    private float _skillTime;
    private bool _pauseMenu;
    private bool _skilling;

    protected virtual void Start()
    {
        _oldTime = Time.realtimeSinceStartup;
    }

    public void Skill(float skillTime, Transform trans, float wait)
    {
        _Wait++;
        _timeStartSkill = Time.realtimeSinceStartup;
        _skillTime = skillTime;
        _trans = trans;
        _skilling = true;
        StartSkill();
    }

    protected virtual void Update()
    {
        if (_skilling)
        {
            if (_pauseMenu || _outGame)
            {
                // For example, a 2 s skill paused for 3 s grows to 5 s, so the time left is the
                // same after resuming.
                _skillTime += Time.realtimeSinceStartup - _oldTime;
            }

            if (_skillTime > Time.realtimeSinceStartup - _timeStartSkill)
            {
                if (!_pauseMenu && !_outGame)
                {
                    SkillLing();
                }
            }
            else
            {
                EndSkill();
                _skilling = false;
            }
        }

        // _oldTime is updated every frame, so the difference above is always one frame's real
        // time.
        _oldTime = Time.realtimeSinceStartup;
    }

    protected virtual void StartSkill()
    {

    }

    protected virtual void SkillLing()
    {

    }

    protected virtual void EndSkill()
    {

    }

    /// <summary>
    /// Subclasses can override these hooks but should keep the flag, because Update reads it.
    /// </summary>
    protected virtual void OnPauseGame()
    {
        _pauseMenu = true;
    }

    protected virtual void OnResumeGame()
    {
        _pauseMenu = false;
    }
}
