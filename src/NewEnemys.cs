/*
 * Stacks new-enemy entries in a vertical column, spaced by a step that depends on screen width.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewEnemys : MonoBehaviour {

    public List<NewEnemy> Enemys = new List<NewEnemy>();
    private float _DisY;
    float _posY;
    void Start()
    {
        if (Screen.width < 1920)
        {
            _DisY = 37;
        }
        else
        {
            _DisY = 74;
        }
    }
    public void ShowEnemyInfo(NewEnemy enemy)
    {
        Enemys.Add(enemy);
        _posY += _DisY;
        // On a 1280-wide screen, for example, _DisY is 37, so x is 640 − 18.5 = 621.5 and the
        // first two entries sit at y 37 and 74.
        enemy.ChangePosition(new Vector2(Screen.width / 2f - _DisY / 2, _posY));
    }

    public void RemoveEnemyInfo(NewEnemy enemy)
    {
        Enemys.Remove(enemy);
        float dis = 0;
        // The remaining entries are placed again from one step upward in list order, which closes
        // the gap.
        foreach (NewEnemy a in Enemys)
        {
            dis += _DisY;
            a.ChangePosition(new Vector2(Screen.width / 2f - _DisY/2, dis));
        }
        _posY -= _DisY;
    }
}
