/*
 * Base class for projectiles: each time it is enabled, it starts a timer that waits lifeTime
 * seconds, calls OnDes, and then returns the object to the pool or destroys it, depending on
 * isPool. A lifeTime of 999 turns the timer off and leaves removal to other code. Awake caches the
 * transform and strips the clone suffix from the name. Start relies on that exact name to
 * recognise the fireball explosion and shift it down by 0.58.
 */
using System;
using System.Collections;
using UnityEngine;

public class BasicBullet : MonoBehaviour
{
    public float bulletSpeed;
    public int damage;
    public float lifeTime;
    public bool isPool;
    protected bool paused;
    protected Transform tran;

    protected virtual void Awake()
    {
        this.tran = transform;
        transform.name = transform.name.Replace("(Clone)", string.Empty).Trim();
    }

    private IEnumerator desThis()
    {
        yield return new WaitForSeconds(this.lifeTime);
        // Cleanup is skipped if the object is no longer active in the hierarchy.
        if (gameObject.activeInHierarchy)
        {
            this.OnDes();
            if (this.isPool)
            {
                ObjectPoolManager.DestroyPooled(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    protected virtual void OnDes()
    {
    }

    protected virtual void OnEnable()
    {
        if (this.lifeTime != 999f)
        {
            StartCoroutine(this.desThis());
        }
    }

    private void OnPauseGame()
    {
        this.paused = true;
    }

    private void OnResumeGame()
    {
        this.paused = false;
    }

    private void SetPool()
    {
        this.isPool = true;
    }

    private void Start()
    {
        if (gameObject.name == "fireball_explo")
        {
            transform.position -= new Vector3(0f, 0.58f, 0f);
        }
    }

    protected virtual void Update()
    {
    }
}
