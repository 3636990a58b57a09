public enum NewGuideStep
{
    None,
    GuideDance,
    GuideTradition,
    GuideOsu,
    GuideTaiko,
    GuideHorn,
    GuidePhoto,
    GuideMall,
}

/// <summary>
/// The new player's guide: the quest state (4 and above: done), the current step, and whether the
/// way is blocked until the step is done.
/// </summary>
public class NewGuideData
{
    public static int m_GuideQuestState = 0;
    public static NewGuideStep m_CurrentGuideStep = NewGuideStep.None;
    public static bool m_GuideBlocking = false;
}
