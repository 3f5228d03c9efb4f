/*
 * Spawns a volley of pooled arrows at random x within RangeX of this object's start position and
 * moves them along Direct each frame until they have dropped High below the spawn height. After
 * LifeTime it returns them to the pool and removes Zone. CreateArrow runs on a repeating timer and
 * handles spawning and cleanup, while Update only moves whatever arrows the shared allArrow array
 * holds.
 */
using UnityEngine;

public class ArrowRain : MonoBehaviour
{
    public ArrowZone Zone;
    public int Amount = 50;
    public float Delay = 0.01f;
    public float RangeX = 1;
    public float High = 1;
    public GameObject ArrowObject;
    public float LifeTime = 5;
    public Quaternion Rolation;
    public Vector2 Direct = new Vector2(8, -8);
    private Vector2 tranPos;
    private int count;
    private GameObject[] allArrow;
    private int addIndex;
    private int removeIndex;
    private bool first = true;
    private Vector2 readSpeed;
    private float startTime;

    void Start()
    {
        startTime = Time.time;
        tranPos = transform.position;
        count = Amount;
        allArrow = new GameObject[Amount];
        // The first call comes 0.5 s after Start, then one every Delay seconds, and nothing here
        // cancels the timer.
        InvokeRepeating("CreateArrow", 0.5f, Delay);
    }

    void CreateArrow()//Táº¡o mÅ©i tÃªn
    {
        if (first)
        {
            first = false;
        }
        if (count > 0)
        {
            count--;
            GameObject tg = ObjectPoolManager.CreatePooled(ArrowObject, new Vector3(Random.Range(tranPos.x - RangeX, tranPos.x + RangeX), tranPos.y), Rolation);
            allArrow[addIndex] = tg;
            addIndex++;
        }
        else if ((Time.time - startTime) > LifeTime)
        {
            // Once all Amount arrows exist and LifeTime has passed since Start, each tick returns
            // one arrow in spawn order, so with Amount 50 and Delay 0.01 cleanup takes about 0.5 s
            // before Zone is destroyed.
            if (removeIndex <= Amount - 1)
            {
                ObjectPoolManager.DestroyPooled(allArrow[removeIndex]);//Há»§y máº¥y mÅ©i tÃªn
                removeIndex++;
            }
            else if (Zone)
            {
                Destroy(Zone.gameObject);
            }
        }
    }

    void Update()
    {
        // The step depends on frame time: with Direct (8, -8) and a 0.02 s frame, each arrow moves
        // 0.16 right and 0.16 down.
        readSpeed = Direct * Time.deltaTime;
        for (int i = 0; i < allArrow.Length; i++)
        {
            if (allArrow[i])
            {
                Vector2 r = allArrow[i].transform.position;//Lay vi tri mui ten
                if ((tranPos.y - allArrow[i].transform.position.y) < High)//Kiem tra co dung cao do la giet khong
                    allArrow[i].transform.position = new Vector2(r.x + readSpeed.x, r.y + readSpeed.y);//Thay doi vi tri 
            }
        }
    }
}
