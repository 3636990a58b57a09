/*
 * Wraps DockedWidget's attach and detach for the message box widget.
 */
using UnityEngine;

public class MsgBoxUI_BoxCtrl : DockedWidget<MsgBoxUI_BoxCtrl>
{
    public static void AttachMsgBox(Transform dock)
    {
        Attach(dock);
    }

    public static void DettachMsgBox()
    {
        Dettach();
    }
}
