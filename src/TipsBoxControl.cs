using UnityEngine;

/// <summary>
/// The message box: shows a text with OK, or with Yes and No. OK and Yes close it and call the
/// callback; No only closes it.
/// </summary>
public class TipsBoxControl : UIWnd
{
    private class TipsBoxParam
    {
        public string m_Text;
        public Callback m_Callback;
        public bool m_IsYesNo;
    }

    [SerializeField]
    private UILabel m_Content;
    [SerializeField]
    private GameObject m_BtnNo;

    private Callback m_Callback;

    public static void ShowOKTipsBox(string text)
    {
        ShowOKTipsBox(text, null);
    }

    public static void ShowOKTipsBox(string text, Callback callback)
    {
        UIMgr.ShowUISync(UIFlag.UI_TipsBox, new TipsBoxParam { m_Text = text, m_Callback = callback });
    }

    public static void ShowYesNoTipsBox(string text, Callback callback)
    {
        UIMgr.ShowUISync(UIFlag.UI_TipsBox, new TipsBoxParam { m_Text = text, m_Callback = callback, m_IsYesNo = true });
    }

    public override void OnShowWnd(WndData wndData)
    {
        TipsBoxParam param = (TipsBoxParam)wndData.ExData;
        m_Content.text = param.m_Text;
        m_Callback = param.m_Callback;
        m_BtnNo.SetActive(param.m_IsYesNo);
        base.OnShowWnd(wndData);
    }

    void OnClickOK()
    {
        Callback callback = m_Callback;
        UIMgr.HideUI(UIID);
        if (callback != null)
        {
            callback();
        }
    }

    void OnClickNo()
    {
        UIMgr.HideUI(UIID);
    }
}
