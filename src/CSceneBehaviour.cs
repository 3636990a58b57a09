using UnityEngine;

/// <summary>
/// The loaded scene: its camera, its scenery and the places where players stand.
/// </summary>
public class CSceneBehaviour : MonoBehaviour
{
    public static CSceneBehaviour Current = null;

    [SerializeField]
    private GameObject m_Scenery;

    public CameraControl CameraControl;
    public StandPlayerPosition[] StandPlayerPosition;

    void Awake()
    {
        Current = this;
    }

    /// <summary>
    /// A fixed camera stops following the player.
    /// </summary>
    public void CameraFixed(bool bFixed)
    {
        CameraControl.enabled = !bFixed;
    }

    /// <summary>
    /// An empty scene hides the scenery around the stage.
    /// </summary>
    public void EmptyScene(bool bEmpty)
    {
        m_Scenery.SetActive(!bEmpty);
    }
}
