/*
 * When a Player-tagged collider enters, starts the Long counterattack and destroys this trigger.
 */
using UnityEngine;

public class LongAI : MonoBehaviour {
    public EnemyInstantiate _AIBase;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            _AIBase.Long();
            Destroy(gameObject);
        }
    }
}
