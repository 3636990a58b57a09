/// <summary>
/// Holds one static instance of each of four activity states, each created when the class is first
/// used.
/// </summary>
public class AllActivityData
{
    public static OnLineTimeInfo m_OnLineTimeInfo = new OnLineTimeInfo();
    public static ChargeRewardActivity m_ChargeRewardInfo = new ChargeRewardActivity();
    public static SpendRewardActivity m_SpendRewardInfo = new SpendRewardActivity();
    public static ItemRewardActivity m_ItemRewardInfo = new ItemRewardActivity();
}
