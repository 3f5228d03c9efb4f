/*
 * Base for pickups that stay hidden and without collision until opened. Enable runs the SetUp hook
 * and hides the sprite, then after _WailtForOpen seconds EnableCollider shows the sprite, sets the
 * animator's "oho" flag and turns the collider on. Subclasses change behaviour by overriding these
 * two hooks.
 */
using UnityEngine;

public class GiftOpen : MonoBehaviour
{
    public SpriteRenderer _Show;
    public Animator _ClipAni;
    public bool _Left{ get; set;}
    public float _WailtForOpen{ get; set; }

    protected virtual void Start()
    {
        if(_Show)
        {
            _Show.enabled = false;
        }
        // Needs a Collider2D on the same object.
        GetComponent<Collider2D>().enabled = false;
    }

    public void Enable()
    {
        SetUp();
        if(_Show)
        {
            _Show.enabled = false;
        }
        // Invoke calls the method by name, so a subclass override of EnableCollider is the one
        // that runs.
        Invoke("EnableCollider", _WailtForOpen);        
    }

    void OnDisable()
    {
    }

    protected virtual void SetUp()
    {
    }

    protected virtual void EnableCollider()
    {
        if(_Show)
        {
            _Show.enabled = true;
        }
        _ClipAni.SetBool("oho", true);
        GetComponent<Collider2D>().enabled = true;
    }

}
