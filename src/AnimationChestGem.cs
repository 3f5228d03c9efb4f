/*
 * them switches on the parent's second child; Show reveals the main menu button and, unless
 * levelToPlay is 998, the restart button, then hides this object.
 */
using UnityEngine;

public class AnimationChestGem : MonoBehaviour
{
    public GameObject _ButtonMainMenu;
    public GameObject _ButtonRestart;

    void Start()
    {

    }

    void Update()
    {

    }

    public void them()
    {
        gameObject.transform.parent.transform.GetChild(1).gameObject.SetActive(true);
    }

    public void Show()
    {
        _ButtonMainMenu.SetActive(true);

        if (PlayerData.Data.levelToPlay != 998)
        {
            _ButtonRestart.SetActive(true);
        }

        gameObject.SetActive(false);
    }
}
