/*
 * Panel that converts _GoldBuy into gold; when the balance is too small it replaces itself with
 * the diamond purchase panel. Like CashDiamon, it locks the lv camera while open over ChooseLevel.
 */
using UnityEngine;
using UnityEngine.UI;
public class CashGold : MonoBehaviour
{
	public AudioClip _Sound;
	public GameObject _CashDiamonPanel;
	public Color _Untrade;
	public Image[] _CardTrade;
	public int _Rates;
	public SaveGame _Save;
	PlayerData _data;
	CamControl _camControl;
	void Start()
	{
		_data=GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
		if(transform.parent.parent.name=="ChooseLevel")
		{
			_camControl=GameObject.Find("lv").GetComponent<CamControl>();
			if(_camControl.allowMove){_camControl.allowMove=false;}
		}
	}
	/// <summary>
	/// Spends diamon from _GoldBuy and adds diamon * _Rates gold. With _Rates 100 and _GoldBuy 20,
	/// Cash(5) leaves 15 and adds 500; spending exactly the whole balance is allowed.
	/// </summary>
	public void Cash(int diamon)
	{
		if(diamon<=_data._GoldBuy)
		{
			FindObjectOfType<SoundControl>().PlayOneSound(_Sound);
			_data._GoldBuy-=diamon;
			_data.gold+=diamon*_Rates;
			if(Camera.main.GetComponent <Shop>())
			{
				Shop _Shop=Camera.main.GetComponent <Shop>();
				if(_Shop._CardChosseName!=string.Empty&& _Shop._CardChosseName!=null)
				{
					GameObject.Find(_Shop._CardChosseName).GetComponent<ShopCard>().Chosse();
				}
			}
			SaveGame.Save();
			transform.SetAsLastSibling();
		}else
		{
			MoreGold();
		}
	}
	public void Back()
	{
		if(_camControl&&!_camControl.allowMove){_camControl.allowMove=true;}
		Destroy(gameObject);
	}
	public void MoreGold()
	{
		// The new panel is centered on the Canvas before this one is destroyed.
		RectTransform platforms=Instantiate(_CashDiamonPanel).GetComponent<RectTransform>();
		platforms.SetParent(GameObject.Find("Canvas").transform);
		platforms.anchoredPosition=Vector2.zero;
		Destroy(gameObject);
	}
	void Update()
	{
		if (Application.platform == RuntimePlatform.WP8Player && Input.GetKey(KeyCode.Escape))
		{
			Back();
		}
	}
}
