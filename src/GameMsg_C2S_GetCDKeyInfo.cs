/// <summary>
/// Request carrying no body; the message id alone asks the server.
/// </summary>
public class GameMsg_C2S_GetCDKeyInfo : GameMsgBase
{
    public GameMsg_C2S_GetCDKeyInfo() : base((ushort)GameMsgType.MSG_C2S_GetCDKeyInfo)
    {
    }
}
