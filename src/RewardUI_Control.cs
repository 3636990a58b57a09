/*
 * Shows a generic reward window. OnShowWnd takes a RewardWndParam from the window data and may run
 * an intro animation on a separate camera. It then fills the title, content and reminder labels
 * according to the reward type, and hands the parameter to RewardUI_RewardList, which fills its
 * item slots over several frames. PlayAnimation makes the camera swap and FinishPlayAnimation
 * undoes it; FinishPlayAnimation is also passed as the animation callback, so the UI camera comes
 * back when an animation ends or its setup fails. Both buttons close the window through UIMgr.
 */
#define UI_V3

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// wnd info of RewardUI
/// </summary>
public class RewardUI_Control : UIWnd
{
#region SerializeField

    /// <summary>
    /// m_UICamera draws the normal window. It is disabled while m_AniCamera's object is active for
    /// the intro animation, and FinishPlayAnimation re-enables it.
    /// </summary>
    [SerializeField]
    private Camera m_UICamera;
    [SerializeField]
    private Camera m_AniCamera;
    [SerializeField]
    private UILabel m_Title;
    [SerializeField]
    private UILabel m_Content;
    [SerializeField]
    private UILabel m_Remind;
    /// <summary>
    /// Fills item slots from the parameter's items, money rewards and extra data;
    /// InitRewardItemList steps it one frame at a time.
    /// </summary>
    [SerializeField]
    private RewardUI_RewardList m_RewardList;
    /// <summary>
    /// Receives FinishPlayAnimation as the completion callback for the box and lantern animations.
    /// </summary>
    [SerializeField]
    private RewardUI_AnimationControl m_AnimationCon;

#endregion

    /// <summary>
    /// Holds the parameter from the last OnShowWnd that carried data. PlayAnimation, InitInfo and
    /// the list fill all read it, so it must be assigned before they run. If a later show arrives
    /// without ExData, the previous value stays.
    /// </summary>
    private RewardWndParam m_RewardParam;

#region Private

    /// <summary>
    /// A copy of m_RewardParam.m_type taken at show time; InitInfo branches on it.
    /// </summary>
    private RewardWndType m_RewardType;

#endregion

#region Wnd event

    /// <summary>
    /// show wnd
    /// </summary>
    /// <param name="wndData"></param>
    public override void OnShowWnd(WndData wndData)
    {
        // If WndData or its ExData is missing, the animation and label setup are skipped, and the
        // labels and list keep what the last show left. The base class is still notified either
        // way.
        if (wndData != null && wndData.ExData != null)
        {
            // The cast throws if ExData holds any type other than RewardWndParam.
            m_RewardParam = (RewardWndParam)wndData.ExData;
            m_RewardType = m_RewardParam.m_type;

            // PlayAnimation runs before InitInfo and reads m_RewardParam, so the assignment above
            // has to come first; the labels are then filled while the animation camera may still
            // be active.
            PlayAnimation(m_RewardParam.m_PlayAni);
            InitInfo();
        }
        base.OnShowWnd(wndData);
    }

    public override void OnHideWnd()
    {
        // 隐藏奖励界面时隐藏排行榜奖励标记
        Messenger<bool>.Broadcast("ShowRewardViewInRanking", false, MessengerMode.DONT_REQUIRE_LISTENER);

        base.OnHideWnd();
    }

