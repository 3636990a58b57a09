/// <summary>
/// Request with no fields; its encoded body is empty.
/// </summary>
public class GameMsg_C2S_GetRecompenstate : GameMsgBase
{
    public GameMsg_C2S_GetRecompenstate() : base((ushort)GameMsgType.MSG_C2S_GetRecompenstate)
    {
    }
}
