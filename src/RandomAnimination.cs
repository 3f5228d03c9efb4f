/*
 * When _Pool is set, each enable turns the animator on after a random 0 to _TimeEnable seconds, so
 * copies start out of step; disabling cancels a pending start.
 */
using UnityEngine;

public class RandomAnimination : MonoBehaviour
{
    public Animator _Animator;
    public bool _Pool = true;
    public float _TimeEnable = 1;

    void OnEnable()
    {
        if (_Pool)
        {
            Invoke("Enable", Random.Range(0, _TimeEnable));
        }
    }

    void Enable()
    {
        _Animator.enabled = true;
    }

    void OnDisable()
    {
        CancelInvoke();
    }
}
