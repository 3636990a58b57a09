/*
 * Serializable, so Unity can store its array of position transforms with the owning object.
 */
using UnityEngine;

[System.Serializable]
public class StandPlayerPosition
{
    public Transform[] m_PlayerPosition;
}
