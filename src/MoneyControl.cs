/*
 * Builds up battle money on a repeating timer and shows it as current/max in a Text. Start
 * schedules IncreaseMoney every increRate seconds unless levelToPlay is 997. Each tick adds
 * MoneyUp while below MaxMoney, toggles the base-upgrade button and refreshes every unit card in
 * the task bar; these additions are skipped while paused by the OnPauseGame and OnResumeGame
 * broadcasts. AddMoneyEffect spawns pooled effects that FixedUpdate raises and DesGold removes
 * half a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MoneyControl : MonoBehaviour
{
	public	float CurrentMoney = 100;
	public float MoneyUp = 5f;
	public int priceUpgrade1 = 100;
	public int priceUpgrade2 = 200;
	public int MaxMoney = 500;
	public float increRate = 0.04f;
	public Color _Color;
	public GameObject _Effect;
	public GameObject _GoldEffect;
	public	Text _Text;
	public GameObject UpgraBaseBT;

	List<RectTransform> _goldEffect = new List<RectTransform> ();
	List<RectTransform> _effect = new List<RectTransform> ();
	public TaskBar _TaskBar;

	//state
	protected bool paused;

	Transform _transform;
	RectTransform _rect;

	PlayerData _data;

	public int CurUpgraPrice { get; set; }

	public int _upgraNumber { get; set; }

	void Start ()
	{
		CurUpgraPrice = priceUpgrade1;
		_transform = transform;
		_rect = GetComponent<RectTransform> ();

		_data = FindObjectOfType<PlayerData> ();
		if (_data.levelToPlay != 997) {
			// With the defaults, 25 ticks a second of 5 each take money from 100 to 500 in about
			// 3.2 seconds.
			InvokeRepeating ("IncreaseMoney", 0f, increRate);
		} else {
			print ("arena mode");
		}
	}

	public void BuyUnitDiaplay ()
	{
		_Text.text = MathP.Rounding (CurrentMoney) + "/" + MaxMoney;	
	}

	void IncreaseMoney ()
	{

		if (!paused) {
			if (CurrentMoney < MaxMoney) {
				CurrentMoney += MoneyUp;
				// hien thi nut upgra
				if (_upgraNumber == 0 && CurrentMoney >= priceUpgrade1 || _upgraNumber == 1 && CurrentMoney >= priceUpgrade2) {
					if (!UpgraBaseBT.activeSelf)
						UpgraBaseBT.SetActive (true);
				} else {
					if (UpgraBaseBT.activeSelf)
						UpgraBaseBT.SetActive (false);
				}
			}

			foreach (var card in _TaskBar.allUnitCard) {
				card.DisplayMoney ();
			}
		}

		// Runs even while paused, so money pushed past MaxMoney elsewhere is pulled back; e.g. 498
		// + 5 gives 503, clamped and shown as 500.
		CurrentMoney = Mathf.Clamp (CurrentMoney, 0, MaxMoney);
		_Text.text = MathP.Rounding (CurrentMoney) + "/" + MaxMoney;	
	}

	/// <summary>
	/// events game
	/// </summary>
	void OnPauseGame ()
	{
		paused = true;
	}

	/// <summary>
	/// Raises the resume game event.
	/// </summary>
	void OnResumeGame ()
	{
		paused = false;
	}

	public void AddMoneyEffect (int money)
	{
		RectTransform effect = ObjectPoolManager.CreatePooled (_Effect, Vector2.zero, Quaternion.identity).GetComponent<RectTransform> ();
		RectTransform goldEffect = ObjectPoolManager.CreatePooled (_GoldEffect, Vector2.zero, Quaternion.identity).GetComponentInChildren<RectTransform> ();

		goldEffect.SetParent (_transform);	
		effect.SetParent (_transform);	
		// the text is gold

		Text text = goldEffect.GetComponent<Text> ();
		text.color = _Color;

		text.text = "+" + MathP.Rounding (money) + "g";
		goldEffect.anchoredPosition = _Text.rectTransform.anchoredPosition;
		goldEffect.localScale = _Text.rectTransform.localScale;
		effect.anchoredPosition = new Vector2 (-34.5f, 8);
		effect.localScale = _rect.localScale / 2;

		_effect.Add (effect);
		_goldEffect.Add (goldEffect);

		Invoke ("DesGold", 0.5f);
	}

	void DesGold ()
	{
		// Each AddMoneyEffect schedules one DesGold, so both lists drain oldest first in step with
		// the calls.
		RectTransform g = _goldEffect [0];
		_goldEffect.RemoveAt (0);
		ObjectPoolManager.DestroyPooled (g.gameObject);

		g = _effect [0];
		_effect.RemoveAt (0);
		ObjectPoolManager.DestroyPooled (g.gameObject);
	}

	void FixedUpdate ()
	{
		foreach (RectTransform item in _goldEffect) {
			item.anchoredPosition = new Vector2 (item.anchoredPosition.x, item.anchoredPosition.y + 1);
		}
	}

}
