/// <summary>
/// A message between client and server: its id, and the body that doEncode writes.
/// </summary>
public class GameMsgBase
{
    public ushort m_nMsgID;

    public GameMsgBase(ushort id)
    {
        m_nMsgID = id;
    }

    public virtual bool doEncode(NetWriteBuffer DataOut)
    {
        return true;
    }
}
