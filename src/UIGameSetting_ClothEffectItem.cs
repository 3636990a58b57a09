using UnityEngine;

/// <summary>
/// An entry of the cloth quality dropdown; a click chooses its level.
/// </summary>
public class UIGameSetting_ClothEffectItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_Name;

    private int m_nLevel;
    private UIGameSetting_Control m_Owner;

    public void SetItemInfo(int level, string name, UIGameSetting_Control owner, PlayMakerFSM fsm)
    {
        m_nLevel = level;
        m_Name.text = name;
        m_Owner = owner;
    }

    void OnClick()
    {
        m_Owner.RefreshClothEffectItem(m_nLevel);
    }
}
