using UnityEngine;

/// <summary>
/// A group of places in the scene where players stand.
/// </summary>
[System.Serializable]
public class StandPlayerPosition
{
    public Transform[] m_PlayerPosition;
}
