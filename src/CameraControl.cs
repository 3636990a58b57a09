using UnityEngine;

/// <summary>
/// Moves the scene's camera with the player while enabled.
/// </summary>
public class CameraControl : MonoBehaviour
{
    public Camera TargetCamera;
}
