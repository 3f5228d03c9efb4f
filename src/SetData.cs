/*
 * A button that clears all PlayerPrefs when chosen and copies the stored "gold" int into a field
 * every frame.
 */
using UnityEngine;

public class SetData : EnableBT {

    public int gold;

    protected override void ChoseBT()
    {
        base.ChoseBT();
        PlayerPrefs.DeleteAll();
        print(PlayerPrefs.GetInt("gold"));
    }

    protected override void Update()
    {
        base.Update();
        // GetInt returns 0 for a missing key, so gold reads 0 after a wipe.
        gold = PlayerPrefs.GetInt("gold");
    }
}
