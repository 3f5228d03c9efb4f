/*
 * Handles a menu button press. A half-second lock blocks repeat presses, then the button can clear
 * the chosen unit and skill cards and save. It then either asks the ApLoadLevel on MenuControl to
 * switch panels, or reloads mainMenu with the target menu name stored on PlayerCustom.
 */
using UnityEngine;

public class LoadMenu : MonoBehaviour
{

    public SoundControl _MenuControl;
    public string _TargetMenu;
    public string _CurentMenu;
    public bool _ResetInventory;
    public bool _MustSave;
    public bool _LoadScene;
    public bool Lock { get; set; }

    protected PlayerData _PlayerCustom;
    /// <summary>
    /// This is static, so one press locks every LoadMenu instance until Delay or a scene load
    /// clears it.
    /// </summary>
    public static bool _Delay;

    protected virtual void Start()
    {
        _PlayerCustom = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
        _Delay = false;
    }

    public void Load()
    {
        if (!_Delay && !Lock)
        {
            _Delay = true;
            Invoke("Delay", 0.5f);
            if (_MenuControl)
            {
                _MenuControl.PlayButton();
            }
            if (_ResetInventory)
            {
                _PlayerCustom.cardUnitUse.Clear();
                _PlayerCustom.cardSkillUse.Clear();
            }
            if (_MustSave)
            {
                SaveGame.Save();
            }
            if (!_LoadScene)
            {
                ApLoadLevel Ap_Load = GameObject.Find("MenuControl").GetComponent<ApLoadLevel>();
                Ap_Load.LoadMenu(_CurentMenu, _TargetMenu, false);
            }
            else
            {
                _PlayerCustom.menuLoad = _TargetMenu;
                // PlayerData must outlive the reload so that mainMenu can read menuLoad.
                DontDestroyOnLoad(_PlayerCustom);
                Application.LoadLevel("mainMenu");
                ApLoadLevel.ChangeScene = true;
            }
        }
    }

    void Delay()
    {
        _Delay = false;
    }

    void OnLevelWasLoaded()
    {
        CancelInvoke();
        _Delay = false;
    }

}
