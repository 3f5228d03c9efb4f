/*
 * Throws the Projectile transform in a ballistic arc from this object to Target once, 1.5 seconds
 * after Start, in a coroutine that steps the motion each frame.
 */
using UnityEngine;
using System.Collections;

public class ThrowSimulation : MonoBehaviour {

	public Transform Target;
	public Transform Projectile;
	private Transform myTransform;
	public float firingAngle = 45.0f;
	public float gravity = 9.8f;

	void Awake()
	{
		myTransform= transform;
	}

	// Use this for initialization
	void Start () {
	
		StartCoroutine (SimulateProjectile());
	}
	IEnumerator SimulateProjectile()
	{
		yield return new WaitForSeconds(1.5f);
		// Short delay added before Projectile is thrown
		Projectile.position = myTransform.position + new Vector3 (0, 0.0f, 0);  
		
		// Move projectile to the position of throwing object + add some offset if needed.
		
		// Calculate distance to target
		float target_Distance = Vector3.Distance(Projectile.position, Target.position);
		
		// Calculate the velocity needed to throw the object to the target at specified angle.
		float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
		
		// Extract the X  Y componenent of the velocity
		float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
		// The range formula gives speed squared, d·g/sin(2θ), whose root is split into parts.
		// Example: distance 9.8, 45 degrees and gravity 9.8 give 96.04, root 9.8, Vx = Vy ≈ 6.93
		// and a flight of about 1.41 s.
		float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
		
		// Calculate flight time.
		float flightDuration = target_Distance / Vx;
		
		// Rotate projectile to face the target.
		Projectile.rotation = Quaternion.LookRotation(Target.position - Projectile.position);
		
		float elapse_time = 0;
		
		// The flight ends by elapsed time, not on reaching Target.
		while (elapse_time < flightDuration)
		{
			
			// After LookRotation, local z points at the target and vertical speed drops by gravity
			// over time.
			Projectile.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);
			
			elapse_time += Time.deltaTime;
			
			yield return null;
		}
	}
}
