/*
 * Shows _Notice on enable while Achievement.ShowNoticeSpecLevel is set; Play hides it when that
 * flag holds and level 999 is chosen.
 */
using UnityEngine;

public class SpecicalLevel : MonoBehaviour 
{
	
	public GameObject _Notice;
	private PlayerData _data;
	
	void Awake()
	{
		_data = FindObjectOfType<PlayerData>();
	}
	
	void OnEnable()
	{
		if(Achievement.ShowNoticeSpecLevel)
		{
			_Notice.SetActive(true);
		}
		else
		{
			_Notice.SetActive(false);
		}
	}
	
	public void Play()
	{
		if(Achievement.ShowNoticeSpecLevel && _data.levelToPlay == 999)
		{
			_Notice.SetActive(false);
		}
	}
    
}
