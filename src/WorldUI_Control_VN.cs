using UnityEngine;

/// <summary>
/// The world window's buttons of the Vietnamese version, shown on that platform only.
/// </summary>
public class WorldUI_Control_VN : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_VNButtons = new GameObject[0];

    public void InitData()
    {
        foreach (GameObject button in m_VNButtons)
        {
            button.SetActive(GlobalValue.s_Platform == Platform_Type.YUENAN);
        }
    }
}
