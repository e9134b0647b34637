/*
 * Tests open the reward center popup from the main menu and follow its free chips and invite
 * friends tabs, asserting on UI, GameWorld.Log lines from the Facebook, Tapjoy and Fyber layers,
 * and the server's console output. Open starts a fresh world and clicks the main menu button.
 * Server captures console lines around an action. Friends writes facebook.json and points
 * FACEBOOK_DATA at it, and Dispose clears that variable after each test. Blocked watches the
 * touch-defence panel that covers the screen while logins, videos and the offer wall load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using TapjoyUnity;
using UnityEngine;
using Xunit;

public class RewardCenterTests : IDisposable
{
	static PanelPopupRewardCenter Panel { get { return PrefabManager.Instance.panelPopupRewardCenter; } }
	static bool Shown(string path) { return GameWorld.Find(path) != null; }
	/// <summary>
	/// PanelTouchDefence is shown while input is blocked.
	/// </summary>
	static bool Blocked { get { return Shown("PanelTouchDefence"); } }
	static bool Logged(string text) { return GameWorld.Log.Any(l => l.Contains(text)); }

	/// <summary>
	/// xUnit calls Dispose after each test, so a later test loads no friends file from this one.
	/// </summary>
	public void Dispose()
	{
		Environment.SetEnvironmentVariable("FACEBOOK_DATA", null);
	}

	static void Start(Action<JsonObject> account = null, Action<JsonObject> data = null)
	{
		GameWorld.Start(account, true, data);
	}

	static void Open(Action<JsonObject> account = null, Action<JsonObject> data = null)
	{
		Start(account, data);
		GameWorld.Click("PanelMainMenu/btnRewardCenter");
		Player.Run(0.2f);
	}

	// The game server stand-in's lines while run runs.
	static string Server(Action run)
	{
		TextWriter old = Console.Out;
		StringWriter lines = new StringWriter();
		Console.SetOut(lines);
		try { run(); }
		finally { Console.SetOut(old); }
		return lines.ToString();
	}

	// A tap without the frame that GameWorld.Click runs after it.
	static void Tap(string path)
	{
		GameObject go = GameWorld.Find(path);
		UIEventListener.Get(go).onClick(go);
	}

	static void WaitChips(long chips)
	{
		// "n0" adds group separators, so 25200 is matched as "25,200"; the wait gives up after 5.
		GameWorld.RunUntil(() => GameWorld.Text("PanelMyInfo/labelChip") == chips.ToString("n0"), 5);
	}

	// Friends tok-000..: even ones with a picture to download, odd ones with the default picture.
	static void Friends(int count, params int[] invited)
	{
		JsonArray friends = new JsonArray();
		for (int i = 0; i < count; i++)
			friends.Add(new JsonObject { ["id"] = "9" + i, ["token"] = "tok-" + i.ToString("000"), ["name"] = "Friend " + i, ["picture"] = i % 2 == 0 ? "picture.png?id=9" + i : "", ["isDefaultPicture"] = i % 2 == 1 });
		JsonObject data = new JsonObject { ["friends"] = new JsonArray(), ["invitableFriends"] = friends, ["invited"] = new JsonArray(invited.Select(i => (JsonNode)("9" + i)).ToArray()) };
		string file = Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR"), "facebook.json");
		File.WriteAllText(file, data.ToJsonString());
		Environment.SetEnvironmentVariable("FACEBOOK_DATA", file);
	}

	static void LoginFacebook()
	{
		GameWorld.Click("btnInviteFriends");
		GameWorld.Click("btnFacebookLogin");
		// The block has to be up right after the login click and released within 2.
		Assert.True(Blocked);
		GameWorld.RunUntil(() => !Blocked, 2);
	}

	/// <summary>
	/// Only active slots are counted, in grid order, and named by their invite token.
	/// </summary>
	static List<string> Slots()
	{
		List<string> names = new List<string>();
		foreach (Transform slot in Panel.friendUiGrid.transform)
			if (slot.gameObject.activeSelf)
				names.Add(slot.name);
		return names;
	}

	// ---- Free chips tab ----

	[Fact]
	public void CollectWhenReadyIsPaidAndStartsTheCoolTimeThenATapOpensWhyWait()
	{
		Open();
		Assert.True(Shown("slotCollect/btnCollect"));
		// A ready collect sends CollectChipReq, adds 200 chips and starts the cool time.
		Assert.Contains("CollectChipReq", Server(() => { GameWorld.Click("btnCollect"); Player.Run(0.2f); }));
		WaitChips(25200);
		Assert.False(AccountManager.Instance.IsInCollectTime);
		Assert.Equal("Collect 200 chips", GameWorld.Text("labelCollectChip"));

		// A second collect inside the cool time sends nothing and shows the Why Wait popup with
		// the time left.
		Assert.DoesNotContain("CollectChipReq", Server(() => { GameWorld.Click("btnCollect"); Player.Run(0.2f); }));
		Assert.Matches(@"^The chips can be collected again in 00:29:\d\d\.$", GameWorld.Text("PanelPopupWhyWait/labelMessage"));
	}

	[Fact]
	public void CollectButtonAnimationFollowsTheCoolTime()
	{
		// During the 5 s wait the waiting clip plays; it switches to the collect clip when the
		// time runs out.
		Open(account => account["waitSeconds"]["collect"] = 5);
		Assert.Equal("RisingChipJustTime", Panel.animCollect.clip);
		GameWorld.RunUntil(() => Panel.animCollect.clip == "RisingChipsCollect", 5);
		Assert.Equal("Collect 200 chips", GameWorld.Text("labelNewCollectChip"));
	}

	[Fact]
	public void VideoAdsOffInTheOptionsHidesTheWatchVideoSlots()
	{
		Start();
		// The option is set before the popup opens; the collect slot still shows.
		PlayerPrefs.SetInt("Option_VideoAD", 0);
		GameWorld.Click("PanelMainMenu/btnRewardCenter");
		Assert.True(Shown("getFreeChipsUiGrid/slotCollect"));
		foreach (string slot in new[] { "slotWatchVideo", "slotWatchVideoDiamond", "slotWatchVideoSizeUp", "slotWatchVideoGutter" })
			Assert.False(Shown("getFreeChipsUiGrid/" + slot), slot);
	}

	[Fact]
	public void WatchVideoBlocksPlaysTheVideoAndTheServersRewardReleasesTheBlock()
	{
		Open();
		Assert.Equal("Watch a video: 300 chips", GameWorld.Text("labelWatchVideo"));
		// A tap shows the black back and starts the video with no frame run. The block is released
		// only when the server's reward comes, and chips grow by 300.
		Tap("btnWatchVideo");
		Assert.True(Shown("PanelTouchDefence/spriteBlackBack"));
		Assert.True(Logged("Fyber: playing video reward_center for 300 Chip"));
		GameWorld.RunUntil(() => !Blocked, 1);
		Assert.True(Logged("Fyber: video watched to the end"));
		WaitChips(25300);
	}

	[Fact]
	public void SizeUpAndNoGutterAskForThePeriodicRewardAndRefreshTheTab()
	{
		Open();
		GameWorld.Click("btnWatchVideoSizeUp");
		GameWorld.RunUntil(() => !Blocked, 1);
		// The size-up video asks for one VideoAD_Offer1 periodic reward; its slot stays shown.
		Assert.Equal(1, AccountRewardManager.Instance.GetPeriodicRewardCount(CommonDefine.PeriodicRewardType.VideoAD_Offer1));
		Assert.True(Shown("slotWatchVideoSizeUp"));
		// The period has three no-gutter rewards; the refresh after the third hides the slot.
		for (int i = 0; i < 3; i++)
		{
			GameWorld.Click("btnWatchVideoGutter");
			GameWorld.RunUntil(() => !Blocked, 1);
		}
		Assert.False(Shown("slotWatchVideoGutter"));
		Assert.True(Shown("slotWatchVideoSizeUp"));
	}

	[Fact]
	public void TwitterSlotShowsWhileItsRewardIsPossibleAndLoginIsPaidAndPosts()
	{
		Open();
		Assert.Equal("Log in with Twitter: 500 chips", GameWorld.Text("labelTwitterLogin"));
		GameWorld.Click("btnTwitterLogin");
		Assert.True(Logged("Twitter: posted \"I am bowling. Join me!\""));
		Assert.False(Shown("slotTwitterLogin"));
		WaitChips(25500);

		// A second Open starts a new world in which TwitterLogin was received already, so the slot
		// is hidden from the start.
		Open(account => account["receivedRewards"] = new JsonArray("TwitterLogin"));
		Assert.False(Shown("slotTwitterLogin"));
	}

	[Fact]
	public void CashOfferWallTellsTheServerAndOpensTheOfferWall()
	{
		Open();
		// The click tells the server before the offer wall shows and closes.
		Assert.Contains("NotifyOfferwallClick", Server(() => GameWorld.Click("btnCashOfferwall")));
		GameWorld.RunUntil(() => Logged("Tapjoy: closed"), 1);
		Assert.True(Logged("Tapjoy: showing"));
	}

	// ---- Invite friends tab ----

	[Fact]
	public void InviteTabLogsInToFacebookThenShowsASlotPerFriend()
	{
		// A daily invite count of 7 is shown as 7/50. Before login there is no invite-all row.
		Open(account => account["counters"]["dailyInvite"] = 7);
		GameWorld.Click("btnInviteFriends");
		Assert.True(Shown("btnFacebookLogin"));
		Assert.False(Shown("rowAllFriendInvite"));
		Assert.Equal("Invite friends: 100 chips each (7/50 today)", GameWorld.Text("labelInviteMsg"));
		Friends(3);
		LoginFacebook();
		Assert.False(Shown("btnFacebookLogin"));
		Assert.True(Shown("rowAllFriendInvite/btnAllFriendInvite"));
		Assert.Equal(new[] { "tok-000", "tok-001", "tok-002" }, Slots());
		Assert.Equal("Friend 1", GameWorld.Text("tok-001/lblUsername"));
		Assert.Equal("100", GameWorld.Text("tok-001/labelRewardChip"));
		Assert.Equal("DefaultFacebookProfile", GameWorld.Find("tok-001/texPicture").GetComponent<UITexture>().mainTexture.name);
		// Even friends' pictures load asynchronously, so the wait allows up to 10 before the
		// texture is named after its URL.
		GameWorld.RunUntil(() => GameWorld.Find("tok-002/texPicture").GetComponent<UITexture>().mainTexture != null, 10);
		Assert.EndsWith("StubData/picture.png?id=92", GameWorld.Find("tok-002/texPicture").GetComponent<UITexture>().mainTexture.name);
	}

	[Fact]
	public void LoginAnsweredWithTheFriendListLoadedAlreadyReleasesTheBlock()
	{
		Open();
		GameWorld.Click("btnInviteFriends");
		// The login is started and the friend list loaded before the button is clicked. That click
		// must still release the block. With no FACEBOOK_DATA, the list loaded has four friends.
		FacebookManager.Instance.Login(null, true);
		GameWorld.RunUntil(() => FacebookManager.Instance.IsFriendListLoaded, 1);
		GameWorld.Click("btnFacebookLogin");
		GameWorld.RunUntil(() => !Blocked, 2);
		Assert.Equal(4, Slots().Count);
	}

	[Fact]
	public void InvitingOneRemovesItsSlotAndAFriendInvitedBeforeComesBackByName()
	{
		Open();
		Friends(3, 1);
		LoginFacebook();
		// Inviting removes that friend's slot and updates the daily count without a notice. Friend
		// 1, invited before, gets a notice with the name.
		GameWorld.Click("tok-000/btnInvite");
		Player.Run(0.2f);
		Assert.Equal(new[] { "tok-001", "tok-002" }, Slots());
		Assert.Equal("Invite friends: 100 chips each (2/50 today)", GameWorld.Text("labelInviteMsg"));
		Assert.False(Shown("PanelPopupNotice"));
		GameWorld.Click("tok-001/btnInvite");
		Player.Run(0.2f);
		Assert.Equal("Already invited: Friend 1", GameWorld.Text("PanelPopupNotice/labelMessage"));
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(3, 3)]
	[InlineData(120, 50)]
	public void InviteAllSendsUpTo50Tokens(int friends, int sent)
	{
		Open();
		Friends(friends);
		LoginFacebook();
		GameWorld.Click("btnAllFriendInvite");
		Player.Run(0.2f);
		// 0 friends send nothing, and 120 are capped at 50 tokens in one request.
		Assert.Equal(sent == 0 ? null : "Facebook: invited " + sent + " friends: Come and bowl with me!", GameWorld.Log.FirstOrDefault(l => l.StartsWith("Facebook: invited")));
	}

	// ---- Rules ----

	// The open rebuilds the free chips tab even when it was the tab last shown; a tap on the tab shown does not.
	[Fact]
	public void OpeningForcesTheTabRebuildButATapOnTheSameTabDoesNot()
	{
		Open();
		GameWorld.Click("btnCollect");
		Player.Run(0.2f);
		Assert.True(Shown("PanelPopupRewardCenter/goParticleCollect"));
		GameWorld.Click("btnGetFreeChips");
		Assert.True(Shown("PanelPopupRewardCenter/goParticleCollect"));
		GameWorld.Click("PanelPopupRewardCenter/btnClose");
		GameWorld.Click("PanelMainMenu/btnRewardCenter");
		Assert.False(Shown("PanelPopupRewardCenter/goParticleCollect"));
	}

	// Each rebuild of a list longer than 50 shows 50 friends in a row, anywhere in the list.
	[Fact]
	public void LongFriendListsShowARandomWindowOf50WithinTheList()
	{
		Open();
		Friends(120);
		LoginFacebook();
		HashSet<int> starts = new HashSet<int>();
		for (int i = 0; i < 40; i++)
		{
			List<string> slots = Slots();
			// Substring(4) strips "tok-". A start of at most 70 keeps the 50-friend window inside
			// 120 friends.
			int start = int.Parse(slots[0].Substring(4));
			Assert.Equal(Enumerable.Range(start, 50).Select(n => "tok-" + n.ToString("000")), slots);
			Assert.InRange(start, 0, 70);
			starts.Add(start);
			// Switching tabs rebuilds the invite list, drawing a new window each time; 40 draws
			// should give more than one start.
			GameWorld.Click("btnGetFreeChips");
			GameWorld.Click("btnInviteFriends");
		}
		Assert.True(starts.Count > 1);
	}

	// Slots are found by their invite token; an unknown token removes nothing.
	[Fact]
	public void SlotRemovalGoesByInviteToken()
	{
		Open();
		Friends(3);
		LoginFacebook();
		// No slot has tok-009, so the count stays at 3.
		Panel.DeleteInviteFriendSlot("tok-009");
		Assert.Equal(3, Slots().Count);
		Panel.DeleteInviteFriendSlot("tok-001");
		Assert.Equal(new[] { "tok-000", "tok-002" }, Slots());
	}

	// At 21 or more invites an invite opens the max-invite popup, unless a friend had been invited before.
	[Theory]
	[InlineData(20, "tok-000", null)]
	[InlineData(21, "tok-000", "You have invited the most friends you can.")]
	[InlineData(21, "tok-001", "Already invited: Friend 1")]
	[InlineData(21, "btnAllFriendInvite", "Already invited: Friend 1")]
	public void AlreadyInvitedComesBeforeMaxInvite(int invites, string button, string message)
	{
		Open(account => account["counters"]["inviteFriend"] = invites);
		Friends(3, 1);
		LoginFacebook();
		// Friends(3, 1) makes Friend 1 invited before, so invite-all also stops at the Already
		// invited notice.
		GameWorld.Click(button.StartsWith("tok") ? button + "/btnInvite" : button);
		Player.Run(0.2f);
		Assert.Equal(message, Shown("PanelPopupNotice") ? GameWorld.Text("PanelPopupNotice/labelMessage") : null);
	}

	[Theory]
	[InlineData("btnWatchVideo", CommonDefine.RewardType.Advertisement)]
	[InlineData("btnWatchVideoDiamond", CommonDefine.RewardType.Advertisement_Diamond)]
	public void EachVideoAsksForItsOwnReward(string button, CommonDefine.RewardType reward)
	{
		Open();
		List<CommonDefine.RewardType> paid = new List<CommonDefine.RewardType>();
		// Each paid reward's type is recorded; the button must pay exactly its own type once.
		BKNetwork.Instance.AddNotifyPayReward((type, cost, item, count) => paid.Add(type));
		GameWorld.Click(button);
		GameWorld.RunUntil(() => !Blocked, 1);
		Assert.Equal(new[] { reward }, paid);
	}

	// Not connected it connects first; connected it asks at once; one placement object serves both.
	[Fact]
	public void OfferWallConnectsOnceAndReusesItsPlacement()
	{
		Open();
		AdManager.Instance.TapjoyOfferWall(true);
		Assert.True(Shown("PanelTouchDefence/spriteBlackBack"));
		Assert.False(Tapjoy.IsConnected);
		GameWorld.RunUntil(() => Logged("Tapjoy: closed"), 1);
		List<string> tapjoy = GameWorld.Log.Where(l => l.StartsWith("Tapjoy")).ToList();
		// The first call connects and logs the user id, then creates the Cash Offerwall placement.
		// The second call only logs the user id and shows the offer wall.
		Assert.Equal(new[] { "Tapjoy: connected", "Tapjoy: user id 100001" }, tapjoy.Take(2));
		Assert.Matches("^Tapjoy: new placement .*Cash Offerwall Live$", tapjoy[2]);
		GameWorld.Log.Clear();
		AdManager.Instance.TapjoyOfferWall(true);
		Assert.True(Logged("Tapjoy: user id 100001"));
		GameWorld.RunUntil(() => Logged("Tapjoy: closed"), 1);
		Assert.False(Logged("Tapjoy: connected"));
		Assert.False(Logged("Tapjoy: new placement"));
	}

	// Connected or not, a path that ends the offer wall's load releases the block (long before its 10 s).
	public static IEnumerable<object[]> TapjoyPaths()
	{
		yield return new object[] { "connect failure", false, (Action)(() => AdManager.Instance.HandleConnectFailure()) };
		yield return new object[] { "connect success", false, (Action)(() => Tapjoy.Connect()) };
		yield return new object[] { "request failure", false, (Action)(() => TJPlacement.CreatePlacement("Cash Offerwall").RequestContent()) };
		yield return new object[] { "no content", true, (Action)(() => TJPlacement.CreatePlacement("Banner").RequestContent()) };
		yield return new object[] { "other placement", true, (Action)(() => TJPlacement.CreatePlacement("Chip Offerwall").RequestContent()) };
		yield return new object[] { "shown", true, (Action)(() => AdManager.Instance.TapjoyOfferWall(true)) };
		yield return new object[] { "dismissed", true, (Action)(() => { AdManager.Instance.TapjoyOfferWall(true); GameWorld.RunUntil(() => Logged("Tapjoy: showing"), 1); UIPopupPanelManager.Instance.SetInputDefenceBlackBack(true, 10); }) };
	}

	[Theory]
	[MemberData(nameof(TapjoyPaths))]
	public void EveryOfferWallOutcomeReleasesTheBlock(string path, bool connected, Action run)
	{
		Open();
		if (connected)
		{
			Tapjoy.Connect();
			GameWorld.RunUntil(() => Tapjoy.IsConnected, 1);
		}
		// The block is raised for 10 s. Checking after 0.5 s shows that the path released it, not
		// the timeout.
		UIPopupPanelManager.Instance.SetInputDefenceBlackBack(true, 10);
		run();
		Player.Run(0.5f);
		Assert.False(Blocked, path);
	}
}
