using UnityEngine;

/// <summary>
/// Follows the trackee, which Game_Handler sets to the current player every frame.
/// </summary>
public class CameraController : MonoBehaviour {
    public GameObject trackee;
    public Vector3 offset = new Vector3(0, 10, -10);

    // LateUpdate runs after the player has moved in Update.
    void LateUpdate() {
        transform.position = trackee.transform.position + offset;
    }
}
