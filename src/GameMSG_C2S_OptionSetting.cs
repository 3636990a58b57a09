/// <summary>
/// Request with id 1401 whose body is two bytes: the option, then its state.
/// </summary>
public class GameMSG_C2S_OptionSetting : GameMsgBase
{
    public byte m_nOption;
    public byte m_bState;

    public GameMSG_C2S_OptionSetting() : base(1401)
    {
    }

    public override bool doEncode(NetWriteBuffer DataOut)
    {
        DataOut.PutByte(m_nOption);
        DataOut.PutByte(m_bState);
        return true;
    }
}
