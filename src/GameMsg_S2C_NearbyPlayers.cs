/// <summary>
/// Server message holding a single byte field for the info type.
/// </summary>
public class GameMsg_S2C_NearbyPlayers : GameMsgBase
{
    public byte m_LBSGetInfoType;

    public GameMsg_S2C_NearbyPlayers() : base((ushort)GameMsgType.MSG_S2C_NearbyPlayers)
    {
    }
}
