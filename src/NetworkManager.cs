using UnityEngine;

/// <summary>
/// Type of an unused field in BGManager and LoadingScreen; it has no members.
/// </summary>
public class NetworkManager : MonoBehaviour {
}
