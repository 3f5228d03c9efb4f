/*
 * Diamond purchase panel. Trade plays a sound, refreshes the selected shop card, brings the panel
 * to the front, starts the store purchase for a product name and saves. When opened over
 * ChooseLevel it locks the lv camera, and Back (or Escape on WP8) unlocks it and destroys the
 * panel.
 */
using UnityEngine;

public class CashDiamon : MonoBehaviour
{
	public AudioClip _Sound;
	CamControl _camControl;
	void Start()
	{
		if(transform.parent.parent.name=="ChooseLevel")
		{
			_camControl=GameObject.Find("lv").GetComponent<CamControl>();
			if(_camControl.allowMove){_camControl.allowMove=false;}
		}
	}
	public void Trade(string name)
	{
		FindObjectOfType<SoundControl>().PlayOneSound(_Sound);
		Shop _Shop;
		if(Camera.main.GetComponent <Shop>())
		{
			_Shop=Camera.main.GetComponent <Shop>();
			if(GameObject.Find(_Shop._CardChosseName))
			{
				GameObject.Find(_Shop._CardChosseName).GetComponent<ShopCard>().Chosse();
			}
		}
		transform.SetAsLastSibling();
		PlayerData.Data.GetComponent<UltimateMobileScripts> ().Purchase (name);
		SaveGame.Save();
	}
	public void Back()
	{
		if(_camControl&&!_camControl.allowMove){_camControl.allowMove=true;}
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
