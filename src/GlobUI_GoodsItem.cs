/*
 * Displays one reward or goods entry in NGUI: an icon, a name label, a second label for the amount
 * or remaining time, a button that opens a description, and optional VIP and missing-resource
 * markers. Each InitGlobItem overload first calls FreeResourcesAll to release the atlas held from
 * the previous fill. It then fills the widgets in one of three ways: from an already loaded atlas
 * for numeric values such as experience or money, from item data whose atlas is loaded
 * asynchronously, or from an atlas and sprite name the caller gives. The coroutine overloads must
 * run to completion before the widgets show the new item, and OnDisable releases whatever atlas is
 * still held.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//窗口游戏物品数据
public class GlobUI_GoodsItem : MonoBehaviour
{
    #region 预制件配置
    /// <summary>
    /// m_IconSprite is used without a null check in SetIcon, and m_Button without one in GetHeight,
    /// so those two must be assigned; the other widgets are checked before use.
    /// </summary>
    [SerializeField] UILabel m_NameLabel = null;
    [SerializeField] UILabel m_OtherLabel = null;
    [SerializeField] UISprite m_IconSprite = null;
    [SerializeField] UIDragPanelContents m_PanelContent = null;
    /// <summary>
    /// Supplies the placeholder icon shown when no atlas is available or after a release, and is
    /// also the atlas used for money.
    /// </summary>
    [SerializeField] UIAtlas m_DefaultAtlas = null;
    [SerializeField] UIImageButton m_Button = null;
    [SerializeField] GameObject m_NoneRes = null;
    [SerializeField] UISprite m_VipIconSprite = null;
    #endregion

    #region 属性字段
    /// <summary>
    /// Atlas the icon currently uses, set by the InitGlobItem overloads; it may be one this class
    /// loaded itself or one passed in already loaded.
    /// </summary>
    UIAtlas m_CurAtlas = null;
    public UIAtlas CurAtlas
    {
        get { return m_CurAtlas; }
    }

    /// <summary>
    /// Item data of the current fill; while it is non-null, FreeResourcesByItem releases its
    /// m_strAtlas and OnClickEvent uses it to choose the popup.
    /// </summary>
    CItemInfo m_CurItemInfo = null;
    public CItemInfo CurItemInfo
    {
        get { return m_CurItemInfo; }
    }
#endregion

    #region VIP道具相关
    bool m_IsVipReward = false;
    public bool IsVipReward
    {
        get { return m_IsVipReward; }
        // The setter stores the flag and also shows or hides the VIP marker; Awake and OnDisable
        // hide the marker without changing the stored flag.
        set
        {
            m_IsVipReward = value;
            if (m_VipIconSprite != null)
            {
                m_VipIconSprite.gameObject.SetActive(m_IsVipReward);
            }
        }
    }
    #endregion

    /// <summary>
    /// Name of an atlas loaded by the custom-atlas InitGlobItem; a non-empty value means
    /// FreeResourcesByName still has to release it.
    /// </summary>
    string m_strCurAtlasName = string.Empty;

    void Awake()
    {
        if (m_VipIconSprite != null)
        {
            m_VipIconSprite.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Assigns the shared UI font, so GlobalValue.s_UIFont should already be set when this
    /// component starts.
    /// </summary>
    void Start()
    {
        if (m_NameLabel != null)
        {
            m_NameLabel.font = GlobalValue.s_UIFont;
        }
        if (m_OtherLabel != null)
        {
            m_OtherLabel.font = GlobalValue.s_UIFont;
        }
    }

    /// <summary>
    /// Row height is the y size of the button's box collider, or 0 when the button has no
    /// BoxCollider.
    /// </summary>
    public float GetHeight()
    {
        BoxCollider pc = m_Button.GetComponent<BoxCollider>();
        if (pc != null)
        {
            return pc.size.y;
        }
        return 0.0f;
    }

    public void SetNameShadowStyle(Color shadowColor , UILabel.Effect effStyle)
    {
        if (m_NameLabel == null)
            return;

        m_NameLabel.effectColor = shadowColor;
        m_NameLabel.effectStyle = effStyle;
    }

    public void SetNameTextColor(Color txtColor)
    {
        if (m_NameLabel == null)
            return;

        m_NameLabel.color = txtColor;
    }

    /// <summary>
    /// hasScale turns the press-scale effect on this object on or off and isBtnEnable turns
    /// clicking on or off; ResetState turns both back on.
    /// </summary>
    public void SetState(bool hasScale, bool isBtnEnable)
    {
        UIButtonScale pBtnScale = GetComponent<UIButtonScale>();
        if (pBtnScale != null)
        {
            pBtnScale.enabled = hasScale;
        }
        if (m_Button != null)
        {
            m_Button.isEnabled = isBtnEnable;
        }
    }
    public void ResetState()
    {
        SetState(true, true);
    }
    #region 初始化GlobItem(只带数值物品，无按钮)
    /// <summary>
    /// These helpers pass a fixed atlas that is already loaded, so nothing is loaded asynchronously
    /// on this path.
    /// </summary>
    public void InitExp(int nExp)
    {
        InitGlobItem(ItemNumerical_Type.EXP, nExp, CommonUI.AtlasCommonUIPic);
    }

    public void InitMcoin(int mcoin)
    {
        InitGlobItem(ItemNumerical_Type.MCoin, mcoin,CommonUI.AtlasTexture3);
    }

    public void InitMbindcoin(int mbCoin)
    {
        InitGlobItem(ItemNumerical_Type.MBCoin, mbCoin, CommonUI.AtlasTexture3);
    }

    public void InitMoney(int money)
    {
        InitMoney(money, true);
    }

    public void InitMoney(int money,bool isShowName)
    {
        InitGlobItem(ItemNumerical_Type.Money, money, m_DefaultAtlas,isShowName);
    }

    /// <summary>
    /// 初始化神秘物品（神秘物品按钮禁用）
    /// </summary>
    public void InitMysterious()
    {
        // Only the labels, button and marker change; the icon and the held atlas stay as they
        // were.
        SetName(SystemTips.GetTipsContent("Festival_Mysterious"));
        SetOther(string.Empty);
        if (m_Button != null)
        {
            m_Button.isEnabled = false;
        }
        if (m_NoneRes != null)
        {
            m_NoneRes.SetActive(false);
        }
    }
#endregion

    #region 初始化GlobItem(带按钮，不带数量)
    /// <summary>
    /// 初始化GlobItem带按钮，不带数量
    /// </summary>
    /// <param name="itemId">物品id</param>
    /// <returns>协程</returns>
    public IEnumerator InitGlobItem(ushort itemId)
    {
        // Drives the full coroutine by hand with count 0 and validTime -1; each inner step waits
        // one frame, whatever that step yielded.
        IEnumerator itor = InitGlobItem(itemId, 0, -1);
        while (itor.MoveNext())
        {
            yield return null;
        }
        // Runs only after the inner coroutine has finished and overwrites the count or validity
        // text it wrote, so this overload shows no amount.
        SetOther(string.Empty);
    }
    #endregion

    /// <summary>
    /// Falls back to the placeholder sprite of m_DefaultAtlas when no atlas is given.
    /// </summary>
    void SetAtlas(UIAtlas uiAtlas, string strIcon)
    {
        if (uiAtlas != null)
        {
            SetIcon(uiAtlas, strIcon);
        }
        else
        {
            SetIcon(m_DefaultAtlas, "wenhao"); 
        }  
    }

    #region 从客户端gamedata中加载(如金钱、经验初始化)
    public void InitGlobItem(ItemNumerical_Type numType, int nValue, UIAtlas atlas)
    {
        InitGlobItem(numType, nValue, atlas, true);
    }

    public void InitGlobItem(ItemNumerical_Type numType, int nValue, UIAtlas atlas,bool isShowName)
    {
        // Releases both kinds of held atlas first, so the previous fill's atlas is neither kept
        // nor shown.
        FreeResourcesAll();
        CItemInfo info = StaticData.ItemDataMgr.GetByNumType(numType);
        if (info != null)
        {
            m_CurItemInfo = info;
            m_CurAtlas = atlas;
            SetAtlas(m_CurAtlas, info.m_strIcon);
            if (isShowName)
            {
                SetName(SystemTips.GetTipsContent(info.m_strName));
            }
            // Amount text appears only for positive values: 500 becomes "x500", while 0 or a
            // negative value clears the label.
            if (nValue > 0)
            {
                SetOther("x" + nValue);
            }
            else
            {
                SetOther(string.Empty);
            }
        }
        else
        {
            // With no data for the type, the labels and icon keep their previous content, but the
            // button and marker below are still set.
            Debug.LogError("CItemInfo can not be null. Num Type : " + numType);
        }

        if (m_Button != null)
        {
            //无物品详细信息
            m_Button.isEnabled = false;
        }
        if (m_NoneRes != null)
        {
            m_NoneRes.SetActive(false);
        }
    }
#endregion

    #region 从GameData库加载并显示
    public IEnumerator InitGlobItem(ushort itemId, ushort itemCount, int validTime)
    {
        FreeResourcesAll();
        bool hasRes = true;
        CItemInfo itemInfo = StaticData.ItemDataMgr.GetByID(itemId);
        if (itemInfo != null)
        {
            // m_CurItemInfo is set before the wait, so a FreeResourcesAll that runs during the
            // load already sees it and releases that atlas name.
            IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(itemInfo.m_strAtlas);
            m_CurItemInfo = itemInfo;
            while (itor.MoveNext())
            {
                yield return null;
            }
            // Looked up only after the load has finished; if the lookup gives null, SetAtlas shows
            // the placeholder instead.
            m_CurAtlas = UIAtlasLoader.GetUIAtlas(itemInfo.m_strAtlas);
            SetAtlas(m_CurAtlas, itemInfo.m_strIcon);
            SetName(itemInfo.m_strName);
            // Stackable items show the count followed by the unit text; other items show their
            // remaining validity from GetTimeStr.
            if (itemInfo.IsExpandable())
            {
                SetOther(itemCount + SystemTips.GetTipsContent("ItemBag_Unit"));
            }
            else
            {
                string validTimeStr = GetTimeStr(validTime, itemInfo);
                SetOther(validTimeStr);
            }
            // On a New package type, cloth items not flagged m_bIsNew count as missing resources,
            // which shows m_NoneRes below.
            if (GlobalValue.s_PackageType == Package_Type.New && !itemInfo.m_bIsNew && itemInfo.IsCloth())
            {
                hasRes = false;
            }
        }
        else
        {
            Debug.LogError("CItemInfo can not be null. ItemId : " + itemId);
        }

        // The button is enabled even when the item id was not found.
        if (m_Button != null)
        {
            m_Button.isEnabled = true;
        }
        if (m_NoneRes != null)
        {
            m_NoneRes.SetActive(!hasRes);
        }
    }
    /// <summary>
    /// Turns a validity in seconds into text with at most two units: days plus hours when at least
    /// one day remains, otherwise hours plus minutes. 0 means the item's own m_nMatune, -1 gives
    /// the "forever" text, and any other negative value gives an empty string. Example: 90000 gives
    /// days 1, hours 1, minutes 0, so one day and one hour; 5400 gives one hour and 30 minutes;
    /// anything under 60 seconds gives an empty string.
    /// </summary>
    string GetTimeStr(int validTime, CItemInfo itemInfo)
    {
        string strTime = string.Empty;

        if (validTime >= 0)
        {
            if (validTime == 0)
            {
                validTime = itemInfo.m_nMatune;
            }
            int days = validTime / (24 * 3600);
            int hours = (validTime % (24 * 3600)) / 3600;
            int minutes = (validTime % 3600) / (60);

            if (days > 0)
            {
                strTime += days.ToString() + SystemTips.GetTipsContent("ItemBag_Day");
                if (hours > 0)
                {
                    strTime += hours.ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
                }
            }
            else
            {
                if (hours > 0)
                {
                    strTime += hours.ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
                }
                if (minutes > 0)
                {
                    strTime += minutes.ToString() + SystemTips.GetTipsContent("ItemBag_Minute");
                }
            }
        }
        else if (validTime == -1)
        {
            strTime = SystemTips.GetTipsContent("ItemBag_Forever");
        }

        return strTime;
    }
#endregion

    /// <summary>
    /// 自定义物品Atlas和SpriteName初始化
    /// </summary>
    /// <param name="atlasName">Atlas名称</param>
    /// <param name="iconName">SpriteName</param>
    /// <param name="describeName">物品描述</param>
    /// <param name="itemCount">物品数量</param>
    public IEnumerator InitGlobItem(string atlasName, string iconName, string describeName, uint itemCount)
    {
        FreeResourcesAll();
        // Stored before the load, so FreeResourcesByName can release this atlas even if the load
        // is cut short.
        m_strCurAtlasName = atlasName;
        IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(atlasName);
        while (itor.MoveNext())
        {
            yield return null;
        }
        m_CurAtlas = UIAtlasLoader.GetUIAtlas(atlasName);
        // If the atlas is missing, only an error is logged and the icon is not changed.
        if (m_CurAtlas != null)
        {
            SetIcon(m_CurAtlas, iconName);
        }
        else
        {
            Debug.LogError("Atlas: " + atlasName + " not exist");
        }
        SetName(describeName);
        // The count is always shown, even 0; for example 3 becomes "3" followed by the unit text.
        SetOther(itemCount.ToString() + SystemTips.GetTipsContent("ItemBag_Unit"));
        // m_CurItemInfo stays null on this path, so a click would show nothing anyway.
        if (m_Button != null)
        {
            m_Button.isEnabled = false;
        }
        if (m_NoneRes != null)
        {
            m_NoneRes.SetActive(false);
        }
    }

    public void SetDragPanelContents(UIDraggablePanel panel)
    {
        if (m_PanelContent != null)
        {
            m_PanelContent.draggablePanel = panel;
        }
    }

    #region 设置(物品名称、物品描述、物品图标)

    void SetName(string val)
    {
        if (m_NameLabel != null)
        {
            m_NameLabel.text = val;
        }
    }

    void SetOther(string val)
    {
        if (m_OtherLabel != null)
        {
            m_OtherLabel.text = val;
        }
    }

    /// <summary>
    /// Assigns the atlas and sprite, then rescales the icon object with GlobalFunc.SpriteScale for
    /// that sprite.
    /// </summary>
    void SetIcon(UIAtlas atl, string spName)
    {
        m_IconSprite.atlas = atl;
        m_IconSprite.spriteName = spName;
        Vector3 scale = GlobalFunc.SpriteScale(m_IconSprite.atlas, m_IconSprite.spriteName);
        m_IconSprite.gameObject.transform.localScale = scale;
    }
#endregion

#region 按钮单击事件处理
    /// <summary>
    /// Does nothing until a fill has set m_CurItemInfo. On a New package type, an item not flagged
    /// m_bIsNew gets a yes/no prompt with the package size, and a yes answer starts the package
    /// download; otherwise the item's intro text is shown.
    /// </summary>
    void OnClickEvent()
    {
        if (m_CurItemInfo != null)
        {
            if (GlobalValue.s_PackageType == Package_Type.New && !m_CurItemInfo.m_bIsNew)
            {
                TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("UpdateResource_DownTips", new string[] { string.Empty, GlobalValue.PackageSize }), OnDownPackageCallBk);
            }
            else
            {
                TipsBoxControl.ShowOKTipsBox(m_CurItemInfo.m_strIntro);
            }
        }
    }
#endregion

    #region 释放资源
    /// <summary>
    /// The icon is reset to the placeholder before the release, so the sprite never points at a
    /// released atlas.
    /// </summary>
    void FreeResourcesByItem()
    {
        if (m_CurItemInfo != null)
        {
            SetIcon(m_DefaultAtlas, "wenhao");
            UIAtlasLoader.ReleaseUIAtlas(m_CurItemInfo.m_strAtlas);
            m_CurItemInfo = null;
        }
    }

    void FreeResourcesByName()
    {
        if (!string.IsNullOrEmpty(m_strCurAtlasName))
        {
            SetIcon(m_DefaultAtlas, "wenhao");
            UIAtlasLoader.ReleaseUIAtlas(m_strCurAtlasName);
            m_strCurAtlasName = string.Empty;
        }
    }
    /// <summary>
    /// Both release paths run, and each does nothing when nothing is held, so calling this twice is
    /// harmless.
    /// </summary>
    void FreeResourcesAll()
    {
        FreeResourcesByItem();
        FreeResourcesByName();
    }
#endregion

    #region  OnDisable()
    /// <summary>
    /// Releases atlases whenever the object is disabled, so a re-enabled entry must be filled
    /// again.
    /// </summary>
    void OnDisable()
    {
        FreeResourcesAll();
        if (m_VipIconSprite != null)
        {
            m_VipIconSprite.gameObject.SetActive(false);
        }
    }
    #endregion

    #region 弹框
    void OnDownPackageCallBk()
    {
        GlobalFunc.ShowDownloadPackage();
    }
    #endregion
}
