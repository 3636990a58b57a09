/// <summary>
/// Request with an empty body; only its message id is sent.
/// </summary>
public class GameMsg_C2S_GetBindActivationInfo : GameMsgBase
{
    public GameMsg_C2S_GetBindActivationInfo() : base((ushort)GameMsgType.MSG_C2S_GetBindActivationInfo)
    {
    }
}
