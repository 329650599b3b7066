using UnityEngine;

/// <summary>
/// The game's sound component on the HUD camera. The joystick looks it up; no member of it is called.
/// </summary>
public class AudioScript : MonoBehaviour {
}
