/// <summary>
/// Request whose body is the level as four little-endian bytes, low half first.
/// </summary>
public class GameMsg_C2S_GetUCVIPStatue : GameMsgBase
{
    public int level;

    public GameMsg_C2S_GetUCVIPStatue() : base((ushort)GameMsgType.MSG_C2S_GetUCVIPStatue)
    {
    }

    public override bool doEncode(NetWriteBuffer DataOut)
    {
        DataOut.PutInt(level);
        return true;
    }
}
