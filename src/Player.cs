using UnityEngine;

/// <summary>
/// The player object that GameManager can hold.
/// </summary>
public class Player : MonoBehaviour {
}
