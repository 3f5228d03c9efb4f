using UnityEngine;
using UnityEngine.UI;

public class CardTutorial : MonoBehaviour {

	public UnitCard u{ get; set;}
	private SpellCard _spell;
	public SpellCard s{ get{ return _spell; } set{ _spell = value; } }
	
	/// <summary>
	/// u must be assigned before this runs.
	/// </summary>
	public void BuyUnit(){
		u.TutorialBuy();
	}
	
	public void CashSpell(){
		
	}

}
