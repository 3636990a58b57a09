/// <summary>
/// The level-up reward state: whether a reward waits for its window, and whether the level-up
/// effect is playing.
/// </summary>
public class LevelUpRewardData
{
    public static bool IsNeedShowRewardWnd { get; set; }
    public static bool m_IsLevUpEffectPlaying = false;
}
