/*
 * Base class for attack components that holds the attack prefab and the attack kind, with empty
 * Start and Update hooks that subclasses can override.
 */
using UnityEngine;

public class AIAttack : MonoBehaviour
{
    public GameObject attackItem;
    public TypeAttack _TypeAttack;

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }

    public enum TypeAttack
    {
        Melee,
        SpecMelee,
        Magic,
        Shoot,
        None
    }
}
