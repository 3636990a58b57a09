using UnityEngine;

/// <summary>
/// The horn line: shows the last message sent with a horn.
/// </summary>
public class ChatUI_HornChatRecord : MonoBehaviour
{
    public static string s_LastHorn = string.Empty;

    [SerializeField]
    private UILabel m_Label;

    public void RefreshHornWindowList()
    {
        m_Label.text = s_LastHorn;
    }
}
