public enum GameMsg_S2C
{
    MSG_OPTIONSETTINGSUC = 1402,
    MSG_OPTIONSETTINGFAIL,
}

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

public class GameMSG_S2C_OptionSettingSuc : GameMsgBase
{
    public byte m_nOption;
    public byte m_bState;

    public GameMSG_S2C_OptionSettingSuc() : base((ushort)GameMsg_S2C.MSG_OPTIONSETTINGSUC)
    {
    }
}

public class GameMSG_S2C_OptionSettingFail : GameMsgBase
{
    public string m_strErr = string.Empty;

    public GameMSG_S2C_OptionSettingFail() : base((ushort)GameMsg_S2C.MSG_OPTIONSETTINGFAIL)
    {
    }
}
