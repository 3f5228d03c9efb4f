/*
 * Downloads a cross-promotion feed on mobile platforms only. It uses url on Android and url2
 * elsewhere, pulls a game link and a banner address out of the feed, then loads that banner into
 * _Image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CrossPromotionAPI : MonoBehaviour
{

	private WWW www;
	public Image _Image;

	public string url;
	public string url2;

	public string GameLink {get;set;}

	void Start()
	{
		// Width is 80% of the screen and the height keeps a 680:500 ratio, e.g. 1000 px wide gives
		// 800 x 588.
		_Image.rectTransform.sizeDelta = new Vector2(Screen.width * 0.8f, Screen.width* 0.8f*500/680);
	}

	public void RequestCrossPromotion()
	{
		StartCoroutine("Active");
	}

	IEnumerator Active()
	{
		if(Application.isMobilePlatform)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				www = new WWW(url);
			}else
				www = new WWW(url2);
			yield return www;

			//Decode api
			string text = www.text;
			text = text.Replace("<link><![CDATA[", " ");
			text = text.Replace("]]></link><banner><![CDATA[", " ");
			text = text.Replace("]]></banner><frame></frame>", " ");

			// "<link><![CDATA[A]]></link><banner><![CDATA[B]]></banner><frame></frame>" becomes "
			// A B ", which splits to "", A, B, "".
			string[] wordArr = text.Split(new char[] {' '});
			Debug.Log(wordArr[1]);
			Debug.Log(wordArr[2]);

			GameLink = wordArr[1];

			www = new WWW(wordArr[2]);

			yield return www; 

			_Image.sprite = Sprite.Create(www.texture, new Rect(0f, 0f, 680f, 500f), Vector2.zero);
		}
	}

}
