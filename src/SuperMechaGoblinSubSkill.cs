/*
 * Throws six pooled projectiles when the unit skill fires, each either a Gift or a Wrench, after
 * playing a sound. Update starts the UnitSkill cycle whenever its delay has run out, and wrench
 * damage is the UnitAttack damage read in Start.
 */
using UnityEngine;

public class SuperMechaGoblinSubSkill : UnitSkill
{

    public AudioClip _Sound;
    public GameObject _Gift;
    public GameObject _Wrench;

    private Transform _transform;
    private int _damage;

    protected override void Start()
    {
        base.Start();

        _damage = GetComponent<UnitAttack>().damage;
        _transform = transform;
    }

    void Update()
    {
        if (_Delay == false)
        {
            RepareForSkill();
        }
    }

    protected override void CashNow()
    {
        Camera.main.GetComponent<SoundControl>().PlayOneSound(_Sound);

        int count = 6;
        float time = 0.5f;

        while (count > 0)
        {
            // time starts at 0.5 and grows before use, so throw n gets 0.5 + 0.5n seconds: 1.0 for
            // the first and 3.5 for the sixth.
            time += 0.5f;
            count--;
            // Integer Range excludes 5, so values 1 to 4 make a Gift and only 0 makes a Wrench,
            // four chances in five.
            int ran = Random.Range(0, 5);

            if (ran > 0)
            {
                Gift gift = ObjectPoolManager.CreatePooled(_Gift, _transform.position, Quaternion.identity).GetComponent<Gift>();
                
                  int ran2 = Random.Range(0, 2);
                  if (ran2 == 0)
                  {
                      // Gifts land 6 to 10 units to either side at height 1.445; Profit is true
                      // for a Player unit throwing left or any other unit throwing right.
                      gift.targetPos = new Vector2(_transform.position.x + Random.Range(6f, 10f), 1.445f);
                      
                      if (CompareTag("Player"))
                      {
                          gift.Profit = false;
                      }
                      else
                      {
                          gift.Profit = true;
                      }
                  }
                  else
                  {
                      gift.targetPos = new Vector2(_transform.position.x + Random.Range(-6f, -10f), 1.445f);
                      if (CompareTag("Player"))
                      {
                          gift.Profit = true;
                      }
                      else
                      {
                          gift.Profit = false;
                      }
                  }

                  gift._WailtForOpen = time;
                  gift.tag = tag;
                  gift.FlightNow();
            }
            else
            {
                Wrench wre = ObjectPoolManager.CreatePooled(_Wrench, _transform.position, Quaternion.identity).GetComponent<Wrench>();
                // Wrenches always fly 6 to 10 units forward, right for Player and left otherwise,
                // tagged as Bullet of their side.
                if (CompareTag("Player"))
                {
                    wre.targetPos = new Vector2(_transform.position.x + Random.Range(6f, 10f), 1.445f);
                }
                else
                {
                    wre.targetPos = new Vector2(_transform.position.x + Random.Range(-6f, -10f), 1.445f);
                }

                wre.tag = tag + "Bullet";
                wre.damage = _damage;
                wre.FlightNow();
            }

        }
    }
}
