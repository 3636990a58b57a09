/*
 * Lists song-mode guide buttons. ViewItemList pools ViewGuideItem objects made from a prefab:
 * InitItemList marks every pooled item free and hides it, then takes one item per mode, reusing
 * hidden items before instantiating new ones. Each item shows its mode's icon from model data and,
 * on click, hands its mode to UIViewGuide_Ctrl.ViewGuide.
 */
using UnityEngine;
using System.Collections.Generic;

public class ViewGuideItem : MonoBehaviour
{
    [SerializeField] UIDragPanelContents m_PanelContent = null;
    [SerializeField] UISprite m_SpriteMode = null;
    SongMode m_SongMode;

    UIViewGuide_Ctrl m_ViewGuideCtrl = null;

    void OnClick()
    {
        if (m_ViewGuideCtrl != null)
        {
            m_ViewGuideCtrl.ViewGuide(m_SongMode);
        }
    }

    /// <summary>
    /// GetModelByID must return data for the mode's byte value, because its icon name is read
    /// without a null check.
    /// </summary>
    public void Init(SongMode songMode)
    {
        m_SongMode = songMode;
        string strIcon = StaticData.ModelDataMgr.GetModelByID((byte)songMode).m_strChooseMusicIcon;
        m_SpriteMode.spriteName = strIcon;
    }

    public void SetDragPanelContents(UIDraggablePanel dragPanel)
    {
        if (m_PanelContent != null)
        {
            m_PanelContent.draggablePanel = dragPanel;
        }
    }

    public void SetViewGuideCtrl(UIViewGuide_Ctrl viewGuideCtrl)
    {
        m_ViewGuideCtrl = viewGuideCtrl;
    }
}


public class ViewItemList : MonoBehaviour
{
    [SerializeField] UIDraggablePanel m_ParentPanel = null;
    [SerializeField] UISimpleGrid m_ItemsGrid = null;
    [SerializeField] GameObject m_Preb = null;
    [SerializeField] UIViewGuide_Ctrl m_ViewGuideCtrl = null;

    int mOccupyCount = 0;
    List<ViewGuideItem> m_ItemList = new List<ViewGuideItem>();

    /// <summary>
    /// Occupied items are re-enabled in list order, and pooled items beyond the new count stay
    /// hidden. The caller's list is emptied before this returns.
    /// </summary>
    public void InitItemList(List<SongMode> itemList)
    {
        RecycleOccupyItem();
        // Runs after the count has been reset to 0, so it hides every pooled item.
        HideAllItem();
        for (int i = 0; i < itemList.Count; i++)
        {
            ViewGuideItem item = OccupyItem();
            if (item != null)
            {
                item.Init(itemList[i]);
            }
        }
        itemList.Clear();

        m_ParentPanel.ResetPosition();
    }

    void RecycleOccupyItem()
    {
        mOccupyCount = 0;
    }

    void HideAllItem()
    {
        for (int i = mOccupyCount; i < m_ItemList.Count; ++i)
        {
            m_ItemList[i].gameObject.SetActive(false);
        }
    }

    ViewGuideItem OccupyItem()
    {
        ViewGuideItem item = null;
        if (mOccupyCount < m_ItemList.Count)
        {
            item = m_ItemList[mOccupyCount];
            item.gameObject.SetActive(true);
            ++mOccupyCount;
        }
        else
        {
            // New items get their grid, drag panel and controller wiring once, here; reused items
            // keep theirs.
            GameObject itemObj = (GameObject)Instantiate(m_Preb, m_Preb.transform.position, m_Preb.transform.rotation);
            if (itemObj != null)
            {
                item = itemObj.GetComponent<ViewGuideItem>();
                if (item != null)
                {
                    m_ItemsGrid.AddItemToGrid(itemObj);
                    item.SetDragPanelContents(m_ParentPanel);
                    item.SetViewGuideCtrl(m_ViewGuideCtrl);
                    m_ItemList.Add(item);
                    ++mOccupyCount;
                    GlobalFunc.SetFont(item.gameObject);
                }
                else { Destroy(itemObj); }
            }
        }
        return item;
    }
}
