using System.Collections;
using UnityEngine;

/// <summary>
/// The world map scene.
/// </summary>
public class WorldScene : MonoBehaviour
{
    [SerializeField]
    private GameObject m_SpecialEffect;

    /// <summary>
    /// Takes the camera into the building, then opens its window.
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
        m_SpecialEffect.SetActive(PlayerSetting.ShowWorldMapSpecialEffect);
    }
}
