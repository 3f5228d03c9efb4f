/*
 * Creates _number copies of the _tile prefab under _BgControl and records a SpriteRenderer from
 * each copy in tileSprite. Each position comes from SetPos, starting at this object's position and
 * fed by the previous result. The base SetPos returns its input unchanged, so the layout comes
 * from overriding it.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// purpose: create a tileset
/// </summary>

public class Tileset : MonoBehaviour {

	public Transform _BgControl;
	public int _number;
	protected GameObject _tile;
	private Vector3 _curPos;
    protected List<SpriteRenderer> tileSprite = new List<SpriteRenderer>();


	// Use this for initialization
    virtual public void Start()
    {
        CreateTileSheet();
    }

    virtual public void CreateTileSheet()
    {
        _curPos = transform.position;
        // The loop runs _number times. With zero or a negative count, no tiles are made.
        for (int i = 1; i <= _number; i++)
        {
            // Each call receives the previous tile's position. For example, an override that adds
            // 2 on x, starting from x = 0, places tiles at 2, 4 and 6.
            _curPos = SetPos(_curPos);
            GameObject tile = Instantiate(_tile, _curPos, Quaternion.identity) as GameObject;
            // A renderer on the root is used first, otherwise one from the children. A tile with
            // neither is still parented but not recorded, so tileSprite can end up shorter than
            // _number.
            if (tile.GetComponent<SpriteRenderer>())
            {
                tileSprite.Add(tile.GetComponent<SpriteRenderer>());
            }
            else if (tile.GetComponentInChildren<SpriteRenderer>())
            {
                tileSprite.Add(tile.GetComponentInChildren<SpriteRenderer>());
            }
            tile.transform.parent = _BgControl;
        }
    }

    virtual public Vector3 SetPos(Vector3 _curPos)
    {
        return _curPos;
    }
}
