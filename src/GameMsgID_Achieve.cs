public enum GameMsgID_Achieve : ushort
{
    MSG_GetAchieveList = 5889,
    MSG_GetAchieveReward,
}
