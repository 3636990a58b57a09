/// <summary>
/// Empty-bodied request identified only by its message id.
/// </summary>
public class GameMsg_C2S_RechargeRewardEnable : GameMsgBase
{
    public GameMsg_C2S_RechargeRewardEnable() : base((ushort)GameMsgType.MSG_C2S_RechargeRewardEnable)
    {
    }
}
