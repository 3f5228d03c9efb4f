/*
 * Runs the base menu load only when the campaign tag is active and the tutorial flag is set;
 * otherwise it switches _TagControl to tag 0.
 */
using UnityEngine;

public class LoadMenuChooseLevel : LoadMenu
{

    public GameObject _CampainTag;
    public enablelv _TagControl;

    public void LoadMenu()
    {
        if (_CampainTag.activeSelf && Achievement.Tutorial)
        {
            base.Load();
        }
        else
        {
            _TagControl.ChangeTag(0);
        }
    }

}
