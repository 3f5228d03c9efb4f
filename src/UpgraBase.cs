using UnityEngine;

/// <summary>
/// Type of PauseGameBT.bBase, a field nothing reads; it has no members.
/// </summary>
public class UpgraBase : MonoBehaviour {
}
