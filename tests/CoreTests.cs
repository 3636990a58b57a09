/*
 * Checks the game's shared helpers: startup, device-backed paths and package info, item labels,
 * text, time, geometry and scene utilities, the platform bridge, the player card, and outgoing
 * achievement messages. Each test arranges objects under Scene, and some register device answers
 * or install a window, before calling the helper. It then asserts on component state, on the
 * device calls recorded by AndroidDevice, on Logs or on what GameServer received. Device answers
 * must be registered before the value that reads them is first fetched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class CoreTests : SceneTest
{
	[Fact]
	public void StartInitsFontAndKeepsThePreviousLog()
	{
		// A log left from an earlier run must exist before startup, so the test can check that it
		// is rotated rather than overwritten.
		Directory.CreateDirectory(GlobalValue.s_LogDir);
		File.WriteAllText(GlobalValue.s_LogDir + "DebugLog.txt", "old run");
		var font = Add<UIFont>(Scene, "pr_ui-font");
		var material = new Material { mainTexture = new Texture2D(256, 128) };
		// Set assigns the named member and returns its target, so GameStart gets its font and
		// material in one chained expression.
		var start = Set(Set(Add<GameStart>(Scene), "m_UIFont", font), "m_FontMaterial", material);

		// Load starts the scene. GameStart then publishes the font globally, gives it the material
		// and initialises the bitmap font on the device.
		Load();
		Assert.Same(font, GlobalValue.s_UIFont);
		Assert.Same(material, font.material);
		JavaCall init = AndroidDevice.Last("initBitmap");
		Assert.Equal("com/ixlefen/font/IxlefenBitmap", init.Class);
		Assert.Equal(new object[] { true, "UTF-8", material.mainTexture.GetNativeTextureID(), 256, 128, 16 }, init.Args);

		// Rotation happens after a step: the old DebugLog.txt text moves to DebugLog_1.txt. The
		// new log opens with the enter marker and prefixes each Debug.Log line with "[Log] ".
		Host.Step();
		Debug.Log("later line");
		Assert.Equal("old run", File.ReadAllText(GlobalValue.s_LogDir + "DebugLog_1.txt"));
		string log = File.ReadAllText(GlobalValue.s_LogDir + "DebugLog.txt");
		Assert.Contains("----- Enter Game -----", log);
		Assert.Contains("[Log] later line", log);
	}

	[Fact]
	public void GlobalValueAsksTheDevice()
	{
		// With no registered answers, every directory is built from SdCard plus the fixed app
		// folder.
		string app = SdCard + "/bridenor/lwts/";
		Assert.Equal(app, GlobalValue.AppDir);
		Assert.Equal(app + "res/StaticData/", GlobalValue.s_StaDataDir);
		Assert.Equal("file://" + app + "res/UI/Atlas/", GlobalValue.s_UIAtlasWWWDir);
		Assert.Equal(app + "config/", GlobalValue.s_ConfDir);
		Assert.Equal(SdCard, GlobalValue.StorageDir);

		// These answers replace the defaults, so the storage root, the capture folder and the
		// package size come from the device.
		AndroidDevice.Answer("android.os.Environment", "getExternalStorageDirectory", new AndroidJavaObject("java.io.File", "/mnt/sdcard"));
		AndroidDevice.Answer("java.io.File", "toString", "/mnt/sdcard");
		AndroidDevice.Answer("com.unity3d.player.UnityPlayer.currentActivity", "getExtraPackageSize", "120MB");
		AndroidDevice.Answer("com.unity3d.player.UnityPlayer.currentActivity", "isBasePackage", true);
		Assert.Equal("/mnt/sdcard", GlobalValue.StorageRootDir);
		Assert.Equal("/mnt/sdcard/lwscreenshot/", GlobalFunc.GetCaptureAbsoluteDir());
		Assert.Equal("120MB", GlobalValue.PackageSize);
		GlobalValue.s_PackageType = Package_Type.Invalid;
		Assert.Equal(Package_Type.New, GlobalValue.s_PackageType);
		AndroidDevice.Answer("com.unity3d.player.UnityPlayer.currentActivity", "isBasePackage", false);
		GlobalValue.s_PackageType = Package_Type.Invalid;
		Assert.Equal(Package_Type.Origin, GlobalValue.s_PackageType);
	}

	[Fact]
	public void ItemNameAndCountFromItemDataAndTips()
	{
		// Count items show "(n pcs)". Timed items show their remaining time. For example 90061 s =
		// 1 d + 1 h + 1 min + 1 s gives "1d1h1min", with seconds dropped.
		Assert.Equal("Horn (5 pcs)", GlobalFunc.GetItemNameAndCount(20001, 5, 0));
		Assert.Equal("Red Cap (7d)", GlobalFunc.GetItemNameAndCount(10001, 1, 0));
		Assert.Equal("Red Cap (1d1h1min)", GlobalFunc.GetItemNameAndCount(10001, 1, 90061));
		Assert.Equal("Red Cap (Forever)", GlobalFunc.GetItemNameAndCount(10001, 1, -1));
		// A count of 0 drops the suffix, and an id missing from the item data yields an empty
		// string.
		Assert.Equal("Red Cap", GlobalFunc.GetItemNameAndCount(10001, 0, 0));
		Assert.Equal("", GlobalFunc.GetItemNameAndCount(999, 1, 0));
	}

	[Fact]
	public void TextRules()
	{
		Assert.True(GlobalFunc.HasChinese("a舞"));
		Assert.False(GlobalFunc.HasChinese("dance"));
		List<byte[]> chars = GlobalFunc.GetString2Bytes("a舞é", Encoding.UTF8);
		// Characters are split into their UTF-8 byte runs: 1 byte for "a", 3 for "舞", 2 for "é".
		Assert.Equal(new[] { 1, 3, 2 }, chars.Select(c => c.Length));
		// An unsupported encoding returns an empty list and logs an error instead of throwing.
		Assert.Empty(GlobalFunc.GetString2Bytes("a", Encoding.ASCII));
		Assert.Contains(Logs, l => l.StartsWith("Error: UnKnown charset"));
		Assert.Equal(5, GlobalFunc.GetTextCharCount("a舞é"));
		Assert.Equal(6, GlobalFunc.GetTextLength("a舞é"));
		Assert.True(GlobalFunc.IsAlphabetOrNumStr("Ab12"));
		Assert.False(GlobalFunc.IsAlphabetOrNumStr("Ab 12"));
		Assert.False(GlobalFunc.IsAlphabetOrNumStr(null));
	}

	[Fact]
	public void TimeRules()
	{
		// 90001 s is 1 day, 1 hour and 1 second. The expected 09:00:01 shows that an eight-hour
		// offset is added to the epoch.
		Assert.Equal(new DateTime(1970, 1, 2, 9, 0, 1), GlobalFunc.GetDateTimeByInt32From1970(90001));
		// The unsigned variant accepts uint.MaxValue, beyond int range, on the same eight-hour
		// base.
		Assert.Equal(new DateTime(1970, 1, 1, 8, 0, 0).AddSeconds(uint.MaxValue), GlobalFunc.GetDateTimeByUnsignedInt32From1970(uint.MaxValue));
	}

	[Fact]
	public void GameRules()
	{
		// Streak counts 0 to 8 map to bonus levels: 3–4 share Lv3, 5–7 share Lv4 and 8 reaches
		// Lv5.
		Assert.Equal(new[] { ContinuousBeatBonus.None, ContinuousBeatBonus.Lv1, ContinuousBeatBonus.Lv2, ContinuousBeatBonus.Lv3, ContinuousBeatBonus.Lv3, ContinuousBeatBonus.Lv4, ContinuousBeatBonus.Lv4, ContinuousBeatBonus.Lv4, ContinuousBeatBonus.Lv5 },
			Enumerable.Range(0, 9).Select(GlobalFunc.CalcuPerfectBonus));
		Assert.True(GlobalFunc.IsExpGene(7001));
		Assert.False(GlobalFunc.IsExpGene(7003));
		Assert.True(GlobalFunc.IsSpecialGene(7004));
		Assert.False(GlobalFunc.IsSpecialGene(1001));
		Assert.True(GlobalFunc.InUnequipType(ItemCloth_Type.ItemCloth_Type_Socks));
		Color gold = GlobalFunc.GetColor(5);
		// Colour level 5 is (255, 254, 167) out of 255, fully opaque.
		Assert.Equal(new[] { 1f, 254 / 255f, 167 / 255f, 1f }, new[] { gold.r, gold.g, gold.b, gold.a });
		Assert.Equal(1f, GlobalFunc.GetColor(1).r);
	}

	[Fact]
	public void Geometry()
	{
		// Angles are measured from the second argument's direction: +x gives 90°, −x gives 270°.
		// With the flag set, +y gives 180°.
		Assert.Equal(90f, GlobalFunc.CalcAngle(new Vector2(0, 0), new Vector2(1, 0), false), 3);
		Assert.Equal(270f, GlobalFunc.CalcAngle(new Vector2(0, 0), new Vector2(-1, 0), false), 3);
		Assert.Equal(180f, GlobalFunc.CalcAngle(new Vector2(0, 0), new Vector2(0, 1), true), 3);
		var vertices = new[] { new Vector3(-1, 0, 2), new Vector3(3, 5, 1), new Vector3(0, -2, 0) };
		// Each component is the vertex extent on that axis: x −1..3 = 4, y −2..5 = 7, z 0..2 = 2.
		Vector3 axis = GlobalFunc.GetMeshxyz(vertices);
		Assert.Equal(new[] { 4f, 7f, 2f }, new[] { axis.x, axis.y, axis.z });
		var filter = Add<MeshFilter>(Scene);
		filter.mesh = new Mesh { vertices = vertices };
		// The width is the y extent (7) of the same vertices. A null filter returns 0 and logs an
		// error.
		Assert.Equal(7f, GlobalFunc.GetMeshFilterWidth(filter));
		Assert.Equal(0f, GlobalFunc.GetMeshFilterWidth(null));
		Assert.Contains("Error: meshFilter can not be null", Logs);
	}

	[Fact]
	public void SceneHelpers()
	{
		Scene.transform.localScale = new Vector3(2, 4, 1);
		GameObject panel = Child(Scene, "Panel");
		panel.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		var label = Add<UILabel>(panel);
		var other = Add<UILabel>(panel);
		other.font = Add<UIFont>(Scene, "title-font");
		label.gameObject.SetActive(false);
		// The result is the inverse of the ancestor scales: 1/(2·0.5) = 1 and 1/(4·0.5) = 0.5. The
		// label is inactive yet still reached.
		Vector3 scale = GlobalFunc.GetRootScale(label.gameObject);
		Assert.Equal(new[] { 1f, 0.5f, 1f }, new[] { scale.x, scale.y, scale.z });
		Assert.Same(Scene.transform, GlobalFunc.GetRootGameObject(label.transform));

		GlobalValue.s_UIFont = Add<UIFont>(Scene, "ui");
		// Only labels without a font take the global UI font. A label that already has one keeps
		// it.
		GlobalFunc.SetFont(Scene);
		Assert.Same(GlobalValue.s_UIFont, label.font);
		Assert.Equal("title-font", other.font.name);

		var camera = Add<Camera>(panel);
		camera.gameObject.AddComponent<UICamera>();
		// Only the camera carrying a UICamera is checked; it ends with Depth.
		GlobalFunc.SetCameraClearFlags(Scene, CameraClearFlags.Skybox, CameraClearFlags.Depth);
		Assert.Equal(CameraClearFlags.Depth, camera.clearFlags);

		label.gameObject.layer = 3;
		// The label starts on layer 3 and ends on Scene_UI (8).
		GlobalFunc.SetLayer(Scene, GameLayer.Scene_UI, true, GameLayer.NONE);
		Assert.Equal(8, label.gameObject.layer);
		// This call moves Scene to NONE (−1), while Panel stays on Scene_UI (8).
		GlobalFunc.SetLayer(Scene, GameLayer.NONE, false, GameLayer.Scene_UI);
		Assert.Equal(-1, Scene.layer);
		Assert.Equal(8, panel.layer);

		var atlas = Add<UIAtlas>(Scene, "Common");
		atlas.spriteList.Add(new UIAtlas.Sprite { name = "star", outer = new Rect(0, 0, 30, 20) });
		// The sprite's outer rectangle gives the scale (30, 20, 1). A sprite missing from the
		// atlas yields x = 1 and an error naming both sprite and atlas.
		Vector3 size = GlobalFunc.SpriteScale(atlas, "star");
		Assert.Equal(new[] { 30f, 20f, 1f }, new[] { size.x, size.y, size.z });
		Assert.Equal(1f, GlobalFunc.SpriteScale(atlas, "moon").x);
		Assert.Contains("Error: Sprite: moon not exist in atlas: Common", Logs);
	}

	[Fact]
	public void PlatformBridgeReachesTheDevice()
	{
		ThirdData.m_AccountId = "acc";
		ThirdData.m_Puid = "puid";
		GlobalFunc.SetPlatformUserInfo("S1", "7", "Ann", "12");
		// The user info is sent through invoke as a string array whose second element is JSON
		// holding the account and role name.
		string json = (string)((string[])AndroidDevice.Last("invoke").Args[0])[1];
		Assert.Contains("\"user\":{", json);
		Assert.Contains("\"account\":\"acc\"", json);
		Assert.Contains("\"rolename\":\"Ann\"", json);
		GlobalFunc.SetPlatformPaymentString("pay");
		GlobalFunc.SetPlatformPaymentString("pay", "7", "Ann", "12");
		GlobalFunc.SetPlatformPaymentString("pay", "7", "Ann", "12", "100", "2", "g");
		// An empty payment string sends nothing, so after the user-info call, invoke records only
		// the three calls above.
		GlobalFunc.SetPlatformPaymentString("");
		GlobalFunc.SendPlatformUnityMsg(9);
		GlobalFunc.ShowFeedback("acc", "S1");
		GlobalFunc.ShowAccountMgr("puid");
		GlobalFunc.ShowToast("hi");
		GlobalFunc.ShowDownloadPackage();
		AndroidDevice.Answer("com.unity3d.player.UnityPlayer.currentActivity", "getServers", "s1;s2");
		Assert.Equal("s1;s2", GlobalFunc.GetServers());
		GlobalFunc.VoiceLogin("Ann");
		GlobalFunc.PlayVoice("http://v");
		GlobalFunc.StopVoice();

		var invokes = AndroidDevice.Calls.Where(c => c.Method == "invoke").Select(c => string.Join(",", (string[])c.Args[0])).ToList();
		Assert.Equal(new[] { "SetPaymentString,pay", "SetPaymentString,pay,7,Ann,12", "SetPaymentString,pay,7,Ann,12,100,2,g" }, invokes.Skip(1));
		// Voice calls construct a new Java object before each method, which is why the constructor
		// appears three times.
		var calls = AndroidDevice.Calls.Where(c => c.Method != "invoke" && c.Method != "currentActivity").Select(c => c.Class + "." + c.Method + "(" + string.Join(",", c.Args) + ")");
		Assert.Equal(new[]
		{
			"com.ixlefen.common.inface.SDKManager.SendUnityMessage(9)",
			"com.unity3d.player.UnityPlayer.currentActivity.showFeedBackDialog(acc,S1)",
			"com.unity3d.player.UnityPlayer.currentActivity.showUserCenterDialog(puid)",
			"com.unity3d.player.UnityPlayer.currentActivity.showToast(hi)",
			"com.unity3d.player.UnityPlayer.currentActivity.showDownloadExtraPackage()",
			"com.unity3d.player.UnityPlayer.currentActivity.getServers()",
			"ixlefengotyea.Ixlefengotyea.<init>()",
			"ixlefengotyea.Ixlefengotyea.GotyeaLogin(Ann,,)",
			"ixlefengotyea.Ixlefengotyea.<init>()",
			"ixlefengotyea.Ixlefengotyea.startPlay(http://v)",
			"ixlefengotyea.Ixlefengotyea.<init>()",
			"ixlefengotyea.Ixlefengotyea.stopPlay()",
		}, calls);
	}

	[Fact]
	public void OtherPlayersCardOrOfflineTip()
	{
		// The card window records the data it was shown with, and TipsBox supplies the label that
		// shows short tips.
		var card = Window<CardWnd>(Scene, UIFlag.UI_InfoCard);
		UILabel tips = TipsBox();
		Load();
		var msg = new GameMsg_S2C_AskPlayInfo();
		// A message carrying a role id opens the card with its card info. A message left at
		// defaults shows the offline tip instead.
		msg.pPlayerCardInfo.m_nRoleID = 42;
		GlobalFunc.GetOtherPlayerInfo(msg);
		Assert.True(card.gameObject.activeSelf);
		Assert.Same(msg.pPlayerCardInfo, card.Shown);
		Assert.False(tips.gameObject.activeInHierarchy);

		GlobalFunc.GetOtherPlayerInfo(new GameMsg_S2C_AskPlayInfo());
		Assert.Equal("The player is offline.", tips.text);
		Assert.True(tips.gameObject.activeInHierarchy);
	}

	[Fact]
	public void AchievementRequestsReachTheServer()
	{
		MainLogic.SendMsg(new GameMsg_C2S_GetAchieveList());
		MainLogic.SendMsg(new GameMsg_C2S_GetAchieveReward { m_nAchieveID = 0x1234 });
		// The list request carries no body. The reward request writes the id as two little-endian
		// bytes: 0x1234 becomes 34 12.
		Assert.Equal(5889, GameServer.Received[0].Id);
		Assert.Empty(GameServer.Received[0].Body);
		Assert.Equal((ushort)GameMsgID_Achieve.MSG_GetAchieveReward, GameServer.Received[1].Id);
		Assert.Equal(new byte[] { 0x34, 0x12 }, GameServer.Received[1].Body);
	}
}

/// <summary>The card window, which lives outside this code: keeps what it was shown with.</summary>
public class CardWnd : UIWnd
{
	/// <summary>
	/// Holds the ExData of the last show call so the test can check what the card received.
	/// </summary>
	public object Shown;

	public override void OnShowWnd(WndData wndData)
	{
		// Recorded before the base call, so the value is kept whatever the base show does.
		Shown = wndData.ExData;
		base.OnShowWnd(wndData);
	}
}
