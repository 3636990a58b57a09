/*
 * Defines the reward window kinds, the currency kinds, and the parameter object a reward window is
 * opened with. The object carries the window type, a text, item rewards, an animation flag and
 * loose extra data. Money rewards enter only through AddMoney, which wraps each currency and
 * amount in a RewardMoneyElem and appends it to a private list. MoneyRewardList exposes that same
 * list.
 */
using System.Collections.Generic;

public enum RewardWndType
{
    OnlineTime_NotYetGet,
    OnlineTime_AlreadyGet,
    HourlyBasis,
    LevelUp,
    FirstRecharge,
    SignInPackage,
    OpenBox,
    OpenPackage,
    VIPLevelUp,
    RoomEndReward,
    FestivalFreeGift,
    FestivalWish,
    BlessReward,
    LuckDraw,
    PuzzleInfo,
    PuzzleReward,
    SecurityQuiz,
    FresherReward,
    UCVIPReward,
    Recompenstate,
    DanceGroupActivityReward,
    DanceGroupActivityRewardGain,
    DanceGroupActivityRewardFirstLogin,
    LanternEndStageReward,
    LanternStarReward,
    LanternStarRewardGained,
    LanternStarDustReward,
    WeddingGiftReward,
    ShareReward,
    DredgeMonthCardReward,
    RenewMonthCardReward,
    OpenMutipleBox,
    OpenMutiplePackage,
    ActivenessRewardDetail,
    ActivenessReceiveReward,
}

public enum Money_Type
{
    GoldCoin,   // 金币
    MB,         // 点券
    MBbind,     // 绑定点券
}

/// <summary>
/// What the reward window shows: its type picks the texts, m_str fills them in.
/// </summary>
public class RewardWndParam
{
    public RewardWndType m_type;
    public string m_str = string.Empty;
    public List<RewardItemElem> m_rewards = new List<RewardItemElem>();
    public bool m_PlayAni = false;
    public object m_ReservedData = null;
    public List<object> m_ExtraDataList = new List<object>();

    private List<RewardMoneyElem> m_MoneyRewardList = new List<RewardMoneyElem>();
    /// <summary>
    /// Returns the field itself, so a caller that edits the result edits this object's money
    /// rewards.
    /// </summary>
    public List<RewardMoneyElem> MoneyRewardList
    {
        get { return m_MoneyRewardList; }
    }

    /// <summary>
    /// Appends without merging: calling AddMoney(GoldCoin, 100) twice leaves two entries of 100,
    /// not one of 200.
    /// </summary>
    public void AddMoney(Money_Type moneyType, uint amount)
    {
        RewardMoneyElem elem = new RewardMoneyElem();
        elem.m_nCurrencyType = moneyType;
        elem.m_nAmount = amount;
        m_MoneyRewardList.Add(elem);
    }
}