    /// <summary>
    /// Init ui information
    /// </summary>
    private void InitInfo()
    {
        // This is the substitution array for most branches. Slot 0 is left null and slot 1 carries
        // m_str, like the inline arrays further down, which also put their value at index 1. For
        // example, a LevelUp parameter with m_str "12" passes {null, "12"} to
        // "Reward_NextLevelReward".
        string[] arrReplaceContent = new string[2];
        arrReplaceContent[1] = m_RewardParam.m_str;
        // Each reward type picks a fixed set of tip keys for the title, content and reminder. A
        // type that matches no branch sets no label, so the labels keep their earlier text, but
        // the item list below is still rebuilt. OnlineTime_NotYetGet, PuzzleInfo and
        // LanternStarReward blank m_Remind explicitly so that no reminder from an earlier show
        // remains.
        if (m_RewardType == RewardWndType.OnlineTime_NotYetGet)
        {
            m_Title.text = SystemTips.GetTipsContent("Rewaed_OnLineTime");

            m_Content.text = SystemTips.GetTipsContent("Rewaed_TimeNotCome",arrReplaceContent);
            m_Remind.text = string.Empty;
        }
        else if (m_RewardType == RewardWndType.OnlineTime_AlreadyGet)
        {
            m_Title.text = SystemTips.GetTipsContent("Rewaed_OnLineTime");
            m_Content.text = SystemTips.GetTipsContent("Rewaed_TimeUp", arrReplaceContent);

            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.HourlyBasis)
        {
            m_Title.text = SystemTips.GetTipsContent("Reward_HourlyBasis");
            m_Content.text = SystemTips.GetTipsContent("Reward_HBContent", arrReplaceContent);

            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.LevelUp)
        {
            m_Title.text = SystemTips.GetTipsContent("Reward_LevelUp");
            m_Content.text = SystemTips.GetTipsContent("Reward_NextLevelReward", arrReplaceContent);

            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.FirstRecharge)
        {
            m_Title.text = SystemTips.GetTipsContent("Reward_FirstRecharge");
            m_Content.text = SystemTips.GetTipsContent("Reward_FirstReward");

            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.SignInPackage)
        {
            m_Title.text = SystemTips.GetTipsContent("Signin_Package");
            m_Content.text = SystemTips.GetTipsContent("Signin_PackageReward", arrReplaceContent);

            m_Remind.text = SystemTips.GetTipsContent("Reward_RemindBagFull");
        }
        else if (m_RewardType == RewardWndType.OpenBox)
        {
            m_Title.text = SystemTips.GetTipsContent("MsgBox_OpenBox_Title");
            m_Content.text = SystemTips.GetTipsContent("MsgBox_OpenBox_Content", arrReplaceContent);

            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.OpenPackage)
        {
            m_Title.text = SystemTips.GetTipsContent("MsgBox_OpenPackage_Title");
            m_Content.text = SystemTips.GetTipsContent("MsgBox_OpenPackage_Content", arrReplaceContent);
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.VIPLevelUp)
        {
            m_Title.text = SystemTips.GetTipsContent("Reward_LevelUp");
            m_Content.text = SystemTips.GetTipsContent("MsgBox_VIPLevelUp_Content", arrReplaceContent);
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.RoomEndReward || m_RewardType == RewardWndType.LanternEndStageReward)
        {
            // RoomEndReward and LanternEndStageReward share this text. The list adds lantern piece
            // icons from the extra data only for LanternEndStageReward.
            m_Title.text = SystemTips.GetTipsContent("RoomEndReward_Title");
            m_Content.text = SystemTips.GetTipsContent("RoomEndReward_Conent");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.FestivalFreeGift)
        {
            m_Title.text = SystemTips.GetTipsContent("Festival_Title");
            m_Content.text = SystemTips.GetTipsContent("Festival_Content");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.FestivalWish)
        {
            m_Title.text = SystemTips.GetTipsContent("Festival_Wish_Title");
            m_Content.text = SystemTips.GetTipsContent("Festival_Content_1");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.BlessReward)
        {
            m_Title.text = SystemTips.GetTipsContent("Festival_BlessTitle");
            m_Content.text = SystemTips.GetTipsContent("Festival_BlessFriend_Suc");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.LuckDraw)
        {
            m_Title.text = SystemTips.GetTipsContent("LuckDraw_Title");
            m_Content.text = SystemTips.GetTipsContent("LuckDraw_Content");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.PuzzleInfo)
        {
            m_Title.text = SystemTips.GetTipsContent("Puzzle_Title");
            m_Content.text = SystemTips.GetTipsContent("Puzzle_Info", arrReplaceContent);
            m_Remind.text = string.Empty;
        }
        else if (m_RewardType == RewardWndType.PuzzleReward)
        {
            m_Title.text = SystemTips.GetTipsContent("Puzzle_Title");
            m_Content.text = SystemTips.GetTipsContent("Puzzle_Reward", arrReplaceContent);
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.SecurityQuiz)
        {
            m_Title.text = SystemTips.GetTipsContent("Security_Title");
            m_Content.text = SystemTips.GetTipsContent("Security_Reward", arrReplaceContent);
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.FresherReward)
        {
            m_Title.text = SystemTips.GetTipsContent("FresherReward_Title");
            m_Content.text = SystemTips.GetTipsContent("FresherReward_Reward");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if(m_RewardType == RewardWndType.UCVIPReward)
        {
            // UCVIPReward reads two privilege strings from m_ReservedData, which must be a
            // string[] because the cast throws for any other non-null type. They go into slots 1
            // and 2 of the substitution array. If the data is null or has fewer than two entries,
            // m_Content is not set and keeps its previous text.
            m_Title.text = SystemTips.GetTipsContent("UcVIPPricilegeTitle");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
            if(m_RewardParam != null)
            {
                string[] pPrivilege = (string[])m_RewardParam.m_ReservedData;
                if (pPrivilege != null && pPrivilege.Length >= 2)
                {
                    string sContent = SystemTips.GetTipsContent("UcVIPDetailContent", new string[] { string.Empty, pPrivilege[0], pPrivilege[1] });
                    m_Content.text = sContent;
                }
            }
        }
        else if (m_RewardType == RewardWndType.Recompenstate)
        {
            // Recompenstate takes the title and content verbatim from entries 0 and 1 of the
            // string[] in m_ReservedData instead of looking up tip keys. With null data or fewer
            // than two entries, only the reminder is set.
            string[] temp = (string[])m_RewardParam.m_ReservedData;
            if (temp != null && temp.Length >= 2)
            {
                m_Title.text = temp[0];
                m_Content.text = temp[1];
            }
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.DanceGroupActivityReward)
        {
            m_Title.text = SystemTips.GetTipsContent("DanceGroup_ActivityRewardTitle");
            m_Content.text = SystemTips.GetTipsContent("DanceGroup_ActivityRewardContent");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.DanceGroupActivityRewardGain)
        {
            m_Title.text = SystemTips.GetTipsContent("DanceGroup_ActivityRewardTitle");
            m_Content.text = SystemTips.GetTipsContent("DanceGroup_ActivityRewardGainContent");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.DanceGroupActivityRewardFirstLogin)
        {
            m_Title.text = SystemTips.GetTipsContent("DanceGroup_ActivityRewardTitle");
            m_Content.text = SystemTips.GetTipsContent("DanceGroup_ActivityRewardFirsLoginContent");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.LanternStarReward)
        {
            m_Title.text = SystemTips.GetTipsContent("LanternStar_RewardTitle");
            m_Content.text = SystemTips.GetTipsContent("LanternStar_RewardContent");
            m_Remind.text = string.Empty;
        }
        else if (m_RewardType == RewardWndType.LanternStarRewardGained)
        {
            m_Title.text = SystemTips.GetTipsContent("LanternStar_RewardTitle");
            m_Content.text = SystemTips.GetTipsContent("LanternStar_RewardGainedContent");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.LanternStarDustReward)
        {
            // The star dust name comes from LanternData's static m_StarDustName rather than from
            // the parameter, and it fills slot 1 of both the title and the content.
            m_Title.text = SystemTips.GetTipsContent("LanternDust_RewardTitle", new string[] { string.Empty, LanternData.m_StarDustName });
            m_Content.text = SystemTips.GetTipsContent("LanternDust_RewardContent", new string[] { string.Empty, LanternData.m_StarDustName });
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.WeddingGiftReward)
        {
            m_Title.text = SystemTips.GetTipsContent("WeddingGift_RewardTitle");
            m_Content.text = SystemTips.GetTipsContent("WeddingGift_RewardContent");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if(m_RewardType == RewardWndType.ShareReward)
        {
            m_Title.text = SystemTips.GetTipsContent("ShareStudio_RewardTitle");
            // ShareReward, OpenMutipleBox and OpenMutiplePackage show m_str as the content text
            // itself rather than substituting it into a tip.
            m_Content.text = m_RewardParam.m_str;
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.DredgeMonthCardReward)
        {
            m_Title.text = SystemTips.GetTipsContent("MonthCard_RewardTitle");
            m_Content.text = SystemTips.GetTipsContent("MonthCard_OpenSuccess");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.RenewMonthCardReward)
        {
            m_Title.text = SystemTips.GetTipsContent("MonthCard_RewardTitle");
            m_Content.text = SystemTips.GetTipsContent("MonthCard_RenewSuccess");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.OpenMutipleBox)
        {
            m_Title.text = SystemTips.GetTipsContent("MsgBox_OpenBox_Title");
            m_Content.text = m_RewardParam.m_str;
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if (m_RewardType == RewardWndType.OpenMutiplePackage)
        {
            m_Title.text = SystemTips.GetTipsContent("MsgBox_OpenPackage_Title");
            m_Content.text = m_RewardParam.m_str;
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }
        else if(m_RewardType == RewardWndType.ActivenessRewardDetail)
        {
            m_Title.text = SystemTips.GetTipsContent("Activeness_RewardDetail_Title");
            // m_ReservedData is turned into text with ToString, so the stored object supplies its
            // own string form; if the reserved data is null, this call throws.
            string rewardDesc = m_RewardParam.m_ReservedData.ToString();
            m_Content.text = SystemTips.GetTipsContent("Activeness_RewardDetail_Content", new string[] { string.Empty, rewardDesc });
            m_Remind.text = SystemTips.GetTipsContent("Reward_RemindBagFull");
        }
        else if(m_RewardType == RewardWndType.ActivenessReceiveReward)
        {
            m_Title.text = SystemTips.GetTipsContent("Activeness_ReceiveReward_Title");
            m_Content.text = SystemTips.GetTipsContent("Activeness_ReceiveReward_Content");
            m_Remind.text = SystemTips.GetTipsContent("Reward_Remind");
        }

        // The list is filled for every type, after the labels, on a coroutine so that item setup
        // can yield across frames.
        StartCoroutine(InitRewardItemList(m_RewardParam));
    }

    /// <summary>
    /// Steps the list's fill enumerator by hand and yields one frame for each step it produces, so
    /// nested item loading is spread across frames on this window's coroutine. The parameter shares
    /// its name with the field and receives the same object from InitInfo.
    /// </summary>
    private IEnumerator InitRewardItemList(RewardWndParam m_RewardParam)
    {
        IEnumerator itor = m_RewardList.InitItemList(m_RewardParam);
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    /// <summary>
    /// Swaps to the animation camera only when isPlay is true. Types without an animation, the
    /// isPlay false case, and any exception thrown inside all go straight to FinishPlayAnimation.
    /// The UI camera stays disabled past this method only when an animation was started and holds
    /// the callback.
    /// </summary>
    private void PlayAnimation(bool isPlay)
    {
        try
        {
            if (isPlay)
            {
                m_AniCamera.gameObject.SetActive(true);
                m_UICamera.enabled = false;

                // OpenBox, OpenPackage and LanternStarRewardGained animate with the reward items
                // and the value 8; the multiple-open types pass no items and 9. Both run as
                // coroutines on this window.
                if (m_RewardParam.m_type == RewardWndType.OpenBox || m_RewardParam.m_type == RewardWndType.OpenPackage || m_RewardParam.m_type == RewardWndType.LanternStarRewardGained)
                {
                    StartCoroutine(m_AnimationCon.PlayBoxAnimation(m_RewardParam.m_rewards, 8, FinishPlayAnimation));
                }
                else if(m_RewardParam.m_type == RewardWndType.LanternStarDustReward)
                {
                    m_AnimationCon.PlayLanternAnimation(FinishPlayAnimation);
                }
                else if(m_RewardParam.m_type == RewardWndType.OpenMutipleBox || m_RewardParam.m_type == RewardWndType.OpenMutiplePackage)
                {
                    StartCoroutine(m_AnimationCon.PlayBoxAnimation(null, 9, FinishPlayAnimation));
                }
                else
                {
                    // Types with no animation restore the cameras immediately after the swap
                    // above.
                    FinishPlayAnimation();
                }
            }
            else
            {
                FinishPlayAnimation();
            }
        }
        catch (Exception ex)
        {
            // Restores the cameras before logging, so a failure during animation setup still
            // leaves the window drawn by the UI camera.
            FinishPlayAnimation();
            Debug.LogError("Play box animation error." + ex);
        }
    }

    /// <summary>
    /// Undoes the swap made in PlayAnimation by hiding the animation camera's object and
    /// re-enabling the UI camera. It is called directly or as the animation's completion callback.
    /// </summary>
    private void FinishPlayAnimation()
    {
        m_AniCamera.gameObject.SetActive(false);
        m_UICamera.enabled = true;
    }

#endregion

#region UI event

    /// <summary>
    /// Confirm and close both hide this window by its own UIID and do nothing with the reward data.
    /// </summary>
    private void OnClickConfirmBtn()
    {
        UIMgr.HideUI(UIID);
    }

    private void OnClickCloseBtn()
    {
        UIMgr.HideUI(UIID);
    }

#endregion
}
