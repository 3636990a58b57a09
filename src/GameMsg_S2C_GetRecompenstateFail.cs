/// <summary>
/// Server failure reply carrying an error text, empty by default.
/// </summary>
public class GameMsg_S2C_GetRecompenstateFail : GameMsgBase
{
    public string m_strError = string.Empty;

    public GameMsg_S2C_GetRecompenstateFail() : base((ushort)GameMsgType.MSG_S2C_GetRecompenstateFail)
    {
    }
}
