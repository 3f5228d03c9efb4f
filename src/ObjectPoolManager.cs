using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Makes and releases pooled copies of prefabs, one ObjectPool per prefab. The pools sit under one
/// "ObjectPoolManager" object made on first use; a scene load destroys it with its pools, and the
/// next use makes them again. Releasing an object no pool made destroys it.
/// </summary>
public class ObjectPoolManager : MonoBehaviour {

	static ObjectPoolManager manager;
	static Dictionary<GameObject, ObjectPool> pools = new Dictionary<GameObject, ObjectPool>();
	/// <summary>
	/// Every object a pool made, with that pool.
	/// </summary>
	static Dictionary<GameObject, ObjectPool> made = new Dictionary<GameObject, ObjectPool>();

	static ObjectPoolManager Manager{
		get{
			if(!manager){
				pools.Clear();
				made.Clear();
				manager = new GameObject("ObjectPoolManager").AddComponent<ObjectPoolManager>();
			}
			return manager;
		}
	}

	public static GameObject CreatePooled(GameObject prefab, Vector3 pos, Quaternion rot){
		Transform parent = Manager.transform;
		ObjectPool pool;
		if(!pools.TryGetValue(prefab, out pool)){
			pool = new GameObject(prefab.name + "Pool").AddComponent<ObjectPool>();
			pool.transform.SetParent(parent);
			pool.Prefab = prefab;
			pools.Add(prefab, pool);
		}
		// An effect whose clip has switched it off through Disable is free again.
		if(prefab.GetComponent<Disable>()){
			foreach(KeyValuePair<GameObject, ObjectPool> m in made){
				if(m.Value == pool && m.Key && !m.Key.activeSelf && m.Key.transform.parent != pool.transform){
					pool.Recycle(m.Key);
					break;
				}
			}
		}
		GameObject obj = pool.Instanciate(pos, rot);
		made[obj] = pool;
		return obj;
	}

	public static void DestroyPooled(GameObject obj){
		ObjectPool pool;
		if(obj && made.TryGetValue(obj, out pool) && pool){
			// An object already parked under its pool is not queued a second time.
			if(obj.transform.parent != pool.transform)
				pool.Recycle(obj);
		}else{
			Destroy(obj);
		}
	}

	public static void DestroyPooled(GameObject obj, float delay){
		Manager.StartCoroutine(DestroyLater(obj, delay));
	}

	static IEnumerator DestroyLater(GameObject obj, float delay){
		yield return new WaitForSeconds(delay);
		if(obj)
			DestroyPooled(obj);
	}
}
