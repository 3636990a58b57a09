using UnityEngine;

/// <summary>
/// The time egg button: shown while the player has time eggs buried.
/// </summary>
public class TimeEggBtn_Ctrl : MonoBehaviour
{
    public static int s_TimeEggCount = 0;

    [SerializeField]
    private GameObject m_Button;

    public void Init()
    {
        m_Button.SetActive(s_TimeEggCount > 0);
    }
}
