/*
 * Wraps a read-only Vector2 set at construction, with four static presets that are plain writable
 * fields; the constructor always overwrites mLevel's UI initializer.
 */
using UnityEngine;

public class CameraLevel
{
    public CameraLevel(Vector2 level)
    {
        mLevel = level;
    }

    static public Vector2 Default = new Vector2(0.3f, 1000.0f);
    static public Vector2 UI = new Vector2(-2.0f, 2.0f);
    static public Vector2 UICross = new Vector2(1.0f, 1000.0f);
    static public Vector2 UITopOne = new Vector2(4.0f, 1000.0f);

    private Vector2 mLevel = UI;
    public Vector2 Level
    {
        get
        {
            return mLevel;
        }
    }
}
