/*
 * Fires the hero's special skill from a UI button. The first time, it also shows a tutorial
 * pointer once the cooldown fill reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CashSkillButton : MonoBehaviour {

    public Image _CoolDown;
    public GameObject _Tut;
    bool _disableTut;
    public SpecicalSkill _SecicalSkill { get; set; }
    public HeroSkill _HeroSkill { get; set; }

    void Start()
    {
        if (!Achievement.TutHeroSkill)
        {
            StartCoroutine("Tutorial");
        }
    }

    IEnumerator Tutorial()
    {
        // The flag is set and saved before the wait, so the tutorial is not scheduled again even
        // if the scene ends first.
        Achievement.TutHeroSkill = true;
        SaveGame.Save();

        while (_CoolDown.fillAmount > 0)
        {
            yield return null;
        }

        _disableTut = true;
        _Tut.SetActive(true);
        _Tut.transform.SetParent(GameObject.Find("Canvas").transform);
    }

    public void CashNow()
    {
        if (_HeroSkill._Wait == 0 && Time.time != 0)
        {
            if (_disableTut)
            {
                _Tut.SetActive(false);
            }
            _SecicalSkill.SkillNowByHand();
        }  
    }
}
