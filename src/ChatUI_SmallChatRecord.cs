/*
 * On refresh, writes every shared chat record into its label, one per line; no records give empty
 * text.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatUI_SmallChatRecord : MonoBehaviour
{
    public static List<string> s_Records = new List<string>();

    [SerializeField]
    private UILabel m_Label;

    public void RefreshSmallWindowList()
    {
        m_Label.text = string.Join("\n", s_Records);
    }
}
