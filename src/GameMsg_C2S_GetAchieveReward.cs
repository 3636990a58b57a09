/*
 * Achievement reward request: the constructor passes the reward message ID to the base, and
 * doEncode writes only the achievement ID.
 */
using UnityEngine;

public class GameMsg_C2S_GetAchieveReward : GameMsgBase
{
    public ushort m_nAchieveID;

    public GameMsg_C2S_GetAchieveReward()
        : base((ushort)GameMsgID_Achieve.MSG_GetAchieveReward)
    {
        m_nAchieveID = 0;
    }

    public override bool doEncode(NetWriteBuffer DataOut)
    {
        DataOut.PutUShort(m_nAchieveID);
        return true;
    }
}
