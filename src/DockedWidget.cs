using UnityEngine;

/// <summary>
/// A widget the game keeps one of and docks into the window that shows it.
/// </summary>
public class DockedWidget<T> : MonoBehaviour where T : DockedWidget<T>
{
    protected static T s_Instance = null;

    void Awake()
    {
        s_Instance = (T)this;
    }

    protected static void Attach(Transform dock)
    {
        if (s_Instance != null)
        {
            s_Instance.transform.parent = dock;
            s_Instance.transform.localPosition = Vector3.zero;
        }
    }

    protected static void Dettach()
    {
        if (s_Instance != null)
        {
            s_Instance.transform.parent = null;
        }
    }
}
