// Stand-in for PlayMaker's state machine component: a plain MonoBehaviour the scene hands around.
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour { }
