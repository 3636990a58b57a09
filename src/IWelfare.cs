public enum EWelfareType
{
    Checkin,
    ThemeCheckin,
    ZeroGiftCheckin,
    FriendDayCheckin,
    MonthCheckin,
    FestivalCheckin,
    TaskAutoReward,
    FirstVip,
    GrowFound,
    PlatformOneYuan,
    WelfareTypeMax,
}

/// <summary>
/// A welfare: whether it is open, and whether it has something to take.
/// </summary>
public interface IWelfare
{
    bool IsOpening();
    bool GetState();
}
