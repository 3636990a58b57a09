/*
 * Drives the reward UI: single goods cells, the reward window with its box animation, the level-up
 * window and the level-up effect. Helper methods wire each component's private members with Set
 * onto objects under Scene. Prefab templates go under an inactive container, and cells read from a
 * default atlas. Tests show windows through UIMgr or server messages, then advance frames with
 * Host.Step before reading the shown labels. Coroutines that load icons are run to completion at
 * once with Drain.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class RewardTests : SceneTest
{
	/// <summary>
	/// Kept inactive, so prefab templates placed here never start or show.
	/// </summary>
	readonly GameObject m_Prefabs = new GameObject("Prefabs");
	/// <summary>
	/// Supplies the fallback icon "wenhao" and the gold icon "money" that goods cells fall back to.
	/// </summary>
	readonly UIAtlas m_DefaultAtlas;

	public RewardTests()
	{
		m_Prefabs.SetActive(false);
		m_DefaultAtlas = Add<UIAtlas>(Scene, "Default");
		m_DefaultAtlas.spriteList.Add(new UIAtlas.Sprite { name = "wenhao", outer = new Rect(0, 0, 32, 32) });
		m_DefaultAtlas.spriteList.Add(new UIAtlas.Sprite { name = "money", outer = new Rect(0, 0, 40, 40) });
	}

	GlobUI_GoodsItem GoodsItem(GameObject parent)
	{
		var item = Add<GlobUI_GoodsItem>(parent, "Goods");
		Set(item, "m_NameLabel", Add<UILabel>(item.gameObject, "Name"));
		Set(item, "m_OtherLabel", Add<UILabel>(item.gameObject, "Other"));
		Set(item, "m_IconSprite", Add<UISprite>(item.gameObject, "Icon"));
		Set(item, "m_Button", Add<UIImageButton>(item.gameObject, "Button"));
		Set(item, "m_NoneRes", Child(item.gameObject, "NoneRes"));
		// Every member a goods cell reads is wired here, including the marker shown when an item's
		// resources are not installed.
		return Set(item, "m_DefaultAtlas", m_DefaultAtlas);
	}

	static string Text(Object owner, string label)
	{
		return ((UILabel)Get(owner, label)).text;
	}

	static void Drain(IEnumerator itor)
	{
		// Runs a coroutine to its end in one call, with no frames passing between its yields.
		while (itor.MoveNext()) { }
	}

	/// <summary>The names and counts of the list's shown cells.</summary>
	static string[] Cells(RewardUI_RewardList list)
	{
		// Inactive children are skipped, so cells the list has hidden for reuse are left out.
		return list.gameObject.GetComponentsInChildren<GlobUI_GoodsItem>(false).Select(c => Text(c, "m_NameLabel") + ":" + Text(c, "m_OtherLabel")).ToArray();
	}

	RewardUI_RewardList RewardList(GameObject window)
	{
		var list = Add<RewardUI_RewardList>(window, "List");
		Set(list, "m_ParentPanel", list.gameObject.AddComponent<UIDraggablePanel>());
		Set(list, "m_RewardsGrid", Add<UISimpleGrid>(list.gameObject, "Grid"));
		// The list clones its cells from a template under the inactive prefab container.
		return Set(list, "m_Preb", GoodsItem(m_Prefabs).gameObject);
	}

	RewardUI_Control RewardWindow()
	{
		var wnd = Window<RewardUI_Control>(Scene, UIFlag.UI_Reward);
		// The reward window needs its cameras and animation controller as well as its labels,
		// because opening a box swaps cameras while the animation plays.
		foreach (string label in new[] { "m_Title", "m_Content", "m_Remind" }) Set(wnd, label, Add<UILabel>(wnd.gameObject, label));
		Set(wnd, "m_UICamera", Add<Camera>(Scene, "UICamera"));
		Set(wnd, "m_AniCamera", Add<Camera>(Scene, "AniCamera"));
		var ani = Add<RewardUI_AnimationControl>(Scene, "Animation");
		Set(ani, "m_BoxAnimation", Child(ani.gameObject, "Box"));
		Set(ani, "m_LanternAnimation", Child(ani.gameObject, "Lantern"));
		Set(wnd, "m_AnimationCon", ani);
		return Set(wnd, "m_RewardList", RewardList(wnd.gameObject));
	}

	RewardUI_ControlForLevUp LevUpWindow()
	{
		var wnd = Window<RewardUI_ControlForLevUp>(Scene, UIFlag.UI_RewardLevUp);
		foreach (string label in new[] { "m_Title", "m_Content", "m_Remind" }) Set(wnd, label, Add<UILabel>(wnd.gameObject, label));
		return Set(wnd, "m_RewardList", RewardList(wnd.gameObject));
	}

	[Fact]
	public void GoodsItemShowsItemsAndAnswersClicks()
	{
		var item = GoodsItem(Scene);
		UILabel tips = TipsBox();
		Load();
		var icon = (UISprite)Get(item, "m_IconSprite");
		var button = (UIImageButton)Get(item, "m_Button");

		item.InitMcoin(500);
		Assert.Equal(new[] { "M-Coins", "x500", "Texture3", "mcoin" }, new[] { Text(item, "m_NameLabel"), Text(item, "m_OtherLabel"), icon.atlas.name, icon.spriteName });
		// M-Coins use the Texture3 atlas and leave the cell's button disabled. EXP with a zero
		// amount leaves the count label empty.
		Assert.False(button.isEnabled);
		item.InitExp(0);
		Assert.Equal(new[] { "EXP", "" }, new[] { Text(item, "m_NameLabel"), Text(item, "m_OtherLabel") });
		item.InitMoney(500);
		Assert.Equal(new[] { "Gold", "x500", "Default", "money" }, new[] { Text(item, "m_NameLabel"), Text(item, "m_OtherLabel"), icon.atlas.name, icon.spriteName });

		Drain(item.InitGlobItem(20001, 5, 0));
		Assert.Equal(new[] { "Horn", "5 pcs", "ItemProp" }, new[] { Text(item, "m_NameLabel"), Text(item, "m_OtherLabel"), icon.atlas.name });
		// Item icons come from the ItemProp atlas and are scaled to 64, and clickable items enable
		// the button.
		Assert.Equal(64f, icon.transform.localScale.x);
		Assert.True(button.isEnabled);
		Drain(item.InitGlobItem(10001, 1, 3720));
		// 3720 s is 1 h 2 min.
		Assert.Equal("1h2min", Text(item, "m_OtherLabel"));
		// No ItemProp atlas stays registered with the loader once the icon is set.
		Assert.Null(UIAtlasLoader.GetUIAtlas("ItemProp"));

		GlobalValue.s_PackageType = Package_Type.Origin;
		item.gameObject.SendMessage("OnClickEvent");
		Assert.Equal("A red cap for sunny days.", tips.text);
		GameObject box = tips.transform.parent.gameObject;
		// In the Origin package, a click shows the item's description in a tip without a No
		// button.
		Assert.False(((GameObject)Get(box.GetComponent<TipsBoxControl>(), "m_BtnNo")).activeSelf);

		GlobalValue.s_PackageType = Package_Type.New;
		AndroidDevice.Answer("com.unity3d.player.UnityPlayer.currentActivity", "getExtraPackageSize", "120MB");
		Drain(item.InitGlobItem(10002, 1, -1));
		Assert.Equal("Forever", Text(item, "m_OtherLabel"));
		// In the New package this item lacks resources: the marker shows, and a click offers the
		// download with the size the device reports. OK calls the device and closes the tip.
		Assert.True(((GameObject)Get(item, "m_NoneRes")).activeSelf);
		item.gameObject.SendMessage("OnClickEvent");
		Assert.Equal("This item needs the full resource pack (120MB). Download it now?", tips.text);
		box.SendMessage("OnClickOK");
		Assert.NotNull(AndroidDevice.Last("showDownloadExtraPackage"));
		Assert.False(tips.gameObject.activeInHierarchy);
		GlobalValue.s_PackageType = Package_Type.Origin;

		Drain(item.InitGlobItem(999, 1, 0));
		Assert.Contains("Error: CItemInfo can not be null. ItemId : 999", Logs);
		// This overload takes an atlas name, sprite, display name and count directly instead of
		// looking up item data.
		Drain(item.InitGlobItem("LanternPiece", "piece_moon", "Moon Piece", 3));
		Assert.Equal(new[] { "Moon Piece", "3 pcs", "piece_moon" }, new[] { Text(item, "m_NameLabel"), Text(item, "m_OtherLabel"), icon.spriteName });
		item.gameObject.SetActive(false);
		Assert.Null(UIAtlasLoader.GetUIAtlas("LanternPiece"));
		// Deactivating the cell leaves no LanternPiece atlas with the loader and resets the icon
		// to the default sprite.
		Assert.Equal("wenhao", icon.spriteName);
		item.InitMysterious();
		Assert.Equal("Mystery gift", Text(item, "m_NameLabel"));
	}

	[Fact]
	public void RewardWindowListsRewardsAndPlaysTheBox()
	{
		RewardUI_Control wnd = RewardWindow();
		Load();
		var uiCamera = (Camera)Get(wnd, "m_UICamera");
		var aniCamera = (Camera)Get(wnd, "m_AniCamera");
		var param = new RewardWndParam { m_type = RewardWndType.OpenBox, m_str = "Lucky Box", m_PlayAni = true };
		param.m_rewards.Add(new RewardItemElem { m_nItemID = 20001, m_nCount = 2 });
		param.m_rewards.Add(new RewardItemElem { m_nItemID = 10001, m_nCount = 1, m_nMatune = -1 });
		param.AddMoney(Money_Type.GoldCoin, 100);
		param.AddMoney(Money_Type.MB, 0);
		param.AddMoney(Money_Type.MBbind, 50);
		UIMgr.ShowUISync(UIFlag.UI_Reward, param);
		Assert.Equal(new[] { "Open box", "You opened Lucky Box and got:", "The rewards have been put in your bag." },
			new[] { Text(wnd, "m_Title"), Text(wnd, "m_Content"), Text(wnd, "m_Remind") });
		// Playing the open-box animation switches to the animation camera and disables the UI
		// camera until the animation finishes.
		Assert.True(aniCamera.gameObject.activeSelf);
		Assert.False(uiCamera.enabled);

		Host.Step(10);
		var list = (RewardUI_RewardList)Get(wnd, "m_RewardList");
		// The list fills after ten frames. The zero MB amount adds no cell, and MBbind shows as
		// Bound M-Coins.
		Assert.Equal(new[] { "Horn:2 pcs", "Red Cap:Forever", "Gold:x100", "Bound M-Coins:x50" }, Cells(list));
		Host.Step(120);
		Assert.False(aniCamera.gameObject.activeSelf);
		Assert.True(uiCamera.enabled);

		param = new RewardWndParam { m_type = RewardWndType.LanternEndStageReward };
		param.m_rewards.Add(new RewardItemElem { m_nItemID = 20002, m_nCount = 1 });
		param.m_ExtraDataList.Add(new LanternPieceRewardInfo { m_PieceIndex = 2, m_PieceCount = 3 });
		UIMgr.ShowUISync(UIFlag.UI_Reward, param);
		Host.Step(10);
		Assert.Equal("Stage rewards", Text(wnd, "m_Title"));
		Assert.Equal(new[] { "Gift Box:1 pcs", "Sun Piece:3 pcs" }, Cells(list));
		// Showing fewer rewards hides the extra cells instead of destroying them, so all four
		// remain under the list.
		Assert.Equal(4, list.gameObject.GetComponentsInChildren<GlobUI_GoodsItem>(true).Length);

		bool? ranking = null;
		Messenger<bool>.AddListener("ShowRewardViewInRanking", shown => ranking = shown);
		// Confirm hides the window and broadcasts ShowRewardViewInRanking with false.
		wnd.gameObject.SendMessage("OnClickConfirmBtn");
		Assert.False(wnd.gameObject.activeSelf);
		Assert.False(ranking);
	}

	[Fact]
	public void LevelUpWindowLeadsToTheNextLevelsRewards()
	{
		RewardUI_Control reward = RewardWindow();
		RewardUI_ControlForLevUp levUp = LevUpWindow();
		Load();
		var param = new LevUpRewardParam { m_ThisLev = 12, m_ThisLevMoney = 300, m_ThisLevBindMCoin = 20, m_NextLev = 15, m_NextLevMoney = 500 };
		param.m_ThisLevReward.Add(new RewardItemElem { m_nItemID = 20001, m_nCount = 1 });
		param.m_NextLevReward.Add(new RewardItemElem { m_nItemID = 20002, m_nCount = 4 });
		UIMgr.ShowUISync(UIFlag.UI_RewardLevUp, param);
		Host.Step(5);
		Assert.Equal("You reached level 12! Your rewards:", Text(levUp, "m_Content"));
		// This level's items, gold and bound M-Coins are listed in that order.
		Assert.Equal(new[] { "Horn:1 pcs", "Gold:x300", "Bound M-Coins:x20" }, Cells((RewardUI_RewardList)Get(levUp, "m_RewardList")));

		// Confirm closes the level-up window and opens the reward window with the next level's
		// rewards. Absent bound M-Coins add no cell.
		levUp.gameObject.SendMessage("OnClickConfirmBtn");
		Host.Step(5);
		Assert.False(levUp.gameObject.activeSelf);
		Assert.Equal("Rewards at level 15:", Text(reward, "m_Content"));
		Assert.Equal(new[] { "Gift Box:4 pcs", "Gold:x500" }, Cells((RewardUI_RewardList)Get(reward, "m_RewardList")));

		// With no next-level data, confirm still closes the window.
		UIMgr.ShowUISync(UIFlag.UI_RewardLevUp, new LevUpRewardParam { m_ThisLev = 16 });
		levUp.gameObject.SendMessage("OnClickConfirmBtn");
		Assert.False(levUp.gameObject.activeSelf);
	}

	[Fact]
	public void LevelUpEffectThenRewardWindow()
	{
		var control = Add<RewardUI_UpLevelControl>(Scene);
		var hide = Set(control, "m_HideObject", Child(Scene, "Effect"));
		var particle = Add<ParticleSystem>(m_Prefabs, "Particle");
		Set(control, "m_ParticlePrefb", particle.gameObject);
		Set(control, "m_ParticleParentTran", Child(Scene, "ParticleDock").transform);
		Set(control, "m_TimeScale", 1f);
		var wnd = Window<UIWnd>(Scene, UIFlag.UI_RewardLevUp);
		NewPlayer.MainPlayer = new NewPlayer();
		NewPlayer.MainPlayer.RoleAttr.Level = 10;
		LevelUpRewardData.IsNeedShowRewardWnd = true;
		Load();
		Host.Step();
		GameObject effect = (GameObject)Get(control, "m_HideObject");

		// A refresh to the current level 10 plays nothing. Reaching 11 shows the effect and places
		// one particle instance under the dock.
		NetObserver.OnNetMsg(new GameMsg_S2C_RefreshLevel { nLevel = 10 });
		Assert.False(effect.activeSelf);
		NetObserver.OnNetMsg(new GameMsg_S2C_RefreshLevel { nLevel = 11 });
		Assert.True(effect.activeSelf);
		Transform dock = (Transform)Get(control, "m_ParticleParentTran");
		Assert.NotNull(dock.gameObject.GetComponentsInChildren<ParticleSystem>(true).Single());
		// After 30 frames the effect is still flagged as playing and the level-up window waits.
		Host.Step(30);
		Assert.True(LevelUpRewardData.m_IsLevUpEffectPlaying);
		Assert.False(wnd.gameObject.activeSelf);
		// By 61 frames the effect is hidden and the flag cleared. The level-up window then opens
		// and the particle instance is gone.
		Host.Step(31);
		Assert.False(effect.activeSelf);
		Assert.False(LevelUpRewardData.m_IsLevUpEffectPlaying);
		Assert.True(wnd.gameObject.activeSelf);
		Assert.Empty(dock.gameObject.GetComponentsInChildren<ParticleSystem>(true));

		UIMgr.HideUI(UIFlag.UI_RewardLevUp);
		Set(control, "m_ParticlePrefb", null);
		// Without a particle prefab, a level gain still opens the level-up window.
		NetObserver.OnNetMsg(new GameMsg_S2C_RefreshLevel { nLevel = 12 });
		Assert.True(wnd.gameObject.activeSelf);
	}
}
