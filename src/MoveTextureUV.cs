using UnityEngine;

/// <summary>
/// Moves the texture of this object's material while enabled. It starts disabled; the vehicle's
/// TriggerWithFieldObjects enables it after the material change.
/// </summary>
public class MoveTextureUV : MonoBehaviour {
	public float speed = 0.5f;

	void Update () {
		renderer.material.mainTextureOffset += new Vector2 (0, speed * Time.deltaTime);
	}
}
