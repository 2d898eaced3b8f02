using UnityEngine;

/// <summary>
/// The script on the root of each panel that GameNavigationController opens.
/// </summary>
public class BasePanel : MonoBehaviour {
}
