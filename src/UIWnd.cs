using UnityEngine;

/// <summary>
/// A window: it registers itself with UIMgr when it wakes and waits hidden until UIMgr shows it.
/// </summary>
public class UIWnd : MonoBehaviour
{
    [SerializeField]
    private UIFlag m_UIID = UIFlag.UI_None;

    protected bool m_bReadyShow = false;

    public UIFlag UIID
    {
        get { return m_UIID; }
    }

    void Awake()
    {
        UIMgr.RegisterUI(this);
    }

    public virtual void OnShowWnd(WndData wndData)
    {
        m_bReadyShow = true;
    }

    public virtual void OnHideWnd()
    {
        m_bReadyShow = false;
    }
}
