/*
 * Ground tileset that loads its tile prefab from Resources by layerID and BGId, measures the
 * prefab's width, then lets the base Tileset start. BGId must be set before Start runs.
 */
using UnityEngine;

public class TilesetGroud : Tileset
{
    public int layerID;  	
    private float tileDisX = 0.1f;
    
    public int BGId { get; set; }
    
    public override void Start()
    {
        _tile = Resources.Load("Evironment/" + layerID + "/" + BGId) as GameObject; 

        // The width comes from the prefab's own renderer when it has a SpriteRenderer, otherwise
        // from its first child.
        if( _tile.GetComponent<SpriteRenderer>() )
            tileDisX = _tile.GetComponent<Renderer>().bounds.size.x; 

        else 
            tileDisX = _tile.transform.GetChild(0).GetComponent<Renderer>().bounds.size.x;
        base.Start(); 
    }
    
    // TÃ­nh toÃ¡n hiá»‡u chá»‰nh toáº¡ Ä‘á»™
    public override Vector3 SetPos(Vector3 _curPos)
    {
        // Layers 5 and 4 pin y to fixed heights; all other layers keep the incoming y.
        if( layerID == 5 )
        {
            _curPos.y = 3.563658f;
        }
        else if( layerID == 4 ) 
        {
            _curPos.y = 3.613658f;
        }
        _curPos.Set(_curPos.x + tileDisX, _curPos.y, _curPos.z); 
        return _curPos; 
    }

    public void ChangeBGColor(Color col)
    {
        foreach (SpriteRenderer s in tileSprite)
        {
            s.color = col;
        }
    }
}
