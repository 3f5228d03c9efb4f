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
        // Needs a prefab at UnitShop/ plus the enemy name that carries a ShopCard; otherwise T or
        // a is null and Start fails.
        GameObject T = Resources.Load("UnitShop/"+_EnemyName) as GameObject;
        ShopCard a = T.GetComponent<ShopCard>();
        Texture2D _Texture=a.originImage;
        _content = a._Description;
        _Image.sprite = Sprite.Create(_Texture, new Rect(0, 0, _Texture.width, _Texture.height), new Vector2(0.5f, 0.5f));
    }

    public void ChangePosition(Vector2 newPos)
    {
        _Rect.anchoredPosition = newPos;
    }

    public void ChoseBT()
    {
        // Ignores taps that are really camera drags.
        if (!_camControl.drag)
        {
            
             GameObject obj = Resources.Load("Other/NewEnemyInfo") as GameObject;
            // If an info window is already open, it is replaced without toggling pause again; only
            // the first window pauses the game.
            if (GameObject.Find("info")!=null)
            {
                Destroy(GameObject.Find("info"));
            }
            else
                _pause.Pause(false);
            GameObject obj1 = Instantiate(obj);
            RectTransform _size = obj1.GetComponent<RectTransform>();
            _size.SetParent(_canvas);
            _size.anchoredPosition = Vector2.zero;
            // Copies exactly 5 description lines, so both _Description and _Content need at least
            // 5 entries.
            for (int i = 0; i < 5; i++)
            {
                obj1.GetComponent<CardInfo>()._Content[i].text = _content[i];
            }
            // The name "info" is how the next tap finds and replaces this window.
            obj1.name = "info";

            // Drops this alert from the stack before destroying it, so the other alerts are
            // repacked.
            GameObject.Find("baseE").GetComponent<NewEnemys>().RemoveEnemyInfo(this);
            Destroy(gameObject);
        }
    }

}
