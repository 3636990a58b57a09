using UnityEngine;

/// <summary>
/// Lives for the whole game and runs the coroutines that outlast a window.
/// </summary>
public class MainGame : MonoBehaviour
{
    public static MainGame maingame = null;

    void Awake()
    {
        maingame = this;
    }
}
