/*
 * Controls the background: it shakes five layer transforms during earthquakes, tints the tilesets
 * while darkening is active, and passes trigger entries on as OnCollisionGround messages. Both
 * effects use counters, so overlapping earthquakes or nested BGStartDark/BGEndDark pairs end only
 * when the last one does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Ground : MonoBehaviour
{
    public Transform[] _Earth;
    public TilesetGroud[] _EarthControl ;
	public Color _a;
	public BoxCollider2D colliders ;
    private Vector3 _Old = Vector3.zero;
    private int _Quakening = 0;
	private int _Dark = 0; 
	private bool _Delay;

	public void Earthquake(float duration)
    {
        StartCoroutine("EarthShaking", duration);
    }

	void Start()
	{
		name = "BG"; 
	}
	
    void Update()
    {
        // _Delay blocks a new offset until EndShaken has undone the previous one, so each 0.03 s
        // jitter is reversed before the next starts.
        if (_Quakening != 0 && !_Delay)
        {
            _Delay = true;
            Shaken();
            StartCoroutine(EndShaken());
        }
    }

	void OnTriggerEnter2D(Collider2D other ){
		other.SendMessage("OnCollisionGround", SendMessageOptions.DontRequireReceiver);  	
	}

	public void BGStartDark()
	{
		_Dark ++ ; 
		ChangeBGColor () ; 
	}

	public void BGEndDark()
	{
		_Dark -- ; 
		ChangeBGColor (); 
	}

	void ChangeBGColor()
	{
		if(_Dark <= 0 )
		{
			foreach(TilesetGroud p in _EarthControl)
			{
				p.ChangeBGColor(Color.white ) ;
			}
		}
		else
		{
			foreach(TilesetGroud p in _EarthControl ) 
			{
				p.ChangeBGColor(_a ) ;
			}
		}
	}

    void Shaken()
    {
        // The same random offset, up to 0.06 per axis, is applied to all five layers, so _Earth
        // needs at least five entries.
        _Old = new Vector3(Random.Range(-0.06f, 0.06f), Random.Range(-0.06f, 0.06f)); 
            _Earth[0].Translate(_Old);
            _Earth[1].Translate(_Old);
            _Earth[2].Translate(_Old);
            _Earth[3].Translate(_Old);
            _Earth[4].Translate(_Old);
    }
    
    IEnumerator EndShaken()
    {
        yield return new WaitForSeconds(0.03f);
            _Earth[0].Translate(-_Old);
            _Earth[1].Translate(-_Old);
            _Earth[2].Translate(-_Old);
            _Earth[3].Translate(-_Old);
            _Earth[4].Translate(-_Old);
            _Old = Vector3.zero;
            _Delay = false;
    }

    IEnumerator EarthShaking(float time)
    {
        _Quakening++;
        yield return new WaitForSeconds(time);
        _Quakening--;
    }
}
