/*
 * Keeps one window per UIFlag in a static table that RegisterUI fills; RegisterUI also hides each
 * window. ShowUISync activates a window before calling its OnShowWnd, so Awake and OnEnable have
 * run by then; the window receives exData inside a fresh WndData. HideUI calls OnHideWnd before it
 * deactivates the window.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows and hides the registered windows.
/// </summary>
public class UIMgr
{
    private static Dictionary<UIFlag, UIWnd> s_Wnds = new Dictionary<UIFlag, UIWnd>();

    public static void RegisterUI(UIWnd wnd)
    {
        // A second window with the same UIFlag replaces the first in the table.
        s_Wnds[wnd.UIID] = wnd;
        wnd.gameObject.SetActive(false);
    }

    public static void ShowUISync(UIFlag uiID, object exData)
    {
        UIWnd wnd;
        if (!s_Wnds.TryGetValue(uiID, out wnd) || wnd == null)
        {
            Debug.LogError("UI not exist: " + uiID);
            return;
        }
        wnd.gameObject.SetActive(true);
        WndData wndData = new WndData();
        wndData.ExData = exData;
        wnd.OnShowWnd(wndData);
    }

    /// <summary>
    /// Shows the window in place of the one it is opened from.
    /// </summary>
    public static void ShowUISync(UIFlag uiID, object exData, UIFlag fromUIID)
    {
        HideUI(fromUIID);
        ShowUISync(uiID, exData);
    }

    public static void HideUI(UIFlag uiID)
    {
        UIWnd wnd;
        // Windows that are already hidden are skipped, so OnHideWnd is not called twice.
        if (s_Wnds.TryGetValue(uiID, out wnd) && wnd != null && wnd.gameObject.activeSelf)
        {
            wnd.OnHideWnd();
            wnd.gameObject.SetActive(false);
        }
    }
}
