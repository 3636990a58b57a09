using UnityEngine;

/// <summary>
/// The divorce notice widget.
/// </summary>
public class DivorceUI_Notice : DockedWidget<DivorceUI_Notice>
{
    public static void AttachDivorceNotice(Transform dock)
    {
        Attach(dock);
    }

    public static void DettachDivorceNotice()
    {
        Dettach();
    }
}
