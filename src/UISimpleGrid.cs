using UnityEngine;

/// <summary>
/// A one-column grid: its children stand one cell below another, in order.
/// </summary>
public class UISimpleGrid : MonoBehaviour
{
    [SerializeField]
    private float m_CellHeight = 100f;

    public void AddItemToGrid(GameObject item)
    {
        item.transform.parent = transform;
        item.transform.localScale = Vector3.one;
        int index = 0;
        foreach (Transform child in transform)
        {
            child.localPosition = new Vector3(0, -m_CellHeight * index, 0);
            ++index;
        }
    }
}
