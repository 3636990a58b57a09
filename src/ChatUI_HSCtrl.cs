using UnityEngine;

/// <summary>
/// The chat shown on the world screen: the small window of recent lines and the horn line.
/// </summary>
public class ChatUI_HSCtrl : MonoBehaviour
{
    public ChatUI_SmallChatRecord smallChatRecord;
    public ChatUI_HornChatRecord hornChatRecord;
}
