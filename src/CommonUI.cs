/*
 * Gives the three shared atlases by name, loading each on first request. A cached atlas is
 * returned at once; otherwise the loader's enumerator is run to its end on the calling thread,
 * blocking until it finishes, and the cache is read again.
 */
using System.Collections;

/// <summary>
/// The common atlases, loaded on first use and kept for the whole game.
/// </summary>
public class CommonUI
{
    public static UIAtlas AtlasCommonUIPic
    {
        get { return GetCommonAtlas("CommonUIPic"); }
    }

    public static UIAtlas AtlasTexture1
    {
        get { return GetCommonAtlas("Texture1"); }
    }

    public static UIAtlas AtlasTexture3
    {
        get { return GetCommonAtlas("Texture3"); }
    }

    private static UIAtlas GetCommonAtlas(string atlasName)
    {
        UIAtlas atlas = UIAtlasLoader.GetUIAtlas(atlasName);
        if (atlas == null)
        {
            IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(atlasName);
            while (itor.MoveNext())
            {
            }
            atlas = UIAtlasLoader.GetUIAtlas(atlasName);
        }
        return atlas;
    }
}
