/*
 * Draws a half-transparent HUD layer over a shop card that the player cannot afford or whose price
 * is 0. It only draws inside the ShopingSkill or ShopingUnit scenes and when the card's allowUse
 * is set.
 */
using UnityEngine;

public class DisableShopCard : HUBControl
{
    public bool disable;
    private ShopCard shop;
    private PlayerData playerInfo;

    bool inShop = false;


    protected override void Start()
    {
        shop = GetComponent<ShopCard>();
        // Scale and ratio are copied from the ShopCard before base.Start, so the layer uses the
        // same sizing as the card it covers.
        scaleX = shop.scaleX;
        scaleY = shop.scaleY;
        ratioX = shop.ratioX;
        ratioY = shop.ratioY;
        playerInfo = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();

        if (Application.loadedLevelName == "ShopingSkill" || Application.loadedLevelName == "ShopingUnit")
        {
            inShop = true;
        }

        base.Start();
    }
    protected override void OnGUI()
    {


     

        Color col = GUI.color;
        col.a = 0.5f;
        GUI.color = col;



        if (playerInfo.gold < shop.price || shop.price == 0)
        {
            if (shop.allowUse && inShop)
            {
                base.OnGUI();
            }

        }
    }

}
