/// <summary>
/// Server reply for a successful option change, echoing option and state.
/// </summary>
public class GameMSG_S2C_OptionSettingSuc : GameMsgBase
{
    public byte m_nOption;
    public byte m_bState;

    public GameMSG_S2C_OptionSettingSuc() : base((ushort)GameMsg_S2C.MSG_OPTIONSETTINGSUC)
    {
    }
}
