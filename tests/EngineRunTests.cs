// The game's own code as it runs on the engine stand-in.
using System.Collections;
using UnityEngine;
using Xunit;

public class EngineRunTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so the Engine is reset before every test.
	/// </summary>
	public EngineRunTests() { Engine.Reset(); }

	public class Counter : MonoBehaviour
	{
		/// <summary>
		/// Count the lifecycle messages each object receives, so the pooled test can check which
		/// ones a reuse sends again.
		/// </summary>
		public int starts, enables, disables;
		void Start() { starts++; }
		void OnEnable() { enables++; }
		void OnDisable() { disables++; }
	}

	[Fact]
	public void APooledObjectIsParkedOnReleaseAndHandedBackWithStartSentAgain()
	{
		GameObject prefab = Engine.BuildAsset(null, () => { var g = new GameObject("bullet"); g.AddComponent<Counter>(); return g; });
		GameObject first = ObjectPoolManager.CreatePooled(prefab, Vector3.zero, Quaternion.identity);
		Engine.Step(0.02f);
		// With a 0.1 s delay, one 0.02 s step later the object is still active; after ten more
		// steps (0.22 s in all) it is parked.
		ObjectPoolManager.DestroyPooled(first, 0.1f);
		Engine.Step(0.02f);
		Assert.True(first.activeSelf);
		for (int i = 0; i < 10; i++) Engine.Step(0.02f);
		Assert.False(first.activeSelf);
		GameObject again = ObjectPoolManager.CreatePooled(prefab, new Vector3(3, 1, 0), Quaternion.identity);
		Counter c = again.GetComponent<Counter>();
		Assert.Same(first, again);
		Assert.Equal(new Vector3(3, 1, 0), again.transform.position);
		// Traced: the first creation gives Start 1 and OnEnable 1, parking gives OnDisable 1, and
		// the reuse gives OnEnable 2 and Start 2.
		Assert.Equal(new[] { 2, 2, 1 }, new[] { c.starts, c.enables, c.disables });
		// The reused object is in play again, so a second request gets a different object.
		Assert.NotSame(again, ObjectPoolManager.CreatePooled(prefab, Vector3.zero, Quaternion.identity));
	}

	public class RealWaiter : MonoBehaviour
	{
		public bool done;
		IEnumerator Start() { yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f)); done = true; }
	}

	[Fact]
	public void WaitForRealSecondsRunsWhileTimeIsStopped()
	{
		Time.timeScale = 0;
		RealWaiter w = new GameObject("w").AddComponent<RealWaiter>();
		// 20 steps of 0.02 s add up to 0.4 s of real time, short of 0.5; after 40 steps (0.8 s)
		// the wait is over, while Time.time stays 0.
		for (int i = 0; i < 20; i++) Engine.Step(0.02f);
		Assert.False(w.done);
		for (int i = 0; i < 20; i++) Engine.Step(0.02f);
		Assert.True(w.done);
		Assert.Equal(0f, Time.time);
	}
}
