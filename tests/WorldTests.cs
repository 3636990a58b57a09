using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
	readonly WorldUI_Control m_Wnd;
	readonly Dictionary<UIFlag, CardWnd> m_Others = new Dictionary<UIFlag, CardWnd>();
	readonly UILabel m_Tips;
	readonly Transform[] m_Stand;
	readonly GuideArrowControl m_Arrow;
	readonly Component m_Media, m_MsgBox, m_Divorce;

	public WorldTests()
	{
		Add<MainGame>(Scene);
		m_Tips = TipsBox();
		m_Wnd = Fill(Window<WorldUI_Control>(Scene, UIFlag.UI_World));
		// Each window the world UI can open is registered as a CardWnd under its flag, so tests
		// can check that it became active and what it was shown with.
		foreach (UIFlag flag in new[] { UIFlag.UI_Activity, UIFlag.UI_ActivityCenter, UIFlag.UI_Lobby, UIFlag.UI_Mall, UIFlag.UI_DanceGroupHall, UIFlag.UI_FirstRecharge,
			UIFlag.UI_LuckDraw, UIFlag.UI_Puzzle, UIFlag.UI_AllGameSetting, UIFlag.UI_Welfare, UIFlag.UI_Friend, UIFlag.UI_SwitchLine, UIFlag.UI_InfoCard })
		{
			m_Others[flag] = Window<CardWnd>(Scene, flag);
		}
		m_Media = Add<MediaPlayerControl>(Scene);
		m_MsgBox = Add<MsgBoxUI_BoxCtrl>(Scene);
		m_Divorce = Add<DivorceUI_Notice>(Scene);
		m_Arrow = Add<GuideArrowControl>(Scene);
		var world = Add<CSceneBehaviour>(Scene, "World");
		world.gameObject.AddComponent<WorldScene>();
		world.CameraControl = Add<CameraControl>(world.gameObject);
		world.CameraControl.TargetCamera = world.gameObject.AddComponent<Camera>();
		m_Stand = Enumerable.Range(0, 4).Select(i => Child(world.gameObject, "Stand" + i).transform).ToArray();
		// Stand point 3 sets the guide arrow's block end, asserted as (5, 6).
		m_Stand[3].position = new Vector3(5, 6, 0);
		// Entry 0 has no positions. Entries 1 and 2 share the same four stand points.
		world.StandPlayerPosition = new[] { new StandPlayerPosition(), new StandPlayerPosition { m_PlayerPosition = m_Stand }, new StandPlayerPosition { m_PlayerPosition = m_Stand } };

		var player = NewPlayer.MainPlayer = new NewPlayer();
		player.RoleAttr.CurLineID = 3;
		player.RoleAttr.CurLineName = "Line 3";
		player.RoleAttr.RoleID = 7;
		player.RoleAttr.RoleName = "Ann";
		player.RoleItem.m_Items.Add(new CItemBase { m_nItemID = 501, Count = 2 });
		foreach (FunctionSwitch f in new[] { FunctionSwitch.Recharge, FunctionSwitch.LuckyDraw, FunctionSwitch.LBS }) StaticData.SysMgr.m_FunctionState[f] = true;
		StaticData.SysMgr.m_FunctionState[FunctionSwitch.HideForIos] = false;
		StaticData.SysMgr.m_FirstRechargeOpen = true;
		StaticData.SysMgr.m_RechargeOpen = true;
		// 3725.9 s displays as 01:02:05 (1 h, 2 min, 5 s), with the fraction dropped.
		AllActivityData.m_OnLineTimeInfo = new OnLineTimeInfo { m_ActivityOpen = true, m_CurIndex = 1, m_CurTimeRemain = 3725.9f };
		// A total of 150 reaches the uncollected target of 100, which gives the activity badge its
		// count of 1.
		AllActivityData.m_ChargeRewardInfo = new ChargeRewardActivity { m_ActivityOpen = true, m_nChargeGrandTotal = 150 };
		AllActivityData.m_ChargeRewardInfo.m_ListRewardInfo.Add(new ChargeRewardInfo { m_nTarget = 100 });
		PuzzleData.m_PuzzleOpen = true;
		PuzzleData.m_PuzzleList = new List<PuzzleInfo> { new PuzzleInfo() };
		PuzzleData.m_PuzzleList[0].m_NormalItem = new RewardItemElem { m_nItemID = 501, m_nCount = 2 };
		ExtraExpData.m_ExtraExpOpen = RecompenstateData.m_IsOpen = true;
		// Adult = 0 leaves the adult button shown.
		ThirdData.Adult = 0;
		LuckDrawData.m_FreeChance = 1;
		TimeEggBtn_Ctrl.s_TimeEggCount = 1;
		((Welfare)WalfareFactory.GetWalfareByType(EWelfareType.Checkin)).m_IsOpen = true;
		((Welfare)WalfareFactory.GetWalfareByType(EWelfareType.Checkin)).m_HasReward = true;
		NewGuideData.m_GuideQuestState = 1;
		NewGuideData.m_CurrentGuideStep = NewGuideStep.GuideDance;
		NewGuideData.m_GuideBlocking = false;
		MainLogic.FirstEnterWorld = false;
		Load();
	}

	T Field<T>(string name) => (T)Get(m_Wnd, name);
	bool Shown(string name) => Field<Component>(name).gameObject.activeSelf;
	bool On(string name) => Field<GameObject>(name).activeSelf;
	/// <summary>
	/// "-" means the control is not swinging; otherwise the badge text is returned.
	/// </summary>
	string Badge(string name) => Field<SwingAnimation_Control>(name).IsSwinging ? ((UILabel)Get(Field<SwingAnimation_Control>(name), "m_TipLabel")).text : "-";
	ServerMsg Sent(GameMsgType type) => GameServer.Last((ushort)type);
	/// <summary>
	/// Only SendUnityMessage calls are kept, by their first argument, in call order.
	/// </summary>
	string[] UnityMsgs() => AndroidDevice.Calls.Where(c => c.Method == "SendUnityMessage").Select(c => c.Args[0].ToString()).ToArray();

	void Show()
	{
		UIMgr.ShowUISync(UIFlag.UI_World, null);
		// Two frames are stepped after opening before anything is asserted.
		Host.Step(2);
	}

	[Fact]
	public void ShowSetsTheButtonsAndAsksTheServer()
	{
		Show();
		Assert.Same(Field<Transform>("m_MediaPlayerDock"), m_Media.transform.parent);
		Assert.Same(Field<Transform>("m_DivorceNoticeDock"), m_Divorce.transform.parent);
		Assert.Same(Field<Transform>("m_MsgBoxDock"), m_MsgBox.transform.parent);
		Assert.False(Shown("m_ThirdBtn"));
		Assert.Equal("shouchong_1", Field<UIImageButton>("m_RechargeBtn").normalSprite);
		Assert.Equal(new[] { true, false, true, true, true, true, true, true },
			new[] { Shown("m_OnLineNotYet"), Shown("m_OnLineTimeUp"), Shown("m_DoubleExpIcon"), Shown("m_PuzzlePar"), On("m_Recompenstate"), On("m_AdultBtn"), On("m_LuckDrawFreeState"), Shown("m_BtnEnterLBS") });
		Assert.True(((GameObject)Get(Field<TimeEggBtn_Ctrl>("m_TimeEggCtrl"), "m_Button")).activeSelf);
		Assert.Equal(new[] { "1", "1" }, new[] { Badge("m_WelfareAniCtrl"), Badge("m_ActivityAniCtrl") });
		Assert.True(Field<SwingAnimation_Control>("m_LuckDrawAniCtrl").IsSwinging);
		Assert.Equal(new byte[] { 0 }, Sent(GameMsgType.MSG_C2S_EnterZone).Body);
		Assert.Equal("Line 3", Field<UILabel>("m_CurrentLine").text);
		Assert.Equal("Line 3", SwitchLineData.m_CurLineName);
		foreach (var type in new[] { GameMsgType.MSG_C2S_GetCheckInfo, GameMsgType.MSG_C2S_RequestMonthCard, GameMsgType.MSG_C2S_GetCDKeyInfo, GameMsgType.MSG_C2S_GetBindActivationInfo })
		{
			Assert.NotNull(Sent(type));
		}
		Assert.Equal("GetFeedBackInfo", ((string[])AndroidDevice.Last("invoke").Args[0])[0]);
		Assert.Equal(new[] { "8" }, UnityMsgs());
		Assert.Same(m_Stand[0], m_Arrow.transform.parent);
		// The arrow is reparented to stand point 0 on layer 8 for the GuideDance step.
		Assert.Equal(8, m_Arrow.gameObject.layer);

		UIMgr.HideUI(UIFlag.UI_World);
		// With HideForIos set, reopening hides luck draw, puzzle, adult, compensation, LBS and
		// welfare, despite their own switches.
		StaticData.SysMgr.m_FunctionState[FunctionSwitch.HideForIos] = true;
		NewGuideData.m_CurrentGuideStep = NewGuideStep.GuideMall;
		NewGuideData.m_GuideBlocking = true;
		Show();
		Assert.Equal(new[] { false, false, false, false, false, false },
			new[] { On("m_BtnLuckDraw"), Shown("m_PuzzleBtn"), On("m_AdultBtn"), On("m_Recompenstate"), Shown("m_BtnEnterLBS"), On("m_WelfareButton") });
		Assert.Same(m_Stand[2], m_Arrow.transform.parent);
		Assert.Equal(new[] { 5f, 6f }, new[] { m_Arrow.m_BlockEnd.x, m_Arrow.m_BlockEnd.y });
	}

	[Fact]
	public void FirstEntryGoesIntoTheActivityBuilding()
	{
		MainLogic.FirstEnterWorld = true;
		Show();
		// On first entry the world window hides itself, opens the activity window, and clears the
		// flag, so this happens once.
		Assert.False(m_Wnd.gameObject.activeSelf);
		Assert.True(m_Others[UIFlag.UI_Activity].gameObject.activeSelf);
		Assert.NotNull(Sent(GameMsgType.MSG_C2S_GetCheckInfo));
		Assert.False(MainLogic.FirstEnterWorld);
		Messenger.Broadcast("NewGuide_ShowGuideArrow", MessengerMode.DONT_REQUIRE_LISTENER);
		// After the window hides, the arrow broadcast no longer reattaches it.
		Assert.Null(m_Arrow.transform.parent);
	}

	[Fact]
	public void HideLetsGoOfEverything()
	{
		Show();
		UIMgr.HideUI(UIFlag.UI_World);
		Assert.Null(m_MsgBox.transform.parent);
		Assert.Null(m_Arrow.transform.parent);
		// "8" is sent on show and "9" on hide.
		Assert.Equal(new[] { "8", "9" }, UnityMsgs());
		Assert.Null(ThirdData.m_AdultCallBk);
		Messenger<bool>.Broadcast("Feedback", true, MessengerMode.DONT_REQUIRE_LISTENER);
		// After hiding, the Feedback broadcast no longer reaches the window.
		Assert.False(Field<UISprite>("m_FeedBack").gameObject.activeSelf);
	}

	[Fact]
	public void OnlineTimeCountsDown()
	{
		Show();
		Host.Step(13);
		Assert.Equal("01:02:05", Field<UILabel>("m_RemainTime").text);
		AllActivityData.m_OnLineTimeInfo.m_CurTimeRemain = 0;
		Host.Step(15);
		Assert.False(Shown("m_OnLineNotYet"));
		Assert.True(Shown("m_OnLineTimeUp"));
		// Once online time is up, its reward joins the charge reward in the badge: 1 becomes 2.
		Assert.Equal("2", Badge("m_ActivityAniCtrl"));
	}

	[Fact]
	public void ClicksOpenTheirWindowsAndRequests()
	{
		Show();
		GameObject go = m_Wnd.gameObject;
		void Click(string method, UIFlag opens)
		{
			go.SendMessage(method);
			Host.Step();
			Assert.True(m_Others[opens].gameObject.activeSelf, method);
			UIMgr.HideUI(opens);
		}
		Click("OnClickSwitchLineBtn", UIFlag.UI_SwitchLine);
		Click("OnClickOnLineRewardBtn", UIFlag.UI_ActivityCenter);
		var param = (ActCenWndParam)m_Others[UIFlag.UI_ActivityCenter].Shown;
		// The activity center is opened with the caller (UI_World) and activity type 9.
		Assert.Equal((UIFlag.UI_World, 9), (param.m_UiId, param.m_ActType));
		Click("ClickLobbyBtn", UIFlag.UI_Lobby);
		Click("ClickMallBtn", UIFlag.UI_Mall);
		Click("ClickDanceGroupHall", UIFlag.UI_DanceGroupHall);
		Click("OnClickRecharge", UIFlag.UI_FirstRecharge);
		Click("OnClickLuckDrawBtn", UIFlag.UI_LuckDraw);
		Click("OnClickPuzzleBtn", UIFlag.UI_Puzzle);
		Assert.False(Shown("m_PuzzlePar"));
		Click("OnClick_GameSetting", UIFlag.UI_AllGameSetting);
		Click("OnClickWelfare", UIFlag.UI_Welfare);
		PlayerSetting.m_SomePlayerSetting[2] = 1;
		// Entering LBS opens the nearby list only when option slot 2 is 1. Otherwise only a tip is
		// shown.
		Click("OnClickEnterLBS", UIFlag.UI_Friend);
		Assert.Equal(FriendType.NearPlayerList, m_Others[UIFlag.UI_Friend].Shown);
		PlayerSetting.m_SomePlayerSetting[2] = 0;
		go.SendMessage("OnClickEnterLBS");
		Assert.Equal("Turn on location sharing in the settings to see nearby players.", m_Tips.text);

		go.SendMessage("OnClickThirdBtn");
		go.SendMessage("OnClickAdultBtn");
		Assert.Equal(new[] { "8", "3", "14" }, UnityMsgs());
		go.SendMessage("OnClickRecompenstate");
		Assert.NotNull(Sent(GameMsgType.MSG_C2S_GetRecompenstate));

		NewPlayer.MainPlayer.RoleAttr.HasFirstReCharge = true;
		go.SendMessage("OnClickRecharge");
		Assert.NotNull(Sent(GameMsgType.MSG_C2S_RechargeRewardEnable));
		// After first recharge, the click asks the server instead of opening a window and waits
		// until a reply clears the wait.
		Assert.True(MsgWaitControl.IsWaiting);
		NetObserver.OnNetMsg(new GameMsgBase((ushort)GameMsgType.MSG_S2C_RechargeRewardsEnableSuc));
		Assert.False(MsgWaitControl.IsWaiting);
		StaticData.SysMgr.m_RechargeOpen = false;
		go.SendMessage("OnClickRecharge");
		Assert.Equal("Top-up is not open yet.", m_Tips.text);

		go.SendMessage("OnActivateGift");
		// The gift hides the world window at once. The activity window opens only after a step.
		Assert.False(go.activeSelf);
		Host.Step();
		Assert.True(m_Others[UIFlag.UI_Activity].gameObject.activeSelf);
	}

	[Fact]
	public void ServerMessagesRefreshTheWindow()
	{
		Show();
		void Msg(GameMsgType type) => NetObserver.OnNetMsg(new GameMsgBase((ushort)type));
		ExtraExpData.m_ExtraExpOpen = false;
		Msg(GameMsgType.MSG_S2C_ExtraExpInfo);
		Assert.False(Shown("m_DoubleExpIcon"));
		NewPlayer.MainPlayer.RoleAttr.HasFirstReCharge = true;
		Msg(GameMsgType.MSG_S2C_GiftFirstPayStateChange);
		Assert.Equal("chongzhi_1", Field<UIImageButton>("m_RechargeBtn").normalSprite);
		PuzzleData.m_PuzzleOpen = false;
		Msg(GameMsgType.MSG_S2C_PuzzleInfo);
		Assert.False(Shown("m_PuzzleBtn"));
		RecompenstateData.m_IsOpen = false;
		NetObserver.OnNetMsg(new GameMsg_S2C_GetRecompenstateFail { m_strError = "Recompenstate_Received" });
		Assert.Equal("The compensation has already been collected.", m_Tips.text);
		Assert.False(On("m_Recompenstate"));
		TimeEggBtn_Ctrl.s_TimeEggCount = 0;
		Msg(GameMsgType.MSG_S2C_RoleTimeEggInfo);
		Assert.False(((GameObject)Get(Field<TimeEggBtn_Ctrl>("m_TimeEggCtrl"), "m_Button")).activeSelf);
		((Welfare)WalfareFactory.GetWalfareByType(EWelfareType.Checkin)).m_HasReward = false;
		Msg(GameMsgType.MSG_S2C_LoginCheckInSuc);
		Assert.Equal("-", Badge("m_WelfareAniCtrl"));
		AllActivityData.m_ChargeRewardInfo.m_ListRewardInfo[0].m_bAlreadyGet = true;
		Msg(GameMsgType.MSG_S2C_ChargeNotify);
		Assert.Equal("-", Badge("m_ActivityAniCtrl"));
		LuckDrawData.m_FreeChance = 0;
		Msg(GameMsgType.MSG_S2C_SyncLuckDrawRes);
		Assert.False(On("m_LuckDrawFreeState"));

		FriendData.m_nearbyPlayerList = new List<NearbyPlayer> { new NearbyPlayer { m_strRoleName = "Bo", m_nSex = 1, m_nRoleID = 42, m_fX = 3.5f, m_fY = 7 } };
		FriendData.m_OwnPlayerPostion = new Vector2(1, 2);
		NetObserver.OnNetMsg(new GameMsg_S2C_NearbyPlayers { m_LBSGetInfoType = 1 });
		// Type 1 replies make no device call.
		Assert.Null(AndroidDevice.Last("getUserLBS"));
		NetObserver.OnNetMsg(new GameMsg_S2C_NearbyPlayers());
		// Nearby players come first, then the player's own entry built from RoleName, RoleID 7 and
		// m_OwnPlayerPostion. Each entry ends in '#'.
		Assert.Equal(new object[] { "Bo,0,42,3.5,7#", "Ann,1,7,1,2#" }, AndroidDevice.Last("getUserLBS").Args);

		var card = new GameMsg_S2C_AskPlayInfo();
		card.pPlayerCardInfo.m_nRoleID = 9;
		NetObserver.OnNetMsg(card);
		Assert.Same(card.pPlayerCardInfo, m_Others[UIFlag.UI_InfoCard].Shown);

		m_Wnd.gameObject.SendMessage("getUCVIPInfoFromUC", "3&@&x");
		Assert.Equal(3, UCVIPData.getInstance().UCVIPLevel);
		// The level taken from "3&@&x" is sent as four little-endian bytes.
		Assert.Equal(new byte[] { 3, 0, 0, 0 }, Sent(GameMsgType.MSG_C2S_GetUCVIPStatue).Body);
		Assert.True(MsgWaitControl.IsWaiting);
		Msg(GameMsgType.MSG_S2C_GetUCVIPRewardStatueFail);
		Assert.False(MsgWaitControl.IsWaiting);
		m_Wnd.gameObject.SendMessage("getUCVIPInfoFromUC", "UCNetError");
		Assert.Equal("Could not reach the platform. Please try again later.", m_Tips.text);

		Host.Clear();
		var scene = new GameObject("Scene");
		scene.SetActive(false);
		// A second world window is wired while its scene is inactive, then activated.
		Fill(Window<WorldUI_Control>(scene, UIFlag.UI_World));
		scene.SetActive(true);
		Show();
		AndroidDevice.Calls.Clear();
		NetObserver.OnNetMsg(new GameMsg_S2C_NearbyPlayers());
		// Exactly one getUserLBS call shows that only the current window handles the nearby
		// message.
		Assert.Single(AndroidDevice.Calls, c => c.Method == "getUserLBS");
	}
}
