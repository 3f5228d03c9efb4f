using UnityEngine;
using UnityEngine.UI;

public class CardTutorial : MonoBehaviour {

	public UnitCard unitCard{ get; set;}
	private SpellCard _spell;
	public SpellCard spellCard{ get{ return _spell; } set{ _spell = value; } }
	
	/// <summary>
	/// unitCard must be assigned before this runs.
	/// </summary>
	public void BuyUnit(){
		unitCard.TutorialBuy();
	}
	
	public void CashSpell(){
		
	}

}
