/*
 * Forwards each OnGUI pass to the Reporter on the same GameObject, which is fetched once in Awake.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{
    private Reporter reporter;

    private void Awake()
    {
        this.reporter = gameObject.GetComponent<Reporter>();
    }

    private void OnGUI()
    {
        this.reporter.OnGUIDraw();
    }
}
