/*
 * Handles world map scene actions. Entering a building starts a coroutine that opens the
 * building's window.
 */
using System.Collections;
using UnityEngine;

public class WorldScene : MonoBehaviour
{
    [SerializeField]
    private GameObject m_SpecialEffect;

    /// <summary>
    /// Opens the building's window the next frame.
    /// </summary>
    public IEnumerator InBuilding(UIFlag uiID)
    {
        yield return null;
        UIMgr.ShowUISync(uiID, null);
    }

    public void EnterBuilding(UIFlag uiID)
    {
        StartCoroutine(InBuilding(uiID));
    }

    public void SetWorldMapSpecialEffect()
    {
        // Reads the setting only when called, so it must be called again after the setting
        // changes.
        m_SpecialEffect.SetActive(PlayerSetting.ShowWorldMapSpecialEffect);
    }
}
