/// <summary>
/// Unity layers; NONE matches no layer.
/// </summary>
public enum GameLayer
{
    NONE = -1,
    Scene_UI = 8,
}
