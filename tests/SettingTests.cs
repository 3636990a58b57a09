using System.Linq;
using UnityEngine;
using Xunit;

public class SettingTests : SceneTest
{
	/// <summary>
	/// Kept inactive, so components added here as prefab templates never wake up, and only their
	/// clones take part in the test.
	/// </summary>
	readonly GameObject m_Prefabs = new GameObject("Prefabs");

	public SettingTests()
	{
		m_Prefabs.SetActive(false);
	}

	/// <summary>
	/// The checkbox object is named after its function. A null receiver with an empty name makes a
	/// box whose click calls nothing on its own.
	/// </summary>
	static UICheckboxExtern Checkbox(GameObject parent, GameObject receiver, string function)
	{
		var box = Add<UICheckboxExtern>(parent, function);
		box.eventReceiver = receiver;
		box.functionName = function;
		return box;
	}

	/// <summary>
	/// Builds a world scene with the Scenery and Effect children that the settings switch on and
	/// off.
	/// </summary>
	CSceneBehaviour WorldMap()
	{
		var scene = Add<CSceneBehaviour>(Scene, "World");
		Set(scene, "m_Scenery", Child(scene.gameObject, "Scenery"));
		scene.CameraControl = Add<CameraControl>(scene.gameObject);
		Set(scene.gameObject.AddComponent<WorldScene>(), "m_SpecialEffect", Child(scene.gameObject, "Effect"));
		return scene;
	}

