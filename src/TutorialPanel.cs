/*
 * Lets tutorial panels hide themselves and open the next panel, and show pointer objects, only
 * while Achievement.Tutorial is false. Hiding a pointer works at any time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanel : MonoBehaviour
{
    public PlayerData _Data;
    public GameObject _NextPanel;
    bool _enable;

    public void TurnOfPanel()
    {
        if (!Achievement.Tutorial)
        {
            gameObject.SetActive(false);
            if (_NextPanel != null)
                _NextPanel.SetActive(true);
        }
    }

    public void EnablePoint(GameObject point)
    {
        if (!Achievement.Tutorial)
        {
            point.SetActive(true);
        }
    }

    public void DisablePoint(GameObject point)
    {
        point.SetActive(false);
    }
}
