/*
 * Exposes docking and undocking of the single notice through the shared widget base.
 */
using UnityEngine;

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
