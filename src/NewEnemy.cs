/*
 * Shows one new-enemy entry. In Start it loads the enemy's shop prefab to take its picture and
 * description lines. When the entry is chosen, it opens a single info panel with those lines, asks
 * the NewEnemys list to drop the entry and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewEnemy : MonoBehaviour
{
    public RectTransform _Rect;
    public Image _Image;
    public string _EnemyName;
    Vector2 _toScale;
    PauseGameBT _pause;
    CamControl _camControl;
    RectTransform _canvas;
    string[] _content = new string[5];
    void Start()
    {
        _canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();
        _camControl = Camera.main.GetComponent<CamControl>();
        _pause = GameObject.Find("PauseButton").GetComponent<PauseGameBT>();
        // Needs a prefab at UnitShop/ plus the enemy name that carries a ShopCard; otherwise prefab or
        // shopCard is null and Start fails.
        GameObject prefab = Resources.Load("UnitShop/"+_EnemyName) as GameObject;
        ShopCard shopCard = prefab.GetComponent<ShopCard>();
        Texture2D texture=shopCard.originImage;
        _content = shopCard._Description;
        // The sprite spans the whole texture and has a centered pivot.
        _Image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    public void ChangePosition(Vector2 newPos)
    {
        _Rect.anchoredPosition = newPos;
    }

    public void ChoseBT()
    {
        // Clicks are ignored while the camera reports a drag.
        if (!_camControl.drag)
        {
            
             GameObject infoPrefab = Resources.Load("Other/NewEnemyInfo") as GameObject;
            // Only one panel named info exists at a time. An open one is replaced, and
            // Pause(false) is called only when none was open.
            if (GameObject.Find("info")!=null)
            {
                Destroy(GameObject.Find("info"));
            }
            else
                _pause.Pause(false);
            GameObject info = Instantiate(infoPrefab);
            RectTransform rect = info.GetComponent<RectTransform>();
            rect.SetParent(_canvas);
            rect.anchoredPosition = Vector2.zero;
            // Needs at least five description lines and five content Text entries on CardInfo.
            for (int i = 0; i < 5; i++)
            {
                info.GetComponent<CardInfo>()._Content[i].text = _content[i];
            }
            // Naming the panel info lets the next ChoseBT find and replace it.
            info.name = "info";

            GameObject.Find("baseE").GetComponent<NewEnemys>().RemoveEnemyInfo(this);
            Destroy(gameObject);
        }
    }

}
