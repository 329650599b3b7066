using UnityEngine;

/// <summary>
/// Kill tally: SharkAttack adds one at the slot named by the PlayerPrefs value "object_no". The scene
/// sets its length.
/// </summary>
public class NoOfKilled : MonoBehaviour {
	public int[] NoOf_Killed;
}
