/// <summary>
/// One item's static description as read from the item data; IsExpandable and IsCloth each compare
/// only the class type, so a Numerical item passes neither.
/// </summary>
public class CItemInfo
{
    public ushort m_nItemID;
    public ItemClass_Type m_nClassType;
    public string m_strName;
    public string m_strAtlas;
    public string m_strIcon;
    public int m_nMatune;       // 有效期(秒)，-1为永久
    public bool m_bIsNew;       // 基础包中是否带有资源
    public string m_strIntro;

    public bool IsExpandable()
    {
        return m_nClassType == ItemClass_Type.Expandable;
    }

    public bool IsCloth()
    {
        return m_nClassType == ItemClass_Type.Cloth;
    }
}
