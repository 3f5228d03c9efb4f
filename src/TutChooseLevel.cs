/*
 * Each time it is enabled, shows the Point marker under _LV only while Achievement.Tutorial is
 * false.
 */
using UnityEngine;

public class TutChooseLevel : MonoBehaviour {

    public Transform _LV;

    private void OnEnable()
    {
        if (!Achievement.Tutorial)
        {
            _LV.FindChild("Point").gameObject.SetActive(true);
        }
        else
        {
            _LV.FindChild("Point").gameObject.SetActive(false);
        }
    }
}
