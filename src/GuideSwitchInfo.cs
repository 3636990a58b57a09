/// <summary>
/// Where to come back to after a guide: the window and its tab.
/// </summary>
public class GuideSwitchInfo
{
    public UIFlag m_UIID;
    public AllSettingType m_Type;

    public GuideSwitchInfo(UIFlag uiID, AllSettingType type)
    {
        m_UIID = uiID;
        m_Type = type;
    }
}