	[Fact]
	public void GameSettingsPanel()
	{
		// Starting state read back at the first show: camera checked, room checked (option slot 1
		// = 1), location unchecked (slot 2 = 0). Cloth level 1 shows as "Medium".
		PlayerSetting.FixedCamera = true;
		PlayerSetting.ClothEffectLevel = 1;
		PlayerSetting.m_SomePlayerSetting[1] = 1;
		PlayerSetting.m_SomePlayerSetting[2] = 0;
		// With the LBS function switch on, row 6 is shown. Turning it off later hides that row.
		StaticData.SysMgr.m_FunctionState[FunctionSwitch.LBS] = true;
		NewPlayer.MainPlayer = new NewPlayer();
		UILabel tips = TipsBox();
		CSceneBehaviour world = WorldMap();
		var panel = Add<UIGameSetting_Control>(Scene);
		GameObject go = panel.gameObject;
		// Fields are wired while the panel is inactive, so no OnEnable runs against unset fields.
		go.SetActive(false);
		var camera = Checkbox(go, go, "OnActivate_FixedCamera");
		Set(panel, "m_chkFixedCamera", camera);
		// This box has no receiver. Its toggle reaches the panel as OnClick_AcceptInviteRoom, sent
		// to the panel object.
		var room = Checkbox(go, null, "");
		var lbs = Checkbox(go, go, "OnClick_ShareLocation");
		var effect = Checkbox(go, go, "OnClick_WorldMapEffect");
		Set(panel, "m_chkEmptyScene", Checkbox(go, go, "OnActivate_EmptyScene"));
		Set(panel, "m_chkMoneyFirst", Checkbox(go, go, "OnActivate_MoneyFirst"));
		Set(panel, "m_chkAcceptInviteRoom", room);
		Set(panel, "m_chkOpenLBS", lbs);
		Set(panel, "m_chkWorldMapEffect", effect);
		Set(panel, "m_btnSwitchPlayer", Child(go, "SwitchPlayer"));
		var current = Add<UILabel>(go);
		Set(panel, "m_lblShowText", current);
		var itemPrefab = Add<UIGameSetting_ClothEffectItem>(m_Prefabs);
		Set(itemPrefab, "m_Name", itemPrefab.gameObject.AddComponent<UILabel>());
		Set(panel, "m_ClothEffectItemPrefab", itemPrefab.gameObject);
		var dropdown = Add<UISimpleGrid>(go);
		Set(panel, "m_DropdownGrid", dropdown);
		Set(panel, "m_DraggablePanel", go.AddComponent<UIDraggablePanel>());
		var rows = Enumerable.Range(0, 7).Select(i => Child(go, "Row" + i)).ToList();
		Set(panel, "m_DragList", rows);
		Load();
		// Only active labels are counted. The dropdown lists the levels other than the current
		// one, in order.
		string[] Levels() => dropdown.gameObject.GetComponentsInChildren<UILabel>(false).Select(l => l.text).ToArray();

		panel.ShowGameSetting(true);
		Assert.Equal(new[] { true, true, false, true }, new[] { camera.isChecked, room.isChecked, lbs.isChecked, rows[6].activeSelf });
		Assert.Equal("Medium", current.text);
		Assert.Equal(new[] { "High", "Low" }, Levels());

		camera.gameObject.SendMessage("OnClick");
		// Reload reads the saved prefs back, which shows the click also persisted the camera
		// setting.
		PlayerPrefs.Reload();
		Assert.False(PlayerSetting.FixedCamera);

		go.SendMessage("OnClick_AcceptInviteRoom");
		// Message 1401 carries {option, requested state}. The box stays checked until the server
		// confirms with OptionSettingSuc.
		Assert.Equal(new byte[] { 1, 0 }, GameServer.Last(1401).Body);
		Assert.True(room.isChecked);
		NetObserver.OnNetMsg(new GameMSG_S2C_OptionSettingSuc { m_nOption = 1, m_bState = 0 });
		Assert.False(room.isChecked);

		lbs.gameObject.SendMessage("OnClick");
		Assert.Equal(new byte[] { 2, 1 }, GameServer.Last(1401).Body);
		// A failure leaves the state unchanged and shows the server's text in the tips box.
		NetObserver.OnNetMsg(new GameMSG_S2C_OptionSettingFail { m_strErr = "Try later" });
		Assert.Equal("Try later", tips.text);
		NetObserver.OnNetMsg(new GameMSG_S2C_OptionSettingSuc { m_nOption = 2, m_bState = 1 });
		lbs.gameObject.SendMessage("OnClick");
		// Once option 2 is confirmed at 1, the next click asks for 0.
		Assert.Equal(new byte[] { 2, 0 }, GameServer.Last(1401).Body);

		// The second visible item is "Low", so cloth level becomes 0, both for the setting and for
		// the main player.
		dropdown.gameObject.GetComponentsInChildren<UIGameSetting_ClothEffectItem>(false)[1].gameObject.SendMessage("OnClick");
		Assert.Equal(0, PlayerSetting.ClothEffectLevel);
		Assert.Equal("Low", current.text);
		Assert.Equal(new[] { "High", "Medium" }, Levels());
		Assert.Equal(0, NewPlayer.MainPlayer.ClothEffectLevel);

		effect.CheckedInstantly = true;
		effect.gameObject.SendMessage("OnClick");
		Assert.False(PlayerSetting.ShowWorldMapSpecialEffect);
		// Turning the world-map effect off also hides the WorldScene's Effect child.
		Assert.False(((GameObject)Get(world.GetComponent<WorldScene>(), "m_SpecialEffect")).activeSelf);

		StaticData.SysMgr.m_FunctionState[FunctionSwitch.LBS] = false;
		panel.ShowGameSetting(true);
		Assert.False(rows[6].activeSelf);
		// Option 1 was set to 0 by the earlier server confirmation, so reopening shows it
		// unchecked.
		Assert.False(room.isChecked);
	}

