using UnityEngine;

public enum GuideArrowDir
{
    T2B,    // 从上往下指
}

/// <summary>
/// The guide arrow: it stands on its target and keeps its direction and, when blocking, the
/// screen span from start to end.
/// </summary>
public class GuideArrowControl : DockedWidget<GuideArrowControl>
{
    public GuideArrowDir m_Dir;
    public bool m_Blocking;
    public Vector3 m_BlockStart;
    public Vector3 m_BlockEnd;

    public static void AttachGuideArrow(Transform target, GuideArrowDir dir, GameLayer layer)
    {
        Attach(target);
        if (s_Instance != null)
        {
            s_Instance.m_Dir = dir;
            s_Instance.m_Blocking = false;
            GlobalFunc.SetLayer(s_Instance.gameObject, layer, true, GameLayer.NONE);
        }
    }

    public static void AttachGuideArrow(Transform target, GuideArrowDir dir, Vector3 blockStart, Vector3 blockEnd, GameLayer layer)
    {
        AttachGuideArrow(target, dir, layer);
        if (s_Instance != null)
        {
            s_Instance.m_Blocking = true;
            s_Instance.m_BlockStart = blockStart;
            s_Instance.m_BlockEnd = blockEnd;
        }
    }

    public static void DettachGuideArrow()
    {
        Dettach();
    }
}
