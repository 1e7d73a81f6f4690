using UnityEngine;

/// <summary>
/// Also runs in the editor, so edit-mode moves get clamped.
/// </summary>
[ExecuteInEditMode]
public class TargetShadow : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// Pins world height to -5 each frame, keeping x and z.
		transform.position = new Vector3(
			transform.position.x,
			GameSettings.GROUND_Y,
			transform.position.z
		);
	}
}
