/*
 * Animates child sprites: every _Speed seconds it sends the whole _Sprites array to each direct
 * child's Changesprite handler, and at start tells each child AniminationSprite the frame count.
 */
using UnityEngine;

public class AniminationSpriteControler : MonoBehaviour {

	public Sprite[] _Sprites = new Sprite[]{};
	public float _Speed = 0.1f;
	// Use this for initialization
	void Start () {
		// _Speed is read once here, so later changes do not alter the repeat rate.
		InvokeRepeating("ChangeSprite", 0, _Speed);
		foreach(Transform tran in transform){
			if(tran.GetComponent<AniminationSprite>()){
				tran.GetComponent<AniminationSprite>().lengSprite = _Sprites.Length;
			}
		}
	}
	
	void ChangeSprite () {
		foreach(Transform tran in transform){
			tran.SendMessage("Changesprite", _Sprites, SendMessageOptions.DontRequireReceiver);
		}
	}
}
