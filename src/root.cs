/*
 * Lays a chain of root segments along the ground that slow opposing units while they stand on
 * them, then fades the whole chain out together. Enable starts each segment. A segment whose
 * _RootId is above zero schedules the next one _RootDisX further along, alternating between the
 * _Root and _Root2 prefabs and counting the id down. The segment that reaches zero schedules the
 * teardown ten seconds later. Every segment shares one parent, which the teardown uses to find
 * them all, and the TreanPoint marker on a slowed unit keeps overlapping segments from slowing it
 * twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class Root : MonoBehaviour
{
	public bool _CreateRoot1 { get; set; }
	public GameObject _Root{ get; set; }
	public GameObject _Root2{ get; set; }
	public int _RootId{ get; set; }
	public float _RootDisX{ get; set; }
	public float _RootDisTime{ get; set; }
	public bool _Left{ get; set; }
	private bool _destroyR;
	public SpriteRenderer _SpriteRenderer;
	private float _alpha;
	private Transform  _transform;
	void Awake()
	{
		_transform = transform;
	}
	private bool _active;
	private List<Transform> _targets = new List<Transform>();
	/// <summary>
	/// Call only after the chain fields are set, since _RootId and _RootDisTime decide which call
	/// is scheduled; every field a pooled segment kept from earlier use is reset here.
	/// </summary>
	public void Enable()
	{
		_targets = new List<Transform>();
		_active = true;
		_alpha = 1;
		_destroyR = false;
		_SpriteRenderer.color = Vector4.one;
		// With _RootId 3 the chain spawns ids 2, 1 and 0, four segments in all, and only the id-0
		// segment schedules DestroyPa.
		if (_RootId > 0)
			Invoke("CreateNextRoot", _RootDisTime);
		else
			Invoke("DestroyPa", 10);
	}
	/// <summary>
	/// Each segment restores its slowed units and starts fading, and the parent goes two seconds
	/// later, after the 1.5-per-second fade has passed zero.
	/// </summary>
	void DestroyPa()
	{
		Root[] root = _transform.parent.GetComponentsInChildren<Root>();
		for (int i = 0; i < root.Length; i++)
		{
			root[i].DestroyRoot();		
		}
		Destroy(_transform.parent.gameObject, 2);		
	}
	void CreateNextRoot()
	{
		Root r = null;
		if (_CreateRoot1)
			r = ObjectPoolManager.CreatePooled(_Root, new Vector2(_transform.position.x + _RootDisX,1.505f), _transform.rotation).GetComponent<Root>();
		else
			r = ObjectPoolManager.CreatePooled(_Root2, new Vector2(_transform.position.x + _RootDisX,1.505f), _transform.rotation).GetComponent<Root>();
		// Flipping the flag makes the chain alternate between the two prefabs.
		r._CreateRoot1 = !_CreateRoot1;
		r._Left = _Left;
		r._Root = _Root;
		r._Root2 = _Root2;
		r.tag = tag;
		r._RootDisTime = _RootDisTime;
		r._RootDisX = _RootDisX;
		r._RootId = _RootId - 1;
		// The shared parent is what lets DestroyPa reach this segment.
		r.transform.parent = _transform.parent;
		r.Enable();
	}
	public void DestroyRoot()
	{
		// Clearing _active stops new slows and makes exit events ignored, so the 60% is given back
		// here to every tracked unit still alive.
		_destroyR = true;
		_active = false;
		if (_targets.Count != 0)
			foreach (Transform t in _targets)
			{
				// Skips units destroyed while rooted.
				if (t)
				{
					AIMove move = t.GetComponent<AIMove>();
					Destroy(t.GetComponent<TreanPoint>());
					move.BuffSpeed((move.OriginSpeed / 100) * 60);	
				}
			}
	
		
	}
	void Update()
	{
		if (_destroyR)
		{
			_SpriteRenderer.color = new Color(1, 1, 1, _alpha);
			_alpha -= 1.5f*Time.deltaTime;
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (_active)
		{
			// A _Left segment hits units tagged Enemy; the other side hits units tagged Player.
			if ((_Left && other.tag == "Enemy") || (!_Left && other.tag == "Player"))
			{
				if (other.GetComponent<AIMove>())
				{
					AIMove move = other.GetComponent<AIMove>();
					// Immune units and units already carrying TreanPoint are skipped.
					if (!other.GetComponent<InforUnitBar>().Properties.Immu && !other.GetComponent<TreanPoint>())
					{
						// Example: OriginSpeed 5 gives SpeedPlus 3, so BuffSpeed gets -3, the same
						// 3 that exit or teardown adds back.
						float SpeedPlus = (move.OriginSpeed / 100) * 60;
						move.BuffSpeed(-SpeedPlus);
						_targets.Add(other.transform);
						other.gameObject.AddComponent<TreanPoint>();
					}
				}
			}
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (_active)
		{
			// Break right after Remove keeps the loop from continuing over the changed list.
			foreach (Transform t in _targets)
			{
				if (t == other.transform)
				{
					AIMove move = other.GetComponent<AIMove>();
					move.BuffSpeed((move.OriginSpeed / 100) * 60);					
					Destroy(t.GetComponent<TreanPoint>());
					_targets.Remove(t);
					break;
				}
			}
		}
	}
}