	[Fact]
	public void TaikoSettingsWindow()
	{
		PlayerSetting.FixedCamera = false;
		PlayerSetting.EmptyScene = true;
		var wnd = Window<TaiguControl>(Scene, UIFlag.UI_TaikoSetting);
		GameObject hidden = Child(Scene, "Hidden"), parent = Child(Scene, "Parent"), child = Child(parent, "Child");
		Set(wnd, "m_SelfNeedHide", new[] { hidden });
		Set(wnd, "m_ChildNeedHide", new[] { parent });
		var fix = Add<UICheckboxExtern>(wnd.gameObject);
		Set(wnd, "m_FixCameraRadio", fix);
		var empty = Add<UICheckboxExtern>(wnd.gameObject);
		Set(wnd, "m_EmptySceneRadio", empty);
		CSceneBehaviour world = WorldMap();
		Load();

		UIMgr.ShowUISync(UIFlag.UI_TaikoSetting, null);
		// m_SelfNeedHide objects are deactivated. m_ChildNeedHide objects stay active, but their
		// children are deactivated.
		Assert.Equal(new[] { false, true, false, false, true }, new[] { hidden.activeSelf, parent.activeSelf, child.activeSelf, fix.isChecked, empty.isChecked });
		wnd.gameObject.SendMessage("OnFixCamera");
		wnd.gameObject.SendMessage("OnEmptyScene");
		Assert.True(PlayerSetting.FixedCamera);
		Assert.False(PlayerSetting.EmptyScene);
		// Fixed camera disables the world's CameraControl. Leaving empty-scene mode reactivates
		// the Scenery.
		Assert.False(world.CameraControl.enabled);
		Assert.True(((GameObject)Get(world, "m_Scenery")).activeSelf);

		Object.Destroy(world.gameObject);
		// The setting still toggles with no world scene present.
		wnd.gameObject.SendMessage("OnFixCamera");
		Assert.False(PlayerSetting.FixedCamera);
	}

	[Fact]
	public void ModeGuidesListAndStart()
	{
		Add<MainGame>(Scene);
		var settings = Window<AllSettingUI_Control>(Scene, UIFlag.UI_AllGameSetting);
		var guide = Add<UIViewGuide_Ctrl>(settings.gameObject);
		var list = Add<ViewItemList>(guide.gameObject);
		var grid = Add<UISimpleGrid>(list.gameObject);
		var tile = Add<ViewGuideItem>(m_Prefabs);
		Set(tile, "m_SpriteMode", tile.gameObject.AddComponent<UISprite>());
		Set(list, "m_ParentPanel", guide.gameObject.AddComponent<UIDraggablePanel>());
		Set(list, "m_ItemsGrid", grid);
		Set(list, "m_Preb", tile.gameObject);
		Set(list, "m_ViewGuideCtrl", guide);
		Set(guide, "m_ItemList", list);
		Set(guide, "m_DraggablePanel", guide.GetComponent<UIDraggablePanel>());
		Set(guide, "m_AllSettingCtrl", settings);
		Set(settings, "m_ViewGuide", guide);
		var gameSetting = Add<UIGameSetting_Control>(settings.gameObject);
		// The game-setting tab stays inactive, so only the view-guide tab is opened.
		gameSetting.gameObject.SetActive(false);
		Set(settings, "m_GameSetting", gameSetting);
		Load();

		UIMgr.ShowUISync(UIFlag.UI_AllGameSetting, AllSettingType.ViewGuide);
		guide.ShowViewGuide(true);
		ViewGuideItem[] tiles = grid.gameObject.GetComponentsInChildren<ViewGuideItem>(false);
		Assert.Equal(new[] { "mode_taiko", "mode_tradition", "mode_osu" }, tiles.Select(t => t.GetComponent<UISprite>().spriteName));
		// Three active tiles out of three in total: every mode is listed, and index 2 is osu.
		Assert.Equal(3, grid.gameObject.GetComponentsInChildren<ViewGuideItem>(true).Length);

		tiles[2].gameObject.SendMessage("OnClick");
		// One step lets the guide switch finish before the settings window is checked as hidden.
		Host.Step();
		Assert.False(settings.gameObject.activeSelf);
		Assert.Equal(SongMode.Osu, MainLogic.s_CurGuide.Mode);
		// The guide records where to return: the settings window on its ViewGuide tab.
		Assert.Equal(UIFlag.UI_AllGameSetting, MainLogic.s_GuideSwitchInfo.m_UIID);
		Assert.Equal(AllSettingType.ViewGuide, MainLogic.s_GuideSwitchInfo.m_Type);
	}
}
