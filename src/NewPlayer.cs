/// <summary>
/// A player in the world; MainPlayer is the one this client plays.
/// </summary>
public class NewPlayer
{
    public static NewPlayer MainPlayer = null;

    public PlayerAttr RoleAttr = new PlayerAttr();
    public RoleItem RoleItem = new RoleItem();

    private int m_ClothEffectLevel = -1;
    public int ClothEffectLevel
    {
        get { return m_ClothEffectLevel; }
    }

    /// <summary>
    /// Takes the cloth quality from the settings.
    /// </summary>
    public void ChangeClothEffect()
    {
        m_ClothEffectLevel = PlayerSetting.ClothEffectLevel;
    }
}
