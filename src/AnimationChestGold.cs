/*
 * them switches on the parent's third child; Show reveals the main menu button and, unless
 * levelToPlay is 998, the restart button, then hides this object.
 */
using UnityEngine;

public class AnimationChestGold : MonoBehaviour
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
        gameObject.transform.parent.transform.GetChild(2).gameObject.SetActive(true);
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
