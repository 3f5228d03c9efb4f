/*
 * Waits in unscaled real time, so it still ends while Time.timeScale is 0.
 */
using System.Collections;

public static class CoroutineUtil
{
	static public IEnumerator WaitForRealSeconds(float time)
	{
		float start = UnityEngine.Time.realtimeSinceStartup;
		while (UnityEngine.Time.realtimeSinceStartup < start + time)
		{
			yield return null;
		}
	}
}
