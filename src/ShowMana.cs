/*
 * On each physics step, sets the mana bar fill to the player's current mana over maximum mana.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMana : MonoBehaviour {

    public Image Mana;
    int curMana;
    PlayerIngame player;

    void Start()
    {
        player = Camera.main.GetComponent<PlayerIngame>();
    }

    void FixedUpdate()
    {
        Mana.fillAmount = player.currentMana / player.maxMana;
    }
}
