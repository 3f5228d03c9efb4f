using UnityEngine;

/// <summary>
/// The base upgrade button (PauseGameBT.bBase), which MoneyControl shows once the gold reaches the
/// upgrade's price. A tap with enough gold pays CurUpgraPrice, counts the upgrade and makes
/// priceUpgrade2 the next price. Each upgrade adds the price paid to MaxMoney and the starting
/// MoneyUp to MoneyUp, so the income of 2 a tick becomes 4, then 6.
/// </summary>
public class UpgraBase : MonoBehaviour {
	public MoneyControl _Money;
	float _moneyUp;

	void Start(){
		_moneyUp = _Money.MoneyUp;
	}

	public void Upgra(){
		if(_Money.CurrentMoney < _Money.CurUpgraPrice)
			return;
		_Money.CurrentMoney -= _Money.CurUpgraPrice;
		_Money.MaxMoney += _Money.CurUpgraPrice;
		_Money.MoneyUp += _moneyUp;
		_Money._upgraNumber++;
		_Money.CurUpgraPrice = _Money.priceUpgrade2;
		_Money.BuyUnitDiaplay();
		gameObject.SetActive(false);
	}
}
