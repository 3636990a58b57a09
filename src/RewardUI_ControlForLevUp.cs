/*
 * Shows the rewards for the level just reached. OnShowWnd takes a LevUpRewardParam and lists the
 * current level's items, money and bound coin. On confirm, the window either opens the generic
 * reward window with a preview of the next level's rewards or closes itself. LevUpRewardParam is a
 * plain holder whose four reward lists start empty, so they are not null unless replaced.
 */
#define UI_V3

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevUpRewardParam
{
    public ushort	            m_ThisLev;          //人物当前等级
    public int                  m_nUnLockFunID;     //升级解锁功能id
    public int		            m_ThisLevMoney;		//当前等级奖励金币和点券
    public int                  m_ThisLevBindMCoin; //当前等级奖励绑定MB
    public int                  m_ThisLevVIPMoney;  //当前等级VIP奖励幻豆
    public int                  m_ThisLevVIPBindMCoin;//当前等级VIP奖励绑定MB
    public ushort               m_NextLev;          //下一等级
    public int                  m_NextLevMoney;     //下一等级奖励金币
    public int                  m_NextLevBindMCoin; //下一等级奖励绑定MB
    public int                  m_NextLevVIPMoney;  //下一等级VIP奖励幻豆
    public int                  m_NextLevVIPBindMCoin; //下一等级VIP奖励绑定MB
    public List<RewardItemElem> m_ThisLevReward = new List<RewardItemElem>();//当前等级物品奖励
    public List<RewardItemElem> m_ThisLevVIPReward = new List<RewardItemElem>();//当前等级VIP物品奖励
    public List<RewardItemElem> m_NextLevReward = new List<RewardItemElem>();//下一等级物品奖励
    public List<RewardItemElem> m_NextLevVIPReward = new List<RewardItemElem>();//下一等级VIP物品奖励


}

/// <summary>
/// wnd info of RewardUI
/// </summary>
public class RewardUI_ControlForLevUp : UIWnd
{
    #region SerializeField
    [SerializeField]
    private UILabel m_Title;
    [SerializeField]
    private UILabel m_Content;
    [SerializeField]
    private UILabel m_Remind;
    [SerializeField]
    private RewardUI_RewardList m_RewardList;
    #endregion

    #region Private
    private LevUpRewardParam m_RewardParam;
    #endregion

    #region Wnd event
    /// <summary>
    /// show wnd
    /// </summary>
    /// <param name="wndData"></param>
    public override void OnShowWnd(WndData wndData)
    {
        if (wndData != null && wndData.ExData != null)
        {
            // The cast throws if ExData holds another type; without ExData the window shows but
            // its labels and list are not updated.
            m_RewardParam = (LevUpRewardParam)wndData.ExData;
            InitInfo();
        }

        base.OnShowWnd(wndData);
    }

    /// <summary>
    /// Init ui information
    /// </summary>
    private void InitInfo()
    {
        string[] arrReplaceContent = new string[2];
        // Slot 1 carries the current level as text; for example, level 15 passes {null, "15"} to
        // "Reward_ThisLevelReward".
        arrReplaceContent[1] = m_RewardParam.m_ThisLev.ToString();
        m_Title.text = SystemTips.GetTipsContent("Reward_LevelUp");
        m_Content.text = SystemTips.GetTipsContent("Reward_ThisLevelReward", arrReplaceContent);
        m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        // Only the current level's items, money and bound coin are passed to the list, which fills
        // over frames through InitRewardItemList.
        StartCoroutine(InitRewardItemList(m_RewardParam.m_ThisLevReward, m_RewardParam.m_ThisLevMoney, m_RewardParam.m_ThisLevBindMCoin)); 
    }

    private IEnumerator InitRewardItemList(List<RewardItemElem> rewardList, int money, int bindMCoin)
    {
        IEnumerator itor = m_RewardList.InitItemList(rewardList, money, bindMCoin);
        while (itor.MoveNext())
        {
            yield return null;
        }
    }
    #endregion

    #region UI event
    private void OnClickConfirmBtn()
    {
        // When m_NextLev is 0 the window just closes. Otherwise the next level's rewards are
        // packed into a LevelUp RewardWndParam, whose m_str is the next level number that
        // RewardUI_Control substitutes into "Reward_NextLevelReward".
        if (m_RewardParam.m_NextLev>0)
        {
            RewardWndParam RewardParm = new RewardWndParam();
            RewardParm.m_type = RewardWndType.LevelUp;
            RewardParm.m_str = m_RewardParam.m_NextLev.ToString();
            RewardParm.m_rewards = m_RewardParam.m_NextLevReward;
            // The int amounts are cast to uint, so only non-negative values carry over unchanged;
            // 500 stays 500.
            RewardParm.AddMoney(Money_Type.GoldCoin, (uint)m_RewardParam.m_NextLevMoney);
            RewardParm.AddMoney(Money_Type.MBbind, (uint)m_RewardParam.m_NextLevBindMCoin);
            UIMgr.ShowUISync(UIFlag.UI_Reward, RewardParm, this.UIID);
        }
        else
        {
            UIMgr.HideUI(UIID);
        }
    }
    #endregion
}
