/*
 * Runs the game settings panel. Local-only options (fixed camera, empty scene, money first, world
 * map effect, cloth effect level) are written straight into PlayerSetting. The room-invite and
 * location-sharing options are sent to the server and are stored in
 * PlayerSetting.m_SomePlayerSetting only when the success reply arrives. ShowGameSetting(true)
 * refreshes the controls from the stored values, and the cloth-quality dropdown reuses a pool of
 * item objects, with m_nOccupyCount counting how many are in use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGameSetting_Control : NetMonoBehaviour
{
    [SerializeField] UICheckboxExtern m_chkFixedCamera = null;
    [SerializeField] UICheckboxExtern m_chkEmptyScene = null;
    [SerializeField] UICheckboxExtern m_chkMoneyFirst = null;
    [SerializeField] UICheckboxExtern m_chkAcceptInviteRoom = null;
    [SerializeField] UICheckboxExtern m_chkAcceptInviteFriend = null;
    [SerializeField] UICheckboxExtern m_chkAcceptInviteAskFor = null;
    [SerializeField] UICheckboxExtern m_chkAcceptCustomaryGesture = null;
    [SerializeField] UICheckboxExtern m_chkOpenLBS = null;
    [SerializeField] UICheckboxExtern m_chkWorldMapEffect = null;
    [SerializeField] GameObject m_btnSwitchPlayer = null;
    [SerializeField] UILabel m_lblShowText = null;

    [SerializeField] GameObject m_ClothEffectItemPrefab = null;
    [SerializeField] UISimpleGrid m_DropdownGrid = null;
    [SerializeField] PlayMakerFSM m_FSMClothEffect = null;
    [SerializeField] UIDraggablePanel m_DraggablePanel = null;
    [SerializeField] List<GameObject> m_DragList = null;
    /// <summary>
    /// Number of pooled dropdown items handed out since the last HideClothEffectItemAll; the items
    /// at lower indexes are the ones in use.
    /// </summary>
    int m_nOccupyCount = 0;
    List<UIGameSetting_ClothEffectItem> m_ClothEffectList = new List<UIGameSetting_ClothEffectItem>();

    void Awake()
    {
        // Registered in Awake, so replies are handled even while the panel is hidden.
        NetObserver.AddNetMsgProcessor((ushort)GameMsg_S2C.MSG_OPTIONSETTINGSUC, OnOptionSettingSuc);
        NetObserver.AddNetMsgProcessor((ushort)GameMsg_S2C.MSG_OPTIONSETTINGFAIL, OnOptionSettingFail);
    }

    public void ShowGameSetting(bool bShow)
    {
        gameObject.SetActive(bShow);
        if (bShow)
        {
            InitData();
        }
    }

    #region 初始化设置 
    /// <summary>
    /// Uses CheckedInstantly so each control jumps straight to the stored state. Server-backed
    /// options are read only when their key is present in m_SomePlayerSetting; a missing key leaves
    /// the checkbox as it was.
    /// </summary>
    void InitData()
    {
        // 初始化全部设置
        m_chkFixedCamera.CheckedInstantly = PlayerSetting.FixedCamera;
        m_chkEmptyScene.CheckedInstantly = PlayerSetting.EmptyScene;
        m_chkMoneyFirst.CheckedInstantly = PlayerSetting.MoneyFirst;

        if (PlayerSetting.m_SomePlayerSetting.ContainsKey((byte)GameSettingType.AcceptInviteRoom))
        {
            m_chkAcceptInviteRoom.CheckedInstantly = PlayerSetting.m_SomePlayerSetting[(byte)GameSettingType.AcceptInviteRoom] == 0 ? false : true;
        }
        else
        { Debug.LogWarning("GameSetting init error: GameSettingType.AcceptInviteRoom"); }


       
        
        // The location row, m_DragList[6], is shown only when the LBS function switch is on, and
        // its checkbox is filled only if a stored value exists.
        if (StaticData.SysMgr.GetFunctionState(FunctionSwitch.LBS))
        {
            bool isOpenLBS = StaticData.SysMgr.GetFunctionState(FunctionSwitch.LBS);
            m_DragList[6].SetActive(isOpenLBS);
            if (isOpenLBS && PlayerSetting.m_SomePlayerSetting.ContainsKey((byte)GameSettingType.LBS))
            {
                m_chkOpenLBS.CheckedInstantly = PlayerSetting.m_SomePlayerSetting[(byte)GameSettingType.LBS] == 0 ? false : true;
            }
        }
        else
        {
            m_DragList[6].SetActive(false);
        }

        
        
        // Rebuilds the dropdown for the current level and also reapplies that level to the main
        // player.
        RefreshClothEffectItem(PlayerSetting.ClothEffectLevel);
        m_chkWorldMapEffect.CheckedInstantly = PlayerSetting.ShowWorldMapSpecialEffect;
        
        // Puts the scroll position back to the start after rows were shown or hidden.
        m_DraggablePanel.ResetPosition();
        m_btnSwitchPlayer.SetActive(true);
    }
#endregion
  
  
    #region 服装质量相关
    /// <summary>
    /// Stores the level, hides all pooled items, then walks the three level keys, skipping any key
    /// that SystemSetting maps to -1. The key whose value equals curLevel names the label, and
    /// every other key becomes a dropdown item. Example: if curLevel equals the middle key's value,
    /// the label shows the middle name and two items are offered, for high and low.
    /// </summary>
    public void RefreshClothEffectItem(int curLevel)
    {
        PlayerSetting.ClothEffectLevel = curLevel;
        HideClothEffectItemAll();

        List<string> lvlStrList = new List<string>{ "highDisplay", "middleDisplay", "lowDisplay" };

        foreach(string lvlStr in lvlStrList)
        {
            int lvlValue = SystemSetting.GetClothEffectLevel( lvlStr );
            if( lvlValue == -1 ) continue;
            string name = SystemTips.GetTipsContent( "ClothEffect_" + lvlStr );
            if (lvlValue == curLevel)
            {
                m_lblShowText.text = name;
            }
            else
            {
                UIGameSetting_ClothEffectItem item = GetClothEffectItem();
                if (item != null)
                {
                    item.SetItemInfo(lvlValue, name, this, m_FSMClothEffect);
                }
                else
                {
                    Debug.LogError("Can not create a cloth effect item." + "Level=" + lvlStr);
                }
            }
        }

        // 使角色主动更新服装效果
        if (NewPlayer.MainPlayer != null)
        {
            NewPlayer.MainPlayer.ChangeClothEffect();
        }
    }


    /// <summary>
    /// Takes the next pooled item, or, once the pool is used up, instantiates the prefab, adds it
    /// to the grid, applies the font and appends it to the pool; a prefab copy without the item
    /// component is destroyed and null is returned.
    /// </summary>
    UIGameSetting_ClothEffectItem GetClothEffectItem()
    {
        UIGameSetting_ClothEffectItem pClothEffectItem = null;
        if (m_nOccupyCount < m_ClothEffectList.Count)
        {
            pClothEffectItem = m_ClothEffectList[m_nOccupyCount];
            pClothEffectItem.gameObject.SetActive(true);
        }
        else
        {
            GameObject itemObj = (GameObject)Instantiate(m_ClothEffectItemPrefab, 
                                                         m_ClothEffectItemPrefab.transform.position,
                                                         m_ClothEffectItemPrefab.transform.rotation);
            if (itemObj != null)
            {
                pClothEffectItem = itemObj.GetComponent<UIGameSetting_ClothEffectItem>();
                if (pClothEffectItem != null)
                {
                    m_DropdownGrid.AddItemToGrid(pClothEffectItem.gameObject);
                    GlobalFunc.SetFont(itemObj);
                    m_ClothEffectList.Add(pClothEffectItem);
                    pClothEffectItem.gameObject.SetActive(true);
                }
                else
                { Destroy(itemObj); }
            }
        }
        ++m_nOccupyCount;
        return pClothEffectItem;
    }

    /// <summary>
    /// Hides every pooled item and restarts the count at zero; the objects are kept for reuse.
    /// </summary>
    void HideClothEffectItemAll()
    {
        foreach (UIGameSetting_ClothEffectItem item in m_ClothEffectList)
        {
            item.gameObject.SetActive(false);
        }
        m_nOccupyCount = 0;
    }
#endregion


    #region 单机设置
    /// <summary>
    /// Single-player options: each one is written to PlayerSetting only, and no message is sent.
    /// </summary>
    void OnActivate_FixedCamera(bool bActivate)
    {
        PlayerSetting.FixedCamera = bActivate;
    }

    void OnActivate_EmptyScene(bool bActivate)
    {
        PlayerSetting.EmptyScene = bActivate;
    }

    void OnActivate_MoneyFirst(bool bActivate)
    {
        PlayerSetting.MoneyFirst = bActivate;
    }
#endregion


    #region 游戏设置 [boolean]
    /// <summary>
    /// Requests the inverse of the current checked state; this handler changes neither the checkbox
    /// nor the stored value, since OnOptionSettingSuc sets both from the reply.
    /// </summary>
    void OnClick_AcceptInviteRoom()
    {
        SendMsg_SetGameSetting(GameSettingType.AcceptInviteRoom, !m_chkAcceptInviteRoom.isChecked);
    }

    /// <summary>
    /// These three only flip their checkbox; no message is sent, nothing is stored, and InitData
    /// does not set them.
    /// </summary>
    void OnClick_AcceptInviteFriend()
    {
        m_chkAcceptInviteFriend.CheckedGradually = !m_chkAcceptInviteFriend.isChecked;
    }

    void OnClick_AcceptInviteAskFor()
    {
        m_chkAcceptInviteAskFor.CheckedGradually = !m_chkAcceptInviteAskFor.isChecked;
    }

    void OnClick_CustomaryGesture()
    {
        m_chkAcceptCustomaryGesture.CheckedGradually = !m_chkAcceptCustomaryGesture.isChecked;
    }

    /// <summary>
    /// Encodes the option as its GameSettingType byte and the state as 1 or 0.
    /// </summary>
    void SendMsg_SetGameSetting(GameSettingType gsType, bool bState)
    {
        GameMSG_C2S_OptionSetting msgOptSetting = new GameMSG_C2S_OptionSetting();
        if (msgOptSetting != null)
        {
            msgOptSetting.m_nOption = (byte)gsType;
            msgOptSetting.m_bState = (bState ? (byte)1 : (byte)0);
            MainLogic.SendMsg(msgOptSetting);
        }
    }

    /// <summary>
    /// The direct cast throws for any other message type, so the null check only covers a null
    /// message. For room invites and LBS, the checkbox and stored byte are updated from the reply,
    /// but only if the key already exists; other option types are ignored.
    /// </summary>
    void OnOptionSettingSuc(GameMsgBase msg)
    {
        GameMSG_S2C_OptionSettingSuc msgData = (GameMSG_S2C_OptionSettingSuc)msg;
        if (msgData != null)
        {
            GameSettingType gsType = (GameSettingType)msgData.m_nOption;
            switch (gsType)
            {
                case GameSettingType.AcceptInviteRoom:
                    {
                        if (PlayerSetting.m_SomePlayerSetting.ContainsKey((byte)GameSettingType.AcceptInviteRoom))
                        {
                            m_chkAcceptInviteRoom.CheckedInstantly = (msgData.m_bState == 0 ? false : true);
                            PlayerSetting.m_SomePlayerSetting[(byte)GameSettingType.AcceptInviteRoom] = msgData.m_bState;
                        }
                    }
                    break;
                case GameSettingType.LBS:
                    {
                        if (PlayerSetting.m_SomePlayerSetting.ContainsKey((byte)GameSettingType.LBS))
                        {
                            m_chkOpenLBS.CheckedInstantly = (msgData.m_bState == 0 ? false : true);
                            PlayerSetting.m_SomePlayerSetting[(byte)GameSettingType.LBS] = msgData.m_bState;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }


    /// <summary>
    /// Shows the server's error text; the checkbox and stored value stay unchanged.
    /// </summary>
    void OnOptionSettingFail(GameMsgBase msg)
    {
        GameMSG_S2C_OptionSettingFail msgData = (GameMSG_S2C_OptionSettingFail)msg;
        if (msgData != null)
        {
            TipsBoxControl.ShowOKTipsBox(msgData.m_strErr, null);
        }
    }

    /// <summary>
    /// Sends a request only when the checked state differs from the stored value, so a value that
    /// is already held sends nothing; with no stored LBS key, nothing is sent.
    /// </summary>
    void OnClick_ShareLocation(bool isChecked)
    {
        if (PlayerSetting.m_SomePlayerSetting.ContainsKey((byte)GameSettingType.LBS))
        {
            bool initVal = PlayerSetting.m_SomePlayerSetting[(byte)GameSettingType.LBS] == 0 ? false : true;
            if (initVal != isChecked)
            {
                SendMsg_SetGameSetting(GameSettingType.LBS, isChecked);
            }
        }
    }
#endregion

#region 世界地图特效
    /// <summary>
    /// Stores the flag, then applies it at once if the current scene has a WorldScene;
    /// CSceneBehaviour.Current must not be null.
    /// </summary>
    void OnClick_WorldMapEffect(bool isChecked)
    {
        PlayerSetting.ShowWorldMapSpecialEffect = isChecked;
        WorldScene worldScene = CSceneBehaviour.Current.GetComponent<WorldScene>();
        if (worldScene != null)
        {
            worldScene.SetWorldMapSpecialEffect();
        }
    }
#endregion
}
