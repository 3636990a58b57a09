/// <summary>
/// Server reply for a failed option change, carrying an error text.
/// </summary>
public class GameMSG_S2C_OptionSettingFail : GameMsgBase
{
    public string m_strErr = string.Empty;

    public GameMSG_S2C_OptionSettingFail() : base((ushort)GameMsg_S2C.MSG_OPTIONSETTINGFAIL)
    {
    }
}
