/// <summary>
/// Bonus levels from None through Lv5, numbered zero to five.
/// </summary>
public enum ContinuousBeatBonus
{
    None,
    Lv1,
    Lv2,
    Lv3,
    Lv4,
    Lv5,
}
