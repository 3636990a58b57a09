using UnityEngine;

/// <summary>
/// Base of the behaviours driven by server messages.
/// </summary>
public class NetMonoBehaviour : MonoBehaviour
{
}
