using UnityEngine;

public enum AllSettingType
{
    GameSetting,
    ViewGuide,
}

/// <summary>
/// The settings window: the game settings tab and the mode guide tab. Shown with an
/// AllSettingType it opens that tab, else the game settings.
/// </summary>
public class AllSettingUI_Control : UIWnd
{
    [SerializeField]
    private UIGameSetting_Control m_GameSetting;
    [SerializeField]
    private UIViewGuide_Ctrl m_ViewGuide;

    private AllSettingType m_CurrentType = AllSettingType.GameSetting;
    public AllSettingType CurrentType
    {
        get { return m_CurrentType; }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        ShowTab(wndData.ExData is AllSettingType ? (AllSettingType)wndData.ExData : AllSettingType.GameSetting);
    }

    void OnClickGameSetting()
    {
        ShowTab(AllSettingType.GameSetting);
    }

    void OnClickViewGuide()
    {
        ShowTab(AllSettingType.ViewGuide);
    }

    private void ShowTab(AllSettingType type)
    {
        m_CurrentType = type;
        m_GameSetting.ShowGameSetting(type == AllSettingType.GameSetting);
        m_ViewGuide.ShowViewGuide(type == AllSettingType.ViewGuide);
    }
}
