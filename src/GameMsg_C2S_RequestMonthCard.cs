/// <summary>
/// Request with no payload; sending it transmits just its id.
/// </summary>
public class GameMsg_C2S_RequestMonthCard : GameMsgBase
{
    public GameMsg_C2S_RequestMonthCard() : base((ushort)GameMsgType.MSG_C2S_RequestMonthCard)
    {
    }
}
