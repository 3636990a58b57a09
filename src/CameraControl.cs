using UnityEngine;

/// <summary>
/// Holds the scene's camera; a fixed camera turns this component's enabled flag off.
/// </summary>
public class CameraControl : MonoBehaviour
{
    public Camera TargetCamera;
}
