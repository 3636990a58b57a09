public enum ActivityType
{
    /// <summary>
    /// Implicit values count up from 0, with Activity_None as default; add kinds only at the end or
    /// later kinds renumber.
    /// </summary>
    Activity_None,          // 无
    Activity_ChargeReward,  // 充值奖励
    Activity_ItemReward,
    Activity_HourlyOnline,  // 整点奖励
    Activity_PlainText,     // 公告
    Activity_CDKey,         // 兑换码
    Activity_FestivalFreeGift,  // 节日免费礼物
    Activity_FestivalWish,      // 节日祝愿
    Activity_FestivalBless,     // 节日祝福
    Activity_OnLineTime,        // 在线时长
    Activity_BindActivation,
    Activity_Fresher,           // 新人活动
    Activity_Proprietary,       // 专属活动
    Activity_MallShare,         // 商城分享
    Activity_StudioShare,       // 工作室分享
    Activity_SpendReward,      // 消耗奖励
};
