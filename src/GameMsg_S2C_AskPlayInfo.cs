/// <summary>
/// Another player's card; role id 0 when that player is offline.
/// </summary>
public class GameMsg_S2C_AskPlayInfo : GameMsgBase
{
    public PlayerCardInfo pPlayerCardInfo = new PlayerCardInfo();

    public GameMsg_S2C_AskPlayInfo() : base((ushort)GameMsgType.MSG_S2C_GetOtherPlayerInfo)
    {
    }
}
