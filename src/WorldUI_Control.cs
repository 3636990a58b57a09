/*
 * Builds and keeps current the main world-scene HUD: on show it docks shared media, message-box
 * and divorce-notice widgets, sends an enter-zone request and sets each button's visibility,
 * sprite and badge from static data, feature switches and the platform type. A coroutine then
 * records the current line, sends the opening data requests and shows the new-player guide arrow.
 * Start registers network handlers that mostly just rerun the matching Set or Effect method, so a
 * server message refreshes the same state the show path built. Update repaints the online-reward
 * countdown every 15 frames, and OnHideWnd undoes the docking, the listeners added on show and the
 * guide arrow.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

public class WorldUI_Control : UIWnd
{
	#region Inspector

	[SerializeField]
	private UILabel m_CurrentLine;

	[SerializeField]
	private UILabel m_RemainTime;

	[SerializeField]
	private UIImageButton m_ThirdBtn;

	[SerializeField]
	private UIImageButton m_OnLineNotYet;

	[SerializeField]
	private UIImageButton m_OnLineTimeUp;

	[SerializeField]
	private UISprite m_DoubleExpIcon;

	[SerializeField]
	private UIImageButton m_RechargeBtn;

	[SerializeField]
	private UIImageButton m_PuzzleBtn;

	[SerializeField]
	private ParticleSystem m_PuzzlePar;

	[SerializeField]
	private Transform m_MediaPlayerDock;
	
	[SerializeField]
	private Transform m_BoardBubbleDock;

	[SerializeField]
	private ChatUI_HSCtrl chatUI_HSCtrl;
	
	[SerializeField]
	private Transform m_MsgBoxDock;
	
	[SerializeField]
	private Transform m_DivorceNoticeDock;

	[SerializeField]
	private GameObject m_BtnLuckDraw;

	[SerializeField]
	private GameObject m_AdultBtn;

	[SerializeField]
	private Camera m_MainCamera;

	[SerializeField]
	private GameObject m_Recompenstate;

	[SerializeField]
	private TimeEggBtn_Ctrl m_TimeEggCtrl;

	[SerializeField]
	private UIImageButton m_BtnEnterLBS;

	[SerializeField]
	private GameObject m_WelfareButton;

	[SerializeField]
	private UISprite m_FeedBack;

	[SerializeField] private GameObject m_LuckDrawFreeState;
	[SerializeField] private SwingAnimation_Control m_WelfareAniCtrl;
	[SerializeField] private SwingAnimation_Control m_ActivityAniCtrl;
	[SerializeField] private SwingAnimation_Control m_LuckDrawAniCtrl;
	#endregion

	/// <summary>
	/// Reset to false on every show and set to true only when InitToShow hides this window to enter
	/// the activity building on the first world entry; in that case the guide arrow is not shown at
	/// the end of the coroutine.
	/// </summary>
	private bool m_bNeedHideGuide;

	/// <summary>
	/// Only InitData is called on this during show; it runs after all buttons here have been set.
	/// </summary>
	[SerializeField] private WorldUI_Control_VN m_UIControl_VN;
	/// <summary>
	/// The order matters because several steps write the same buttons and the last write wins:
	/// SetRechargeBtn picks the sprite and HideBtn then re-applies visibility from the feature
	/// switches.
	/// </summary>
	public override void OnShowWnd(WndData wndData)
	{
		m_bNeedHideGuide = false;
		MediaPlayerControl.AttachMedia(m_MediaPlayerDock);
		MsgBoxUI_BoxCtrl.AttachMsgBox(m_MsgBoxDock);
		DivorceUI_Notice.AttachDivorceNotice(m_DivorceNoticeDock);
		ShowScreenChatWindow();
		SetThirdBtn();
		SetRechargeBtn();
		EnterZone();
		SetOnlineState();
		SetDoubleExpState();
		SetPuzzleBtn();
		SetRecompenstate();
		HideForIOSReview();
		HideBtn();
		SetAdultBtn();
		SetTimeEgg();
        WelfareEffect();
        ActivityEffect();
		SetLuckDrawEffect();
		// HideBtn can switch the lucky-draw and LBS buttons back on after the first
		// HideForIOSReview, and SetAdultBtn can show the adult button, so HideForIOSReview runs
		// once more below to have the final say.
		HideBtn();
		m_UIControl_VN.InitData();
	    HideForIOSReview();
	    // This subscription is added on each show and removed in OnHideWnd, so shows and hides
	    // must stay paired or SetAdultBtn would run more than once per callback.
	    ThirdData.m_AdultCallBk += SetAdultBtn;

	    Messenger<bool>.AddListener("Feedback",ShowFeedbackMark);
	    m_FeedBack.gameObject.SetActive(GameSettingData.IsShowFeedback);
        Messenger.AddListener("NewGuide_ShowGuideArrow", ShowNewGuideArrow);
        // The coroutine is hosted on MainGame.maingame rather than this component, so it is not
        // tied to this window's own object, which InitToShow itself may hide.
        MainGame.maingame.StartCoroutine(InitToShow());
		//是显示福利按钮
		m_WelfareButton.gameObject.SetActive(!StaticData.SysMgr.GetFunctionState(FunctionSwitch.HideForIos));
	}

	public override void OnHideWnd()
	{
		// Each Attach call in OnShowWnd has its matching Dettach here, so the shared widgets leave
		// their docks when the window hides.
		MediaPlayerControl.DettachMedia();
		MsgBoxUI_BoxCtrl.DettachMsgBox();
		DivorceUI_Notice.DettachDivorceNotice();
		
		// Platform code 9 is sent on every platform type except WL91; InitToShow sends code 8 on
		// show.
		if (GlobalValue.s_Platform != Platform_Type.WL91)
		{
			GlobalFunc.SendPlatformUnityMsg(9);
		}

        ThirdData.m_AdultCallBk -= SetAdultBtn;
        HideNewGuideArrow();

        Messenger<bool>.RemoveListener("Feedback", ShowFeedbackMark);
		Messenger.RemoveListener("NewGuide_ShowGuideArrow", ShowNewGuideArrow);
		base.OnHideWnd();
	}
	void Start()
	{
		// Handlers are registered here, once per component, rather than in OnShowWnd, so they are
		// not removed by OnHideWnd; many message types share one refresher, since each refresher
		// re-reads shared data instead of using the message body.
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_GetOnlineRewardSuc, OnGetOnlineRewardSuc);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_OnlineRewardTimeInfo, OnUpdateOnlineTimeRewardInfo);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_ExtraExpInfo, OnUpdateExtraExpIcon);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_AllGiftInfo, OnGetFirstReChargeGift);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_PuzzleInfo, ShowPuzzleBtn);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_RecompenstateInfo, ShowRecompenState);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_RecevieRecompenstateSuc, ShowRecompenState);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_GetRecompenstateFail, OnGetRecompenstateFail);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_RoleTimeEggInfo, OnSyncRoleTimeEggInfo);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_GiftFirstPayStateChange, OnFirstPaymentStateChange);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_NearbyPlayers, OnGetNearbyPlayers);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_LoginCheckInSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_ThemeCheckInSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_ZeroGiftCheckInSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_FriendDayCheckInSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_MeonthCheckinSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_FestivalCheckInSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_TaskAutoRewardSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_FirstVipSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_GetGrowFoundChargeReward, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_GetGrowFoundLevelReward, OnRefreshWelfare);		
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_GrowFoundFreeGetRewardSuccess, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_OnlineRewardGet, OnRefreshActEffect);
		// MSG_S2C_GetOnlineRewardSuc also has a handler two dozen lines up, so a successful claim
		// refreshes both the online buttons and the activity badge.
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_GetOnlineRewardSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_ChargeRewardGetSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_ActGrowFoundChangeSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_ActGrowFoundNormalOpenSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_ActGrowFoundCloseSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_ChargeNotify, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_FriendList2, OnRefreshActEffect);
	    NetObserver.AddNetMsgProcessor((int) GameMsgType.MSG_S2C_GetOtherPlayerInfo, OnGetOtherPlayerInfo);
		NetObserver.AddNetMsgProcessor((int) GameMsgType.MSG_S2C_SyncLuckDrawRes, OnSyncLuckDrawRes);
		NetObserver.AddNetMsgProcessor((int) GameMsgType.MSG_S2C_SyncLuckDrawRoleInfo, OnSyncLuckDrawRes);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_PlatformOneYuanTaskEnd, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor((int)GameMsgType.MSG_S2C_PlatformOneYuanPacketEnd, OnRefreshWelfare);
    }
	
	void Update ()
	{
		// Throttles the countdown to every 15th frame; at 60 frames per second that is four
		// repaints a second. The remaining time is read from shared activity data and is not
		// decremented here.
		if(UnityEngine.Time.frameCount % 15 == 0)
		{
			SetRemaindTime(AllActivityData.m_OnLineTimeInfo.m_CurTimeRemain);
		}
	}

    /// <summary>
    /// With a main player, it records the current line, and on the first world entry hides this
    /// window and walks the player into the activity building before sending four data requests;
    /// without one it only sends platform code 8. It ends by showing the guide arrow unless the
    /// window was hidden, then sets m_bReadyShow.
    /// </summary>
    IEnumerator InitToShow()
    {
		if (NewPlayer.MainPlayer != null)
		{		
			// The line ID, name and audition flag are copied into SwitchLineData before the label
			// is filled, so the switch-line window opened later sees the same line.
			SwitchLineData.SetCurrentLine(NewPlayer.MainPlayer.RoleAttr.CurLineID, NewPlayer.MainPlayer.RoleAttr.CurLineName, NewPlayer.MainPlayer.RoleAttr.EnableAudition);
			m_CurrentLine.text = NewPlayer.MainPlayer.RoleAttr.CurLineName;

			if (MainLogic.FirstEnterWorld)
			{
				if (CSceneBehaviour.Current != null)
				{
					WorldScene worldscene_obj = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
					if (worldscene_obj != null)
					{
						m_bNeedHideGuide = true;
						// Hiding happens before the building entry, and m_bNeedHideGuide records
						// it so no guide arrow is attached to a hidden HUD at the end.
						UIMgr.HideUI(UIID);
						IEnumerator itor = worldscene_obj.InBuilding(UIFlag.UI_Activity);//Club UIId to Activity UIId	
						// The inner enumerator is stepped by hand and null is yielded after each
						// step, so each of its steps takes exactly one frame whatever it yields,
						// and the four requests below wait until the building entry has finished.
						while (itor.MoveNext())
						{
							yield return null;
						}
					}
				}

			}
			else
			{
				// Feedback info is sent only on later entries, not on the first one, which takes
				// the building path instead.
				GlobalFunc.SendFeedBackInfo();
			}

			// These four requests go out on each run of InitToShow that has a main player, after
			// any building entry above.
			GameMsg_C2S_GetCheckInfo msg = new GameMsg_C2S_GetCheckInfo();
			MainLogic.SendMsg(msg);

			GameMsg_C2S_RequestMonthCard msgMonth = new GameMsg_C2S_RequestMonthCard();
			MainLogic.SendMsg(msgMonth);
			
			GameMsg_C2S_GetCDKeyInfo msgCDK = new GameMsg_C2S_GetCDKeyInfo();
			MainLogic.SendMsg(msgCDK);
			
			GameMsg_C2S_GetBindActivationInfo msgBind = new GameMsg_C2S_GetBindActivationInfo();
			MainLogic.SendMsg(msgBind);

			// Cleared here, so every later show takes the feedback branch and no longer hides the
			// window.
			MainLogic.FirstEnterWorld = false;
		}
		// Sent whether or not a main player exists.
		GlobalFunc.SendPlatformUnityMsg(8);
		
        if (!m_bNeedHideGuide)
        {
            ShowNewGuideArrow();
        }
		
        // Set last, so it is true only after the whole sequence, including any frame-by-frame
        // building entry, has finished.
        m_bReadyShow = true;
    }

	/// <summary>
	/// Chooses a logo sprite by platform type; types whose branch is empty keep bShow false and the
	/// button is hidden. Every branch keeps CommonUI.AtlasTexture1 as the atlas.
	/// </summary>
	void SetThirdBtn()
	{
		bool bShow = false;
		string AtlasName = string.Empty;
		UIAtlas targetAtlas = CommonUI.AtlasTexture1;
		if (GlobalValue.s_Platform == Platform_Type.BAIDU)
		{
			
		}
		else if (GlobalValue.s_Platform == Platform_Type.MIUI)
		{
			
		}
		else if (GlobalValue.s_Platform == Platform_Type.DownJoy)
		{
			
		}
		else if (GlobalValue.s_Platform == Platform_Type.PPHelp)
		{
			bShow = true;
			AtlasName = "pp_logo";
		}
		else if (GlobalValue.s_Platform == Platform_Type.ANZHI)
		{
			
		}
		else if (GlobalValue.s_Platform == Platform_Type.TONGBUTUI)
		{
			bShow = true;
			AtlasName = "tongbutui-logo";
		}
		else if (GlobalValue.s_Platform == Platform_Type.VIVO)
		{
			bShow = true;
			AtlasName = "vivologo";
		}
		else if (GlobalValue.s_Platform == Platform_Type.KUAIYONG)
		{
			bShow = true;
			AtlasName = "kuaiyong_logo";
		}
		else if (GlobalValue.s_Platform == Platform_Type.MUMAYI)
		{
			
		}
		else if (GlobalValue.s_Platform == Platform_Type.AISI)
		{
			bShow = true;
			targetAtlas = CommonUI.AtlasTexture1;
			AtlasName = "aisi";
		}
		
		if(bShow)
		{
			m_ThirdBtn.gameObject.SetActive(true);
			m_ThirdBtn.target.atlas = targetAtlas;
			m_ThirdBtn.target.spriteName = AtlasName;
			// The scale is computed from the atlas and sprite name just assigned, so it must come
			// after those two lines.
			m_ThirdBtn.target.transform.localScale = GlobalFunc.SpriteScale(m_ThirdBtn.target.atlas, m_ThirdBtn.target.spriteName);
			// Normal, hover and pressed all use the same sprite, so the button looks the same in
			// every state.
			m_ThirdBtn.normalSprite = AtlasName;
			m_ThirdBtn.hoverSprite = AtlasName;
			m_ThirdBtn.pressedSprite = AtlasName;
		}
		else
		{
			m_ThirdBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the button only when the Recharge switch is on; the sprite is the first-recharge one
	/// while that promotion is open and the player has not yet recharged, otherwise the normal one.
	/// NewPlayer.MainPlayer must be set when the switch is on.
	/// </summary>
	void SetRechargeBtn()
	{
		if(StaticData.SysMgr.GetFunctionState(FunctionSwitch.Recharge))
		{
			m_RechargeBtn.gameObject.SetActive(true);
			string sAtlasName = string.Empty;
			if(StaticData.SysMgr.m_FirstRechargeOpen && !NewPlayer.MainPlayer.RoleAttr.HasFirstReCharge)
			{
				sAtlasName = "shouchong_1";
			}
			else
			{
				sAtlasName = "chongzhi_1";
			}
			
			m_RechargeBtn.target.spriteName = sAtlasName;
			m_RechargeBtn.normalSprite = sAtlasName;
			m_RechargeBtn.hoverSprite = sAtlasName;
			m_RechargeBtn.pressedSprite = sAtlasName;
			// Scale follows the chosen sprite, so switching between the two sprites keeps each at
			// its own size.
			m_RechargeBtn.target.transform.localScale = GlobalFunc.SpriteScale(m_RechargeBtn.target.atlas, m_RechargeBtn.target.spriteName);
		}
		else
		{
			m_RechargeBtn.gameObject.SetActive(false);
		}
	}

	void SetDoubleExpState()
	{
		m_DoubleExpIcon.gameObject.SetActive(ExtraExpData.m_ExtraExpOpen);
	}

	/// <summary>
	/// With the activity open, index 0 hides both online buttons; any other index shows the waiting
	/// button, and SetRemaindTime later swaps to the time-up button once the reward can be claimed.
	/// </summary>
	void SetOnlineState()
	{
		if(AllActivityData.m_OnLineTimeInfo.m_ActivityOpen)
		{
			if(AllActivityData.m_OnLineTimeInfo.m_CurIndex == 0)
			{
				m_OnLineNotYet.gameObject.SetActive(false);
				m_OnLineTimeUp.gameObject.SetActive(false);
			}
			else
			{
				m_OnLineNotYet.gameObject.SetActive(true);
				m_OnLineTimeUp.gameObject.SetActive(false);
			}
			ActivityEffect();
		}
		else
		{
			m_OnLineNotYet.gameObject.SetActive(false);
			m_OnLineTimeUp.gameObject.SetActive(false);
		}
	}

	void SetRemaindTime(float times)
	{
		// Runs every 15 frames from Update; with the activity closed or index 0 it leaves both
		// buttons as SetOnlineState set them.
		if(AllActivityData.m_OnLineTimeInfo.m_ActivityOpen && AllActivityData.m_OnLineTimeInfo.m_CurIndex > 0)
		{
			if(!AllActivityData.m_OnLineTimeInfo.CanGetReward())
			{
			    m_OnLineNotYet.gameObject.SetActive(true);
				m_OnLineTimeUp.gameObject.SetActive(false);
				// Example: times 3725.9 truncates to 3725, giving hour 3725/3600 = 1, minute (3725
				// % 3600)/60 = 2, second 3725 % 60 = 5, shown as 01:02:05. Hours wrap at a day:
				// 90000 seconds shows 01:00:00.
				int hour = ((int)times%(24*3600))/(3600);
				int minute = ((int)times%(3600))/(60);
				int second = ((int)times)%(60);
				m_RemainTime.text = hour.ToString("D2") + ":" + minute.ToString("D2") + ":" + second.ToString("D2");
			}
			else
			{
				// activeSelf checks keep the buttons from being toggled on every 15-frame tick
				// once the reward is claimable, though the badge is still recounted each tick.
				if(m_OnLineNotYet.gameObject.activeSelf)
				{
					m_OnLineNotYet.gameObject.SetActive(false);
				}
				if(!m_OnLineTimeUp.gameObject.activeSelf)
				{
					m_OnLineTimeUp.gameObject.SetActive(true);
				}
				ActivityEffect();
			}
		}
	}

	/// <summary>
	/// Builds a text duration from the hour, minute and second tip strings and leaves out any unit
	/// that is zero. Example: 3605 gives hour 1, minute 0, second 5, so the result is 1 plus the
	/// hour tip, then 5 plus the second tip; 0 gives an empty string, and hours wrap at 24 like the
	/// countdown.
	/// </summary>
	string SetRequiareTime(int times)
	{
		string BackTime = string.Empty;
		int hour = (times%(24*3600))/(3600);
		int minute = (times%(3600))/(60);
		int second = (times)%(60);
		if(hour > 0)
		{
			BackTime = BackTime + hour.ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
		}
		
		if(minute > 0)
		{
			BackTime = BackTime + minute.ToString() + SystemTips.GetTipsContent("ItemBag_Minute");
		}
		
		if(second > 0)
		{
			BackTime = BackTime + second.ToString() + SystemTips.GetTipsContent("ItemBag_Second");
		}
		return BackTime;
	}

	/// <summary>
	/// Shows the puzzle button when puzzles are open, and lights its particle when at least one
	/// unfinished puzzle can be completed with the player's items.
	/// </summary>
	void SetPuzzleBtn()
	{
        if (PuzzleData.m_PuzzleOpen)
        {
			m_PuzzleBtn.gameObject.SetActive(true);
			bool bShowParticle = false;
			for (int i = 0; i < PuzzleData.m_PuzzleList.Count; ++i)
			{
				UInt32 itemCount1 = NewPlayer.MainPlayer.RoleItem.GetItemTotalCount(PuzzleData.m_PuzzleList[i].m_NormalItem.m_nItemID);
				UInt32 itemCount2 = NewPlayer.MainPlayer.RoleItem.GetItemTotalCount(PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nItemID);
				// A complete time of zero or less is taken as an unfinished puzzle; finished ones
				// are skipped whatever the item counts.
				if (PuzzleData.m_PuzzleList[i].m_CompleteTime <= 0)
				{
					// The count is unsigned, so a special requirement of 0 would always be met;
					// the m_nCount > 0 test keeps such a puzzle from counting through its special
					// item. Example: 3 normal items held against a need of 5, with a special need
					// of 0, does not light the particle.
					if (itemCount1 >= PuzzleData.m_PuzzleList[i].m_NormalItem.m_nCount
						|| (itemCount2 >= PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nCount && PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nCount > 0))
					{
						bShowParticle = true;
						break;
					}
				}
			}

			// The loop stops at the first match, so one completable puzzle is enough to show the
			// particle.
			m_PuzzlePar.gameObject.SetActive(bShowParticle);
		}
		else
		{
			m_PuzzleBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sent on every show with location 0.
	/// </summary>
	void EnterZone()
	{
		GameMsg_C2S_EnterZone msg = new GameMsg_C2S_EnterZone();		
		msg.m_nLocation = 0;
		MainLogic.SendMsg(msg);
    }

	#region  触发函数   

	void ShowScreenChatWindow()
	{
		if (chatUI_HSCtrl != null)
		{
			chatUI_HSCtrl.smallChatRecord.RefreshSmallWindowList();
			chatUI_HSCtrl.hornChatRecord.RefreshHornWindowList();
		}
	}

	void OnClickSwitchLineBtn()
	{
		UIMgr.ShowUISync(UIFlag.UI_SwitchLine, null);
	}

	void OnClickOnLineRewardBtn()
	{
		// Does nothing while the online activity is closed; otherwise it opens the activity center
		// on the online-time tab.
		if (AllActivityData.m_OnLineTimeInfo.m_ActivityOpen)
		{
			ActCenWndParam param = new ActCenWndParam();
			param.m_UiId = UIID;
			param.m_ActType = (int)ActivityType.Activity_OnLineTime; // 在线奖励
			UIMgr.ShowUISync(UIFlag.UI_ActivityCenter, param);
		}
	}

	/// <summary>
	/// The lobby, mall and dance-group-hall clicks share one pattern: each does nothing when there
	/// is no current scene or it has no WorldScene component.
	/// </summary>
	void ClickLobbyBtn()
	{
		if (CSceneBehaviour.Current != null)
		{
			WorldScene _worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
			if (_worldScene != null)
			{
				_worldScene.EnterBuilding(UIFlag.UI_Lobby);
			}
		}
	}

	void ClickMallBtn()
	{
		if (CSceneBehaviour.Current != null)
		{
			WorldScene _worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
			if (_worldScene != null)
			{
				_worldScene.EnterBuilding(UIFlag.UI_Mall);
			}
		}
	}

	void ClickDanceGroupHall()
	{		
		if (CSceneBehaviour.Current != null)
		{
			WorldScene _worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
			if (_worldScene != null)
			{
				_worldScene.EnterBuilding(UIFlag.UI_DanceGroupHall);
			}
		}
	}

	void OnClickThirdBtn()
	{
		GlobalFunc.SendPlatformUnityMsg(3);
	}

	/// <summary>
	/// Three outcomes: recharge closed shows a tip; first-recharge promotion open and no first
	/// recharge yet opens the first-recharge window; otherwise it asks the server to enable
	/// recharge rewards and waits for MSG_S2C_RechargeRewardsEnableSuc. This gate reads
	/// m_RechargeOpen, while the button's visibility comes from the Recharge function switch.
	/// </summary>
	void OnClickRecharge()
	{
		if(StaticData.SysMgr.m_RechargeOpen)
		{
			if(StaticData.SysMgr.m_FirstRechargeOpen)
			{
				if(NewPlayer.MainPlayer.RoleAttr.HasFirstReCharge)
				{
					GameMsg_C2S_RechargeRewardEnable msg = new GameMsg_C2S_RechargeRewardEnable();
					MainLogic.SendMsg(msg);
					MsgWaitControl.StartWaiting(GameMsgType.MSG_S2C_RechargeRewardsEnableSuc);
				}
				else
				{
					UIMgr.ShowUISync(UIFlag.UI_FirstRecharge, null);
				}
			}
			else
			{
				GameMsg_C2S_RechargeRewardEnable msg = new GameMsg_C2S_RechargeRewardEnable();
				MainLogic.SendMsg(msg);
				MsgWaitControl.StartWaiting(GameMsgType.MSG_S2C_RechargeRewardsEnableSuc);
			}
		}
		else
		{
			TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Recharge_RechargeNotOpen"), null);
		}
	}

	void OnClickLuckDrawBtn()
	{
		UIMgr.ShowUISync(UIFlag.UI_LuckDraw, null);
	}

	void OnClickPuzzleBtn()
	{
		UIMgr.ShowUISync(UIFlag.UI_Puzzle, null);
		// The particle is cleared when the window opens; the next puzzle info message reruns
		// SetPuzzleBtn and can turn it back on.
		m_PuzzlePar.gameObject.SetActive(false);
	}

	/// <summary>
	/// Takes the VIP reply string: the error token shows a tip, using the token itself as the tips
	/// key, and anything else is split and its first field parsed as the level.
	/// </summary>
	void getUCVIPInfoFromUC(String result)
	{
		if (result.Equals("UCNetError"))
		{
			TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent(result), null);
		}
		else
		{
			// Splits on the literal separator &@&; with no separator the whole string is field 0.
			// Example: 3&@&abc gives 3. A first field that does not parse as an integer is dropped
			// without a tip.
			Regex re = new Regex(@"&@&");
			string[] str = re.Split(result);
			
			string strUCVIPLevel = str[0];
			int nLevel = 0;
			if (int.TryParse(strUCVIPLevel, out nLevel))
			{
				ReportUCVipLevel(nLevel);
			}
		}
	}

	void ReportUCVipLevel(int vipLevel)
	{
		// Negative levels are ignored; level 0 is stored and sent without waiting, and only a
		// positive level waits for the success or fail reply.
		if (vipLevel >= 0)
		{
			UCVIPData.getInstance().UCVIPLevel = vipLevel;
			MainLogic.SendMsg(new GameMsg_C2S_GetUCVIPStatue() { level = vipLevel });
			if (vipLevel > 0)
			{
				MsgWaitControl.StartWaiting( new GameMsgType[]{ GameMsgType.MSG_S2C_GetUCVIPRewardStatueSuc,GameMsgType.MSG_S2C_GetUCVIPRewardStatueFail} );
			}
		}
	}

	void OnGetOnlineRewardSuc(GameMsgBase msg)
	{
		SetOnlineState();
	}

	void OnUpdateOnlineTimeRewardInfo(GameMsgBase msg)
	{
		SetOnlineState();
	}

	void OnUpdateExtraExpIcon(GameMsgBase msg)
	{
		m_DoubleExpIcon.gameObject.SetActive(ExtraExpData.m_ExtraExpOpen);
	}

	void OnGetFirstReChargeGift(GameMsgBase msg)
	{
		SetRechargeBtn();
	}

	void ShowPuzzleBtn(GameMsgBase msg)
	{
		SetPuzzleBtn();
	}

	void OnClick_GameSetting()
	{
		UIMgr.ShowUISync(UIFlag.UI_AllGameSetting, null);
	}

	void OnClickWelfare()
	{
		UIMgr.ShowUISync(UIFlag.UI_Welfare, null);
	}	

	/// <summary>
	/// When the HideForIos switch is on, turns off the lucky-draw, platform, puzzle, adult,
	/// recompense and LBS buttons; when it is off it changes nothing, so the earlier setters
	/// decide.
	/// </summary>
	void HideForIOSReview()
	{
		if(StaticData.SysMgr.GetFunctionState(FunctionSwitch.HideForIos))
		{
			m_BtnLuckDraw.gameObject.SetActive(false);
			m_ThirdBtn.gameObject.SetActive(false);
			m_PuzzleBtn.gameObject.SetActive(false);
			m_BtnLuckDraw.gameObject.SetActive(false);
			m_AdultBtn.SetActive(false);
			m_Recompenstate.SetActive(false);
			m_BtnEnterLBS.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sets the recharge, lucky-draw and LBS buttons straight from their function switches,
	/// overriding any earlier visibility of the same buttons.
	/// </summary>
	void HideBtn()
	{
		if (StaticData.SysMgr.GetFunctionState(FunctionSwitch.Recharge))
		{
		    m_RechargeBtn.gameObject.SetActive(true);
		}
		else
		{
		    m_RechargeBtn.gameObject.SetActive(false);
		}
		if (StaticData.SysMgr.GetFunctionState(FunctionSwitch.LuckyDraw))
		{
			m_BtnLuckDraw.gameObject.SetActive(true);
		}
		else
		{
			m_BtnLuckDraw.gameObject.SetActive(false);
		}
		if (StaticData.SysMgr.GetFunctionState(FunctionSwitch.LBS))
		{
			m_BtnEnterLBS.gameObject.SetActive(true);
		}
		else
		{
			m_BtnEnterLBS.gameObject.SetActive(false);
		}
	}

	void SetAdultBtn()
	{
		// Only an Adult value of 0 shows the button; any other value hides it. Also runs through
		// ThirdData.m_AdultCallBk while the window is shown.
		if (ThirdData.Adult == 0)
		{
			m_AdultBtn.SetActive(true);
		}
		else
		{
			m_AdultBtn.SetActive(false);
		}
	}

	void OnClickAdultBtn()
	{
		GlobalFunc.SendPlatformUnityMsg(14);
	}

	/// <summary>
	/// Visibility follows RecompenstateData.m_IsOpen and is refreshed after info, success and
	/// failure messages.
	/// </summary>
	void SetRecompenstate()
	{
		m_Recompenstate.SetActive(RecompenstateData.m_IsOpen);
	}

	void OnClickRecompenstate()
	{
		GameMsg_C2S_GetRecompenstate msg = new GameMsg_C2S_GetRecompenstate();
		MainLogic.SendMsg(msg);
	}

	void ShowRecompenState(GameMsgBase msg)
	{
		SetRecompenstate();
	}

	void OnGetRecompenstateFail(GameMsgBase data)
	{
		GameMsg_S2C_GetRecompenstateFail msg = data as GameMsg_S2C_GetRecompenstateFail;
		// The server's error string is used as the tips key, and the button is refreshed after the
		// box is shown.
		TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent(msg.m_strError), null);
		SetRecompenstate();
	}

	/// <summary>
	/// Skipped when no time-egg control is assigned; otherwise Init reruns on each show and on each
	/// time-egg sync message.
	/// </summary>
	void SetTimeEgg()
	{
		if(m_TimeEggCtrl != null)
		{
			m_TimeEggCtrl.Init();
		}
	}

	void OnSyncRoleTimeEggInfo(GameMsgBase msg)
	{
		SetTimeEgg();
	}

	void OnClickEnterLBS()
	{		
		// A nonzero LBS setting opens the nearby list, and 0 shows the disabled tip. If the key is
		// absent, the click does nothing.
		if (PlayerSetting.m_SomePlayerSetting.ContainsKey((byte)GameSettingType.LBS))
		{
			if (PlayerSetting.m_SomePlayerSetting[(byte)GameSettingType.LBS] != 0)
			{
				UIMgr.ShowUISync(UIFlag.UI_Friend, FriendType.NearPlayerList);
			}
			else
			{
				string strNoteEN = SystemTips.GetTipsContent("LBS_Disabled");
				TipsBoxControl.ShowOKTipsBox(strNoteEN, null);				
			}
		}
	}

	void OnGetNearbyPlayers(GameMsgBase msg)
	{
		GameMsg_S2C_NearbyPlayers getNearbyResultsMsg = msg as GameMsg_S2C_NearbyPlayers;
		// Only replies with info type 0 open the map; other types are left to other handlers.
		if (getNearbyResultsMsg.m_LBSGetInfoType == 0)
		{
			OnEnterMap();
		}
	}

	/// <summary>
	/// Serialises the nearby players and the local player as name,gender,id,x,y records ending in
	/// #, then hands both strings to getUserLBS on the current Android activity through Unity's
	/// Java bridge. The bridge objects are disposed by the using blocks. Without a main player it
	/// only logs an error.
	/// </summary>
	void OnEnterMap()
	{		
		// Example: a nearby player named Ann with m_nSex 2, ID 42 at (1.5, 2) adds
		// Ann,1,42,1.5,2#.
		StringBuilder nearbyPlayerStr = new StringBuilder();
		foreach (NearbyPlayer nearbyPlayer in FriendData.m_nearbyPlayerList)
		{
			nearbyPlayerStr.Append(nearbyPlayer.m_strRoleName + ",");
			// A nearby player with m_nSex 1 is written as 0 and any other value as 1, matching the
			// local player, who is written as 0 when IsBoy.
			nearbyPlayerStr.Append((nearbyPlayer.m_nSex == 1)? "0," : "1,");
			nearbyPlayerStr.Append(nearbyPlayer.m_nRoleID + ",");
			// Invariant culture keeps the decimal point as a dot on every locale, so 1.5 is not
			// written as 1,5, which the comma-separated record would split wrongly.
			nearbyPlayerStr.Append(nearbyPlayer.m_fX.ToString(CultureInfo.InvariantCulture) + ",");
			nearbyPlayerStr.Append(nearbyPlayer.m_fY.ToString(CultureInfo.InvariantCulture) + "#");
		}
		
		string userStr ="";
		string roleName = "default,";
		string roleGender = "0,";
		string roleId = "1,";
		if (NewPlayer.MainPlayer != null && NewPlayer.MainPlayer.RoleAttr != null)
		{
			PlayerAttr tmp = NewPlayer.MainPlayer.RoleAttr;
			roleName = tmp.RoleName + ",";
			roleGender = (tmp.IsBoy) ? "0," : "1,";
			roleId = tmp.RoleID + ",";
			userStr = roleName + roleGender + roleId + FriendData.m_OwnPlayerPostion.x.ToString(CultureInfo.InvariantCulture) + "," + FriendData.m_OwnPlayerPostion.y.ToString(CultureInfo.InvariantCulture) + "#";
			// The local player's own position comes from FriendData.m_OwnPlayerPostion, not from
			// the scene.
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("getUserLBS", nearbyPlayerStr.ToString(), userStr);
				}
			}
		}
		else
		{
			Debug.LogError("MainPlayer reference miss, can not enter map");
		}
	}

    void OnFirstPaymentStateChange(GameMsgBase msg)
    {
        SetRechargeBtn();
    }

    /// <summary>
    /// Attaches a top-to-bottom guide arrow at a stand position of the current world scene while
    /// the guide quest state is below 4: slot 0 of StandPlayerPosition[1] for the dance, tradition,
    /// osu, taiko and horn steps, slot 1 for the photo step and slot 2 for the mall step. Any
    /// missing scene, component or position leaves it doing nothing.
    /// </summary>
    void ShowNewGuideArrow()
    {
        if (CSceneBehaviour.Current != null)
        {
            WorldScene _worldScene = CSceneBehaviour.Current.GetComponent<WorldScene>();
            if (_worldScene != null)
            {
                // Entry 1 of StandPlayerPosition holds the arrow anchors, so at least two entries
                // are required before reading it.
                if (CSceneBehaviour.Current.StandPlayerPosition.Length > 1 && 
                    CSceneBehaviour.Current.StandPlayerPosition[1] != null)
                {
                    StandPlayerPosition[] standPlayerPostions = CSceneBehaviour.Current.StandPlayerPosition;
                    if (NewGuideData.m_GuideQuestState < 4)
                    {
                        if ((NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideDance)
                            || (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideTradition)
                            || (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideOsu)
                            || (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideTaiko)
                            || (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideHorn))
                        {
                            if (standPlayerPostions[1].m_PlayerPosition.Length > 0)
                            {
                                Transform displayPosition = standPlayerPostions[1].m_PlayerPosition[0];
                                // When blocking, entry 2 supplies start and end points in world
                                // space, slots 0 and 1 here and 2 and 3 for the mall; they are
                                // turned into screen points with the scene camera before being
                                // passed to the arrow.
                                if(NewGuideData.m_GuideBlocking)//阻挡
                                {
                                    Vector3 blockingStartPosition = CSceneBehaviour.Current.StandPlayerPosition[2].m_PlayerPosition[0].position;
                                    Vector3 blockingEndPosition = CSceneBehaviour.Current.StandPlayerPosition[2].m_PlayerPosition[1].position;
                                    Vector3 startPos = CSceneBehaviour.Current.CameraControl.TargetCamera.WorldToScreenPoint(blockingStartPosition);
                                    Vector3 endPos = CSceneBehaviour.Current.CameraControl.TargetCamera.WorldToScreenPoint(blockingEndPosition);
                                    GuideArrowControl.AttachGuideArrow(displayPosition, GuideArrowDir.T2B, startPos, endPos, GameLayer.Scene_UI);
                                }
                                else
                                {
                                    GuideArrowControl.AttachGuideArrow(displayPosition, GuideArrowDir.T2B, GameLayer.Scene_UI);
                                }
                            }
                            else
                            {
                                Debug.LogError("ShowGuide Hall: WorldUI_Control  StandPlayerPosition OverFlow");
                            }
                        }
                        else if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuidePhoto)
                        {
                            if (standPlayerPostions[1].m_PlayerPosition.Length > 1)
                            {
                                Transform displayPosition = standPlayerPostions[1].m_PlayerPosition[1];
                                GuideArrowControl.AttachGuideArrow(displayPosition, GuideArrowDir.T2B, GameLayer.Scene_UI);
                            }
                            else
                            {
                                Debug.LogError("ShowGuide Photo: WorldUI_Control StandPlayerPosition OverFlow");
                            }
                        }
                        else if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideMall)
                        {
                            if (standPlayerPostions[1].m_PlayerPosition.Length > 2)
                            {
                                Transform displayPosition = standPlayerPostions[1].m_PlayerPosition[2];
                                if(NewGuideData.m_GuideBlocking)//阻挡
                                {
                                    Vector3 blockingStartPosition = CSceneBehaviour.Current.StandPlayerPosition[2].m_PlayerPosition[2].position;
                                    Vector3 blockingEndPosition = CSceneBehaviour.Current.StandPlayerPosition[2].m_PlayerPosition[3].position;
                                    Vector3 startPos = CSceneBehaviour.Current.CameraControl.TargetCamera.WorldToScreenPoint(blockingStartPosition);
                                    Vector3 endPos = CSceneBehaviour.Current.CameraControl.TargetCamera.WorldToScreenPoint(blockingEndPosition);
                                    GuideArrowControl.AttachGuideArrow(displayPosition, GuideArrowDir.T2B, startPos, endPos, GameLayer.Scene_UI);
                                }
                                else
                                {
                                    GuideArrowControl.AttachGuideArrow(displayPosition, GuideArrowDir.T2B, GameLayer.Scene_UI);
                                }
                            }
                            else
                            {
                                Debug.LogError("ShowGuide Mall: WorldUI_Control StandPlayerPosition OverFlow");
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Detaches the arrow only under the same quest-state and step conditions that
    /// ShowNewGuideArrow used to attach it; in any other step it leaves the arrow alone.
    /// </summary>
    void HideNewGuideArrow()
    {
        if (NewGuideData.m_GuideQuestState < 4)
        {
            if ((NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideDance)
                || (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideTradition)
                || (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideOsu)
                || (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideTaiko)
                || (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideHorn))
            {
                GuideArrowControl.DettachGuideArrow();
            }
            else if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuidePhoto)
            {
                GuideArrowControl.DettachGuideArrow();
            }
            else if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideMall)
            {
                GuideArrowControl.DettachGuideArrow();
            }
        }
    }

	#endregion

	void OnClickSwtichPlayer()
	{
	}

    /// <summary>
    /// Hides this window before entering the activity building, the same steps as the first-entry
    /// path of InitToShow but without the data requests or guide arrow.
    /// </summary>
    void OnActivateGift()
    {
        UIMgr.HideUI(UIID);
        MainGame.maingame.StartCoroutine(OpenActivity());
    }

    IEnumerator OpenActivity()
    {
        if (CSceneBehaviour.Current != null)
        {
            WorldScene worldscene_obj = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
            if (worldscene_obj != null)
            {
                IEnumerator itor = worldscene_obj.InBuilding(UIFlag.UI_Activity);//Club UIId to Activity UIId	
                // Steps the building entry one frame at a time, as InitToShow does.
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }
        else
        {
            Debug.LogError("The current script does not exist!");
        }
    }

	//福利模块小红点
	void WelfareEffect()
	{
		// Counts the welfare types that are open and currently claimable, and shows that count on
		// the welfare badge with a swing animation.
		int nTotalChanceCount = 0;
		// Walks every integer from Checkin up to, but not including, WelfareTypeMax; a value the
		// factory returns null for is skipped.
		for (EWelfareType etype = EWelfareType.Checkin; etype < EWelfareType.WelfareTypeMax; ++etype)
		{
			IWelfare welfare = WalfareFactory.GetWalfareByType(etype);
			if (welfare != null && welfare.IsOpening() && welfare.GetState())
			{
				nTotalChanceCount++;
			}
		}

		// Example: three claimable types show the label 3 and start the swing; zero hides the
		// label and stops it.
		if (nTotalChanceCount > 0)
		{
			m_WelfareAniCtrl.ShowTipLabel(nTotalChanceCount.ToString());
			m_WelfareAniCtrl.PlaySwingAni();
		}
		else
		{
			m_WelfareAniCtrl.HideTipLabel();
			m_WelfareAniCtrl.StopSwingAni();
		}
	}

	void OnRefreshWelfare(GameMsgBase msg)
	{
		WelfareEffect();
	}

	//活动模块小红点
	void ActivityEffect()
	{
		// Counts open activities that have something to claim, at most one per activity, and shows
		// the total on the activity badge the same way as the welfare badge.
		int nTotalChanceCount = 0;

		if (AllActivityData.m_ChargeRewardInfo.m_ActivityOpen)
		{
			// The loop stops at the first tier reached but not yet claimed, so one activity adds
			// at most 1. Example: total 500 with tiers 100 claimed, 300 unclaimed and 1000 adds 1.
			foreach (ChargeRewardInfo chargeReward in AllActivityData.m_ChargeRewardInfo.m_ListRewardInfo)
			{
			    if (AllActivityData.m_ChargeRewardInfo.m_nChargeGrandTotal >= chargeReward.m_nTarget && !chargeReward.m_bAlreadyGet)
			    {
			        ++nTotalChanceCount;
			        break;
			    }
			}
		}

		// The online reward counts only when the activity is open, its index is not 0 and the
		// reward can be claimed, the same state in which SetRemaindTime shows the time-up button.
		if (AllActivityData.m_OnLineTimeInfo.m_ActivityOpen && AllActivityData.m_OnLineTimeInfo.m_CurIndex != 0 && AllActivityData.m_OnLineTimeInfo.CanGetReward())
		{
			++nTotalChanceCount;
		}

		if (AllActivityData.m_SpendRewardInfo.m_ActivityOpen)
		{
			foreach (SpendRewardInfo spendReward in AllActivityData.m_SpendRewardInfo.m_ListSpendInfo)
			{
			    if (AllActivityData.m_SpendRewardInfo.m_nSpendGrandTotal >= spendReward.m_nTarget && !spendReward.m_bAlreadyGet)
			    {
			        ++nTotalChanceCount;
			        break;
			    }
			}
		}

		if (AllActivityData.m_ItemRewardInfo.m_ActivityOpen)
		{
			if (AllActivityData.m_ItemRewardInfo != null && AllActivityData.m_ItemRewardInfo.m_ActivityOpen)
			{
				// Only the first tier's target is compared against the count of the item type, so
				// its reward list needs at least one entry and a main player must be set.
				CItemBase itemBase = NewPlayer.MainPlayer.RoleItem.GetItemByType(AllActivityData.m_ItemRewardInfo.m_ItemType);
				if (itemBase != null && itemBase.Count >= AllActivityData.m_ItemRewardInfo.m_ListRewardInfo[0].m_nTarget)
				{
					nTotalChanceCount++;
				}
			}		
		}

		if (nTotalChanceCount > 0)
		{
			m_ActivityAniCtrl.ShowTipLabel(nTotalChanceCount.ToString());
			m_ActivityAniCtrl.PlaySwingAni();
		}
		else
		{
			m_ActivityAniCtrl.HideTipLabel();
			m_ActivityAniCtrl.StopSwingAni();
		}
	}

	void OnRefreshActEffect(GameMsgBase msg)
	{
		ActivityEffect();
	}

    void OnGetOtherPlayerInfo(GameMsgBase msg)
    {
        GlobalFunc.GetOtherPlayerInfo(msg);
    }

	void ShowFeedbackMark(bool isShow)
	{
		m_FeedBack.gameObject.SetActive(isShow);
	}

	void OnSyncLuckDrawRes(GameMsgBase msg)
	{
		SetLuckDrawEffect();
	}

	/// <summary>
	/// A free lucky-draw chance above zero shows the free marker and starts the swing; zero or less
	/// hides the marker and stops it.
	/// </summary>
	void SetLuckDrawEffect()
	{
		bool bShowFreeState = LuckDrawData.m_FreeChance > 0 ? true : false;

		if(bShowFreeState)
		{
			m_LuckDrawAniCtrl.PlaySwingAni();
		}
		else
		{
			m_LuckDrawAniCtrl.StopSwingAni();
		}
		m_LuckDrawFreeState.SetActive(bShowFreeState);
	}
}
