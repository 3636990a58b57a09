/// <summary>
/// Message id 5889; its encoding writes no payload and always succeeds.
/// </summary>
public class GameMsg_C2S_GetAchieveList : GameMsgBase
{
	public GameMsg_C2S_GetAchieveList() : base(5889)
	{
	}

	public override bool doEncode( NetWriteBuffer DataOut )
	{
		return true;
	}
}
