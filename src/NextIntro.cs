/*
 * Runs a level's intro slideshow. On the first Update after being enabled it instantiates the
 * prefab at Resources path Intro/<levelToPlay> under the canvas, and disabling resets the flag so
 * the next enable builds a fresh one.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextIntro : MonoBehaviour {

	IntroItem item;
	public StartLevel _StartLevel;
	public Button _Next;
	public RectTransform _Canvas;
	bool isStart = true;
	void Update(){
		if(enabled && isStart){
			isStart = false;
			CreateIntro();
		}
	}
	
	/// <summary>
	/// Each press shows the next intro image, and after the last one it starts the level instead.
	/// </summary>
	public void ChoseBT(){
		if(item.introIndex < item.introImage.Length - 1)
			item.Next();
		else
			_StartLevel.LoadGame();
	}
	void OnDisable(){
		isStart = true;
		_Next.interactable = true;
	}
	void CreateIntro(){
		UnityEngine.Object target = Resources.Load("Intro/" + PlayerData.Data.levelToPlay) as GameObject;
		var intro = Instantiate(target) as GameObject;
		intro.AddComponent<DestroyOnLoad>();
		intro.transform.SetParent(_Canvas);
		intro.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		item = intro.GetComponent<IntroItem>();
		item.introIndex = 0;
	}
}
