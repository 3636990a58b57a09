/// <summary>
/// Asset bundle content kinds valued 0 to 10; Max, 11, equals their count.
/// </summary>
public enum AssetBundleType
{
    Texture = 0,
    Sound = 1,
    Prefab = 2,
    Material = 3,
    Animation = 4,
    Shader = 5,
    FBX = 6,
    Unity = 7,
    Script = 8,
    ScriptDLL = 9,
    Asset = 10,
    Max = 11
}
