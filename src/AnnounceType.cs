public enum AnnounceType
{
    /// <summary>
    /// Announce is 0, so an unset AnnounceType reads as Announce.
    /// </summary>
    Announce, // 公告
    Active,   // 活动
    News,     // 新品
}
