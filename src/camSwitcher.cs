using UnityEngine;

/// <summary>
/// Camera follower: while enabled, it keeps the camera on cameraTarget every frame. WaterHandler
/// clears the target and disables it when the player falls in water.
/// </summary>
public class camSwitcher : MonoBehaviour
{
    public Transform cameraTarget;

    void LateUpdate()
    {
        if (cameraTarget)
        {
            transform.SetPositionAndRotation(cameraTarget.position, cameraTarget.rotation);
        }
    }
}
