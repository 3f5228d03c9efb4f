/*
 * Shows the shop tutorial object once per enable while Achievement.Tutorial is false, and hides
 * both tutorial objects while it is true.
 */
using UnityEngine;

public class TutorialShopSkill : MonoBehaviour {

    public PlayerData _Data;
    public GameObject _Tut;
    public GameObject _Tut1;
    bool _enable;

    void Update() {

        if (!_enable && !Achievement.Tutorial)
        {
            _enable = true;
            _Tut.SetActive(true);
        }
        else
          if (!_enable)
        {
            _Tut.SetActive(false);
            _Tut1.SetActive(false);
        }
    }

    void OnDisable()
    {
        _enable = false;
    }
}
