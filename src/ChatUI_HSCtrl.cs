/*
 * Links the small chat and horn record views as public references.
 */
using UnityEngine;

public class ChatUI_HSCtrl : MonoBehaviour
{
    public ChatUI_SmallChatRecord smallChatRecord;
    public ChatUI_HornChatRecord hornChatRecord;
}
