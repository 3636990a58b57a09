using UnityEngine;

/// <summary>
/// The world map scene.
/// </summary>
public class WorldScene : MonoBehaviour
{
    [SerializeField]
    private GameObject m_SpecialEffect;

    public void SetWorldMapSpecialEffect()
    {
        m_SpecialEffect.SetActive(PlayerSetting.ShowWorldMapSpecialEffect);
    }
}
