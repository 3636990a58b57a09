/// <summary>
/// Server message with the fixed id 1319, carrying a new level.
/// </summary>
public class GameMsg_S2C_RefreshLevel : GameMsgBase
{
    public ushort nLevel;

    public GameMsg_S2C_RefreshLevel() : base(1319)
    {
    }
}
