/*
 * Reuses instances of one prefab. Instanciate dequeues a parked object when one is waiting and
 * otherwise creates a new one. Recycle deactivates an object, parents it under the pool and queues
 * it. Prefab must be set before the first Instanciate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour
{
    GameObject prefab;
    public GameObject Prefab
    {
        get { return prefab; }
        set { prefab = value; }
    }

    Queue<GameObject> pool;

    public int Count
    {
        get
        {
            return pool.Count;
        }
    }
    public void Awake()
    {
        pool = new Queue<GameObject>();
    }
    public GameObject Instanciate(Vector3 position, Quaternion rotation)
    {
        GameObject obj;
        if (pool.Count < 1)
        {
            obj = Instantiate(prefab, position, rotation) as GameObject;

        }
        else
        {
            obj = pool.Dequeue();
            obj.transform.SetParent(null);
            obj.transform.position = position;
            obj.transform.rotation = rotation;
            obj.SetActive(true);
            // A reused object gets Start sent again so that it reinitialises as if newly spawned.
            obj.SendMessage("Start", SendMessageOptions.DontRequireReceiver);
        }

        return obj;
    }
    public void Recycle(GameObject obj)
    {
        obj.SetActive(false);
        obj.transform.SetParent(gameObject.transform);
        pool.Enqueue(obj);
    }
}
