/*
 * Plays a flash over a HUD element by stepping _Flash through the textures in
 * _TaskBar._flastSkill. StartAlert copies this element's scale to _Flash and shows it. Update then
 * runs only one ChangeFL coroutine at a time, gated by _AllowChange.
 */
using UnityEngine;
using System.Collections;

public class CashSkillAlert : HUBControl {
    public TaskBar _TaskBar;
    public HUBControl _Flash;

    private bool _Alert;
    private int _index;
    private bool _AllowChange = true;

    protected override void Start()
    {
        base.Start();
    }

    public void StartAlert()
    {
        _Flash.scaleX = scaleX;
        _Flash.scaleY = scaleY;
        _Flash.ST();
        _Flash._OnGUI = true;
        _Alert = true;
    }

    public void EndAlert()
    {
        _Flash._OnGUI = false;
        _index = 0;
        _Alert = true;
    }


    protected override void Update()
    {
        if (_Alert && _AllowChange)
        {
            _AllowChange = false;
            base.Update();

            StartCoroutine(ChangeFL());
        }
      
    }

    /// <summary>
    /// Every 0.045 s it moves to the next texture. After the last one it hides the flash and wraps
    /// to 0, so with three textures the index runs 1, 2, 0.
    /// </summary>
    IEnumerator ChangeFL()
    {
        yield return new WaitForSeconds(0.045f);

        if (_index < _TaskBar._flastSkill.Count - 1)
        {
            _index++;
        }
        else
        {
            _Flash._OnGUI = false;
            _index = 0;
        }

        _Flash.originImage = _TaskBar._flastSkill[_index];
        _Flash.ST();
        _AllowChange = true;

    }
}
