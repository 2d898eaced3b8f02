using UnityEngine;

/// <summary>
/// On a washing tool's parent; the tools switch it on and off while they run their steps.
/// </summary>
public class ToolController : MonoBehaviour {
}
