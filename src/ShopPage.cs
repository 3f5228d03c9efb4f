/*
 * Pages the shop. The ChangePage overloads must be called in order: first the step (+1 or -1),
 * then the Image to flash, then the pressed sprite, which performs the move. A move destroys every
 * card under _CardContainer, updates Shop.pageIndex and the index display, and rebuilds through
 * CreateShop. The changeding flag ignores further calls until the 0.15 s flash ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShopPage : MonoBehaviour {

    public index _Index;
    public Shop _Shop;
    public Transform _CardContainer;

    bool changeding;

    Sprite old;
    Sprite press;
    Image buttonImage;

    int index;

    public void ChangePage(int index)
    {
        if (!changeding)
        {
            this.index = index;
        }
    }

    public void ChangePage(Image image)
    {
        if (!changeding)
        {
            buttonImage = image;
            old = image.sprite;
        }
    }

    public void ChangePage(Sprite pressSprite)
    {

        if (!changeding)
        {
            press = pressSprite;
            
            changeding = true;
            int pageNo = _Shop.pageIndex;
            
            // +1 advances while the page is 98 or lower, and -1 goes back while the page is above
            // 1. Past the top, +1 wraps to page 1. On page 1, -1 changes nothing but still flashes
            // the button.
            if ((index == 1 && pageNo <= 98) || (index == -1 && pageNo > 1))
            {
                foreach (Transform card in _CardContainer)
                {
                    Destroy(card.gameObject);
                }
                _Shop.pageIndex += index;
                _Index.indexs = _Shop.pageIndex;
                _Shop.CreateShop();
            }
            else if (index == 1)
            {
                foreach (Transform card in _CardContainer)
                {
                    Destroy(card.gameObject);
                }
                _Shop.pageIndex = 1;
                _Index.indexs = _Shop.pageIndex;
                _Shop.CreateShop();

            }

            StartCoroutine("AllowChange");
        }       
    }

    IEnumerator AllowChange()
    {
        buttonImage.sprite = press;
        yield return new WaitForSeconds(0.15f);
        buttonImage.sprite = old;
        changeding = false;
    }

    /// <summary>
    /// Restores the sprite and clears the flag here, because disabling the object stops the
    /// coroutine before it can do so.
    /// </summary>
    void OnDisable()
    {
        if (old)
        {
            buttonImage.sprite = old;
        }
        changeding = false;
    }

}
