/*
 * Declares an empty MonoBehaviour subclass that adds no members.
 */
using UnityEngine;

public class NetMonoBehaviour : MonoBehaviour
{
}
