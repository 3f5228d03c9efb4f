/*
 * After each enable, drains a radial Image from full to empty over _CoolDownTime seconds. When
 * empty, it tells SpellCard the cooldown ended if this is a skill card, then disables itself until
 * enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoolDownLayer : MonoBehaviour {

    public Image _Image;
    public SpellCard _SpellCard;
    public bool _isSkillCard { get; set; }

    private float _countTime;
    private float _startTime;
    public float _CoolDownTime = 1;

    void OnEnable()
    {
        _Image.fillAmount = 1;
        _startTime = Time.time;
        _Image.enabled = true;
    }

    public void CoolDownRedu(float reduTime)
    {
        // Moves the start time back, limited to between minus the elapsed time and the remaining
        // time. Example: with _CoolDownTime 10 and 4 s elapsed, reduTime 8 is clamped to 6, which
        // ends the cooldown.
        reduTime = Mathf.Clamp(reduTime, -(Time.time - _startTime), _startTime + _CoolDownTime - Time.time);
        _startTime -= reduTime;
    }

    void OnDisable()
    {
        _Image.enabled = false;
    }

	// Update is called once per frame
    void Update()
    {
        if (_Image.fillAmount > 0)
        {
            _Image.fillAmount = 1 - (Time.time - _startTime) / _CoolDownTime;

        }
        else
        {
            if (_isSkillCard)
            {
                _SpellCard.EndCoodDown();
            }

            this.enabled = false;
        }
    }
}
