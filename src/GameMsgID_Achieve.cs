/// <summary>
/// A ushort message id for the achievement reward request.
/// </summary>
public enum GameMsgID_Achieve : ushort
{
    MSG_GetAchieveReward = 5890,
}
