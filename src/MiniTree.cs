/*
 * Timed object that explodes when destroyed. It lives 10 s, then OnDestroy spawns a pooled
 * BoomSimple at its x position and a fixed height, gives it the object's damage plus buff, and
 * aims it at the opposing side. Nothing spawns while the application quits or the scene changes.
 */
using UnityEngine;

public class MiniTree : MonoBehaviour
{
    public GameObject Boom;
    private GameObject boom;
    private bool Quit;
    private Quaternion rotation;

	void Start()
	{
		if(CompareTag("Player"))
		{
			rotation = Quaternion.identity;
			// The y component of the quaternion is set directly.
			rotation.y = 180;
		}
		else
		{
			rotation = Quaternion.identity;
		}
        Destroy(gameObject, 10f);
    }

    void OnApplicationQuit()
    {
        Quit = true;
    }

    void OnDestroy()
    {
        if(!Quit && !ApLoadLevel.ChangeScene)
        {
            Vector2 pos = new Vector2(transform.position.x, 1.7f);
            boom = ObjectPoolManager.CreatePooled(Boom, pos, rotation);
            BoomSimple boomSimple = boom.GetComponent<BoomSimple>();
            UnitAttack unitAttack = GetComponent<UnitAttack>();
            boomSimple._Damage = unitAttack.damage + unitAttack._BuffDamage;
            boomSimple._LifeTime = 0.683f;
            boomSimple.Enable();

            if (CompareTag("Enemy"))
            {
                boomSimple._TargetTag = "Player";
            }
            else
            {
                boomSimple._TargetTag = "Enemy";
            }
        }
       
    }
}
