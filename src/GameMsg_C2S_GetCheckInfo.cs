/// <summary>
/// Bodiless request; encoding writes nothing, so only the id travels.
/// </summary>
public class GameMsg_C2S_GetCheckInfo : GameMsgBase
{
    public GameMsg_C2S_GetCheckInfo() : base((ushort)GameMsgType.MSG_C2S_GetCheckInfo)
    {
    }
}
