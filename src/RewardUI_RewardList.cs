/*
 * Keeps a pool of GlobUI_GoodsItem slots in a scrollable grid and fills them from reward data as
 * coroutines. Each fill resets the in-use count and hides the pooled slots. It then takes slots in
 * order through OccupyItem: items first, then money, then any extra entries. Pooled slots are
 * reused before new ones are made from the prefab, and the panel position is reset at the end.
 * Slots below mOccupyCount are in use; the rest are hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardUI_RewardList : MonoBehaviour
{
    [SerializeField]
    private UIDraggablePanel m_ParentPanel;
    [SerializeField]
    private UISimpleGrid m_RewardsGrid;
    [SerializeField]
    private GameObject m_Preb;
    private List<GlobUI_GoodsItem> m_ItemList = new List<GlobUI_GoodsItem>();

    /// <summary>
    /// Counts the slots handed out in the current fill. OccupyItem advances it and
    /// RecycleOccupyItem sets it back to 0.
    /// </summary>
    private int mOccupyCount;

    /// <summary>
    /// This form forwards a bound coin of 0, so no bound-coin slot is added.
    /// </summary>
    public IEnumerator InitItemList(List<RewardItemElem> itemList, int money)
    {
        IEnumerator itor = InitItemList(itemList, money, 0);
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    public IEnumerator InitItemList(List<RewardItemElem> itemList, int money, int bindMCoin)
    {
        // Resetting the count first makes HideAllItem start at 0 and hide every pooled slot; in
        // the reverse order, slots from the previous fill would stay visible.
        RecycleOccupyItem();
        HideAllItem();
        for (int i = 0; i < itemList.Count; i++)
        {
            GlobUI_GoodsItem item = OccupyItem();
            if (null != item)
            {
                // Each item's setup is its own enumerator and is stepped here one frame per step,
                // so a long list takes several frames to appear.
                IEnumerator itor = item.InitGlobItem(itemList[i].m_nItemID, itemList[i].m_nCount, itemList[i].m_nMatune);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }
        // A zero amount adds no slot; three items with money 100 and bound coin 0 give four slots.
        if (money != 0)
        {
            GlobUI_GoodsItem item = OccupyItem();
            if (null != item)
            {
                item.InitMoney(money);
            }
        }
        if (bindMCoin != 0)
        {
            GlobUI_GoodsItem item = OccupyItem();
            if (null != item)
            {
                item.InitMbindcoin(bindMCoin);
            }
        }
        m_ParentPanel.ResetPosition();
    }

    public IEnumerator InitItemList(RewardWndParam m_RewardParam)
    {
        List<RewardItemElem> itemList = m_RewardParam.m_rewards;
        RecycleOccupyItem();
        HideAllItem();

        IEnumerator itor = null;
        for (int i = 0; i < itemList.Count; i++)
        {
            GlobUI_GoodsItem item = OccupyItem();
            if (null != item)
            {
                itor = item.InitGlobItem(itemList[i].m_nItemID, itemList[i].m_nCount, itemList[i].m_nMatune);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }

        // Each non-zero money reward takes one slot after the items and is shown by its currency
        // type.
        List<RewardMoneyElem> moneyRewards = m_RewardParam.MoneyRewardList;
        for (int i = 0; i < moneyRewards.Count; i++)
        {
            RewardMoneyElem elem = moneyRewards[i];
            int amcount = (int)elem.m_nAmount;
            if (0 != amcount)
            {
                GlobUI_GoodsItem item = OccupyItem();
                if (null != item)
                {
                    if (Money_Type.GoldCoin == elem.m_nCurrencyType)
                    {
                        item.InitMoney(amcount);
                    }
                    else if (Money_Type.MB == elem.m_nCurrencyType)
                    {
                        item.InitMcoin(amcount);
                    }
                    else if (Money_Type.MBbind == elem.m_nCurrencyType)
                    {
                        item.InitMbindcoin(amcount);
                    }
                }
            }
        }

        if (m_RewardParam.m_ExtraDataList.Count > 0)
        {
            itor = SetExtraInfoIcon(m_RewardParam.m_type, m_RewardParam.m_ExtraDataList);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        m_ParentPanel.ResetPosition();
    }

    private IEnumerator SetExtraInfoIcon(RewardWndType rewardWndType, List<System.Object> extraDataList)
    {
        IEnumerator itor = null;
        switch (rewardWndType)
        {
            // Only LanternEndStageReward adds extra slots. Each entry must be a
            // LanternPieceRewardInfo, or the cast throws. Null entries, and pieces LanternData
            // cannot resolve by index, take no slot.
            case RewardWndType.LanternEndStageReward:
                LanternPieceRewardInfo tempPieceRewardInfo = null;
                for (int i = 0; i < extraDataList.Count; i++)
                {
                    tempPieceRewardInfo = (LanternPieceRewardInfo)extraDataList[i];
                    if (null != tempPieceRewardInfo)
                    {
                        LanternPieceInfo tempPieceInfo = LanternData.GetPieceInfoByIndex(tempPieceRewardInfo.m_PieceIndex);
                        if (null != tempPieceInfo)
                        {
                            GlobUI_GoodsItem tempItem = OccupyItem();
                            if (null != tempItem)
                            {
                                itor = tempItem.InitGlobItem(tempPieceInfo.m_PieceAtlasName, tempPieceInfo.m_PieceIconName, tempPieceInfo.m_PieceName, tempPieceRewardInfo.m_PieceCount);
                                while(itor.MoveNext())
                                {
                                    yield return null;
                                }
                            }
                        }
                    }
                }

                break;
        }
    }

    private void RecycleOccupyItem()
    {
        mOccupyCount = 0;
    }

    private void HideAllItem()
    {
        for (int i = mOccupyCount; i < m_ItemList.Count; i++)
        {
            m_ItemList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the next pooled slot, activated, when one is free. Otherwise it instantiates the
    /// prefab, adds it to the grid and drag panel, pools it and applies the font. A clone without
    /// GlobUI_GoodsItem is destroyed and null is returned without advancing the count; callers skip
    /// null.
    /// </summary>
    private GlobUI_GoodsItem OccupyItem()
    {
        GlobUI_GoodsItem item = null;
        if (mOccupyCount < m_ItemList.Count)
        {
            item = m_ItemList[mOccupyCount];
            item.gameObject.SetActive(true);
            ++mOccupyCount;
        }
        else
        {
            GameObject tempObject = Instantiate(m_Preb, m_Preb.transform.position, m_Preb.transform.rotation) as GameObject;
            if (null != tempObject)
            {
                item = tempObject.GetComponent<GlobUI_GoodsItem>();
                if (null != item)
                {
                    m_RewardsGrid.AddItemToGrid(tempObject);
                    item.SetDragPanelContents(m_ParentPanel);
                    m_ItemList.Add(item);
                    ++mOccupyCount;
                    GlobalFunc.SetFont(item.gameObject);
                }
                else
                {
                    GameObject.Destroy(tempObject);
                }
            }
        }
        return item;
    }
}
