/*
 * Spawns batches of randomly picked prefabs around the zone on a timer and lets subclasses set up
 * each clone in SetItemInfo. Update starts CreateItem only while _allowCr is set, and the
 * coroutine clears the flag first, so batches never overlap. After spawning _ItemOneTime items it
 * waits, then re-arms the flag unless oneShoot is set.
 */
using UnityEngine;
using System.Collections;

public class CreateItemRandomZone : ZoneSkill
{
    #region Private member

    private float _time;
    private int _itemOneTime;
    private bool _allowCr = true;

    #endregion

    #region Public member

    public string _itemName = "spell";
    public float _frequency;
    public GameObject[] _item;
    public bool _atZonePos;
    protected int _ItemOneTime = 1;

    #endregion

    protected override void Start()
    {
        base.Start();

        if (activeZone)
        {
            if (_atZonePos)
            {
                posY = this.transform.position.y;
            }

            // Seconds between batches: a _frequency of 4 gives 0.25.
            _time = 1.0f/_frequency;

            Initialize();

        }
        else
        {
            // An inactive zone never starts a batch.
            _allowCr = false;
        }
    }

    protected override void Update()
    {
        if (_allowCr)
            StartCoroutine(CreateItem());
    }

    private IEnumerator CreateItem()
    {
        _allowCr = false;
        
        _itemOneTime = _ItemOneTime;
        while (_itemOneTime > 0)
        {
            // _item must hold at least one prefab.
            var cloneItem = CreateRandomPosition(_item[Random.Range(0, _item.Length)]);
           

            cloneItem.tag = tag;
            cloneItem.name = _itemName;

            SetItemInfo(cloneItem);
            _itemOneTime--;
        }

        yield return new WaitForSeconds(_time);
        if (!oneShoot)
            _allowCr = true;
    }

    protected virtual void SetItemInfo(GameObject item)
    {
        
    }
}
