/*
 * Spins the object at per-axis speeds in degrees per second, read only in Start, so 90 on z gives
 * a quarter turn each second.
 */
using UnityEngine;


public class rola : MonoBehaviour {
	public float rotationSpeedX ;
	public float rotationSpeedY ;
	public float rotationSpeedZ ;
	 Vector3 rotationVector;
	
	
	void Start () {

		rotationVector = new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
		
	}
	
	void Update () {
			transform.Rotate(rotationVector * Time.deltaTime);
		}
	
}
