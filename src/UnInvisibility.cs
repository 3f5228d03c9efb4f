/*
 * Each physics step casts a ray of length Range from height 1.3 on layer 12 only, rightward when
 * TargetTag is Enemy and leftward otherwise, and removes the Invisibility component from the first
 * child of a hit carrying TargetTag.
 */
using UnityEngine;

public class UnInvisibility : MonoBehaviour {
    
    public string TargetTag;
    public float Range = 5;

    private Transform tran;
    private Vector2 direct;

    protected virtual void Start()
    {
        tran = transform;
        if (TargetTag == "Enemy")
        {
            direct = Vector2.right;
        }
        else
        {
            direct = -Vector2.right;
        }
    }

    void FixedUpdate()
    {
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(tran.position.x, 1.3f), direct, Range, 1 << 12);

        if (hit && hit.transform.tag == TargetTag && hit.transform.GetChild(0).GetComponent<Invisibility>())
        {
            Destroy(hit.transform.GetChild(0).GetComponent<Invisibility>());
        }
    }
}
