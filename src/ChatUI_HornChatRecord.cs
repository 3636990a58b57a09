/*
 * On refresh, shows the last horn message, held statically, in its label.
 */
using UnityEngine;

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
