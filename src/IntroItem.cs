using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A level's intro pictures, shown one at a time in the Image on this object.
/// </summary>
public class IntroItem : MonoBehaviour {

	public Sprite[] introImage;
	[HideInInspector]
	public int introIndex;

	Image _image;

	void Start(){
		_image = GetComponent<Image>();
		_image.sprite = introImage[introIndex];
	}

	public void Next(){
		introIndex++;
		_image.sprite = introImage[introIndex];
	}
}
