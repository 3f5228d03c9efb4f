/*
 * While the component is enabled, Update calls Enable. Enable shows the image and tutorial panel
 * only when Achievement.Tutorial is false, and hides them otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMenu : MonoBehaviour {

    public PlayerData _Data;
    public Image _Image;
    public TutorialPanel _Tut;
    bool _enable;

	void Update () {
        
		if(!_enable&&enabled)
        {
            _enable = false;
            Enable();
		}
	}

    void Enable()
    {
        if (Achievement.Tutorial)
        {
            _Image.enabled=_Tut.enabled = false;
        }
        else
        {
            _Image.enabled=_Tut.enabled = true;
        }
    }

}
