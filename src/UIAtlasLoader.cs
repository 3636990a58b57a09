using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads the UI atlases from the atlas folder and counts their users: each load adds one, each
/// release drops one, and the atlas is unloaded at zero. An atlas file lists its sprites, a name
/// and size a line; the art itself is a blank placeholder.
/// </summary>
public class UIAtlasLoader
{
    private class AtlasRef
    {
        public UIAtlas m_Atlas;
        public int m_nRefCount;
    }

    private static Dictionary<string, AtlasRef> s_Atlases = new Dictionary<string, AtlasRef>();

    public static IEnumerator LoadUIAtlasAsync(string atlasName)
    {
        AtlasRef atlasRef;
        if (!s_Atlases.TryGetValue(atlasName, out atlasRef))
        {
            // 加载需要一帧
            yield return null;
            string path = GlobalValue.s_UIAtlasDir + atlasName + ".txt";
            if (!File.Exists(path))
            {
                Debug.LogError("UIAtlas load failed: " + path);
                yield break;
            }
            if (!s_Atlases.TryGetValue(atlasName, out atlasRef))
            {
                atlasRef = new AtlasRef();
                atlasRef.m_Atlas = new GameObject(atlasName).AddComponent<UIAtlas>();
                Object.DontDestroyOnLoad(atlasRef.m_Atlas.gameObject);
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] cols = line.Split(' ');
                    UIAtlas.Sprite sprite = new UIAtlas.Sprite();
                    sprite.name = cols[0];
                    sprite.outer = new Rect(0, 0, float.Parse(cols[1]), float.Parse(cols[2]));
                    atlasRef.m_Atlas.spriteList.Add(sprite);
                }
                s_Atlases[atlasName] = atlasRef;
            }
        }
        atlasRef.m_nRefCount++;
    }

    public static UIAtlas GetUIAtlas(string atlasName)
    {
        AtlasRef atlasRef;
        return s_Atlases.TryGetValue(atlasName, out atlasRef) ? atlasRef.m_Atlas : null;
    }

    public static void ReleaseUIAtlas(string atlasName)
    {
        AtlasRef atlasRef;
        if (s_Atlases.TryGetValue(atlasName, out atlasRef) && --atlasRef.m_nRefCount <= 0)
        {
            Object.Destroy(atlasRef.m_Atlas.gameObject);
            s_Atlases.Remove(atlasName);
        }
    }
}
