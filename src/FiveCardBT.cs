/*
 * Swaps which of two card rows is shown by flipping a RectTransform half a turn and messaging each
 * row's children. It also keeps a pause flag that the pause and resume messages set.
 */
using UnityEngine;
using UnityEngine.UI;
public class FiveCardBT : MonoBehaviour {

    protected bool paused;
    public RectTransform _RectTransform;
    public Transform first;
    public Transform second;

    /// <summary>
    /// Starts false, so the first ChangeRowDisplay hides the children of first and shows those of
    /// second; each later call alternates.
    /// </summary>
    bool showFirst;



    public void ChangeRowDisplay()
    {
        _RectTransform.Rotate(new Vector3(0,0,180));
        if (showFirst)
        {
            showFirst = false;
            foreach (Transform card in first.transform)
            {
                // DontRequireReceiver lets children without a Visible or Invisible handler be
                // skipped without an error.
                card.SendMessage("Visible",SendMessageOptions.DontRequireReceiver);
            }
            foreach (Transform card in second.transform)
            {
                card.SendMessage("Invisible", SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            showFirst = true;
            foreach (Transform card in first.transform)
            {
                card.SendMessage("Invisible", SendMessageOptions.DontRequireReceiver);
            }
            foreach (Transform card in second.transform)
            {
                card.SendMessage("Visible", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
   

    void OnPauseGame()
    {
        // Set GUI's pause flag
        paused = true;
    }
    void OnResumeGame()
    {
        // Clear GUI's pause flag
        paused = false;
    }

}
