/// <summary>
/// Request whose body is a single byte: the location to enter.
/// </summary>
public class GameMsg_C2S_EnterZone : GameMsgBase
{
    public byte m_nLocation;

    public GameMsg_C2S_EnterZone() : base((ushort)GameMsgType.MSG_C2S_EnterZone)
    {
    }

    public override bool doEncode(NetWriteBuffer DataOut)
    {
        DataOut.PutByte(m_nLocation);
        return true;
    }
}
