/*
 * Regenerates mana every frame up to a cap, turns the two bases' hit points into fill amounts on
 * their health images, and shows the hero count as "current/max". OnPauseGame and OnResumeGame set
 * a flag that makes Update return early, which freezes both mana regeneration and the health bars.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerIngame : MonoBehaviour {
    
    public int _CurNumberHero;
    public Text _HeroNumber;
    public InforUnitBar LeftBase;
    public InforUnitBar RightBase;
    public Image LeftHealth;
    public Image RighHealth;
    
    public float maxMana = 100;
    public float recoveryManaSpeed = 5;
    public float currentMana = 100;
    public int _MaxHero = 1;
    [HideInInspector]
    public HeroCardSlot[] _HeroCard = new HeroCardSlot[3]; 

    void Start()
    {
        // Only x is reset to 0; the object keeps its y and z.
        transform.position = new Vector3(0, transform.position.y, transform.position.z);
        for(int i = 0; i< _HeroCard.Length; i++)
        {
            _HeroCard[i] = new HeroCardSlot();
        }

    }
    private bool paused;
	protected float w;
    // Update is called once per frame
    void Update () {

        if (paused)
            return;

        if (currentMana < maxMana)
        {
            // Regeneration scales with frame time: at a speed of 5 and a frame of 0.02 s, each
            // frame adds 0.1 mana, so refilling from 0 to 100 takes 20 seconds.
            currentMana += recoveryManaSpeed * Time.deltaTime;
        }
        // The clamp trims any overshoot from the last addition and also raises negative values
        // back to 0.
        currentMana = Mathf.Clamp(currentMana, 0f, maxMana);
       
        //Health

        LeftHealth.fillAmount = 1F * LeftBase.curHP / LeftBase.maxHP;
        // The 1F factor makes both health divisions float instead of integer. For example, 30 of
        // 120 HP gives a fill of 0.25.
        RighHealth.fillAmount = 1F * RightBase.curHP / RightBase.maxHP;
    }

    public void FullHero()
    {

    }

    void OnPauseGame()
    {
        paused = true;
    }

    void OnResumeGame()
    {
        paused = false;
    }

    public void ShowCurHero()
    {
        // The label is left unchanged while ApLoadLevel.ChangeScene is true.
        if (!ApLoadLevel.ChangeScene)
        {
            _HeroNumber.text = _CurNumberHero + "/" + _MaxHero;
        }
    }
}
