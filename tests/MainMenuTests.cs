/*
 * These tests drive the main-menu phase end to end through GameWorld. Each test starts a fresh
 * game and game server from the stub account data, edited per test, then clicks objects by
 * hierarchy path, presses keys and steps frames. It asserts on which panels are active, on label
 * texts and on manager state. On, Shown and Titles read the scene through GameWorld.Find, which
 * sees only active objects, so "shown" means active in the hierarchy. Reenter enters the main-menu
 * phase again to replay its entry logic. The tests rely on GameWorld.Start resetting Player and
 * the static singletons, and on the assembly running tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The main menu phase, the player header, the mini-game icon and the shop backdrop.
public class MainMenuTests
{
	/// <summary>
	/// Find tries the exact path first, then any path ending in "/" plus the path.
	/// On("PanelMyRank") therefore never matches "PanelMyRankStage", but does match the panel
	/// nested under any parent.
	/// </summary>
	static bool On(string path) { return GameWorld.Find(path) != null; }

	/// <summary>
	/// Each path is used as the assertion message, so a failure names the panel that was wrong.
	/// </summary>
	static void Shown(bool shown, params string[] paths)
	{
		foreach (string path in paths)
			Assert.True(On(path) == shown, path);
	}

	void Start(Action<JsonObject> edit = null, bool toMainMenu = true)
	{
		GameWorld.Start(edit, toMainMenu);
	}

	/// <summary>
	/// The phase is changed to Mainmenu even when it is already current, so its entry runs again.
	/// 0.3 s is ceil(0.3 / (1/30) - 1e-4) = 9 frames.
	/// </summary>
	static void Reenter()
	{
		PhaseManager.Instance.ChangePhase(CommonDefine.Phase.Mainmenu);
		Player.Run(0.3f);
	}

	// Starts to the main menu, leaving its entry popups open.
	void StartWithPopups(Action<JsonObject> edit, bool adult = false)
	{
		// With toMainMenu false, GameWorld neither waits for the menu nor closes notices, and no
		// frame has run yet. A pref set here is already in place before the game's first Step.
		Start(edit, false);
		if (adult)
			PlayerPrefs.SetInt("adultuser", 1);
		// This relies on the Phase enum order: any phase after Title counts. It then waits 15 more
		// frames so the entry popups can open.
		GameWorld.RunUntil(() => PhaseManager.Instance.CurrentPhase > CommonDefine.Phase.Title, 20);
		Player.Run(0.5f);
	}

	// The titles of the open notices, each closed with OK.
	static string Titles()
	{
		// Each OK click steps one frame, plus 6 more for 0.2 s. With no notice open the result is
		// "", which the newUser case expects.
		var titles = new List<string>();
		while (On("PanelPopupNotice"))
		{
			titles.Add(GameWorld.Text("PanelPopupNotice/labelTitle"));
			GameWorld.Click("PanelPopupNotice/btnOk");
			Player.Run(0.2f);
		}
		return string.Join(", ", titles);
	}

	[Fact]
	public void EntryShowsTheMenuAndTheHeader()
	{
		// Texture assets are blank here, so the flag is checked by the texture's name, not its
		// pixels.
		Start(a => { a["name"] = "Bowler"; a["country"] = "KR"; a["counters"]["level"] = 7; });
		Shown(true, "PanelMainMenu/btnStageSelect", "PanelMainMenu/btnMiniGame", "PanelMainMenu/btnRewardCenter", "PanelMainMenu/btnShop", "PanelMyRank", "PanelBtnOption");
		Assert.False(On("PanelBtnOption/btnBack"));
		Assert.Equal("Bowler", GameWorld.Text("PanelMyInfo/labelName"));
		Assert.Equal("7", GameWorld.Text("PanelMyInfo/labelLevel"));
		Assert.Equal("KR", GameWorld.Find("PanelMyInfo/texFlag").GetComponent<UITexture>().mainTexture.name);
		GameWorld.Click("PanelMyInfo/btnProfile");
		// 100001 is the uid in the stub account data; the same value appears as the name fallback
		// in HeaderShowsTheNameOrUidAndAClampedExpFill.
		Assert.Equal("Bowler, level 7 (ID 100001)", GameWorld.Text("PanelPopupNotice/labelMessage"));
	}

	[Fact]
	public void StageSelectShowsItsPanelsAndBackCancelsTheFriendBattle()
	{
		Start();
		GameWorld.Click("PanelMainMenu/btnStageSelect");
		Player.Run(0.3f);
		Shown(true, "PanelStageSelect", "PanelStageSelectArrow", "PanelFacebookIcon", "PanelMyRankStage", "PanelEquipmentIcon", "PanelNewUpdateIcon", "PanelBtnOption/btnBack");
		Shown(false, "PanelMiniGameIcon", "PanelMainMenu", "PanelMyRank");
		Assert.Equal(CommonDefine.GameMode.Single, GameManager.Instance.CurrentGameMode);

		// The battle is readied just before Back, so Back has to cancel it. The opponent moves
		// from CurrentOpponentInfo to CancelOpponentInfo and the game mode drops to Invalid.
		PlayWithFriendManager.Instance.ReadyFriendBattle("200101", 200101, "Mina", "", "KR", false);
		GameWorld.Click("PanelBtnOption/btnBack");
		Player.Run(0.3f);
		Assert.True(On("PanelMainMenu"));
		Shown(false, "PanelStageSelect", "PanelStageSelectArrow", "PanelFacebookIcon", "PanelMyRankStage", "PanelBtnOption/btnBack");
		Assert.Equal(CommonDefine.GameMode.Invalid, GameManager.Instance.CurrentGameMode);
		Assert.Null(PlayWithFriendManager.Instance.CurrentOpponentInfo);
		Assert.Equal("Mina", PlayWithFriendManager.Instance.CancelOpponentInfo.name);
	}

	[Fact]
	public void FacebookAccountsMiniGameIconGoesThroughTheAgeGate()
	{
		Start(a => a["flags"]["facebookAccount"] = true);
		GameWorld.Click("PanelMainMenu/btnStageSelect");
		Player.Run(0.3f);
		Assert.True(On("PanelMiniGameIcon/btnMinigame"));
		Assert.False(On("PanelFacebookIcon"));

		GameWorld.Click("PanelMiniGameIcon/btnMinigame");
		Assert.Equal("Age check", GameWorld.Text("PanelPopupNotice/labelTitle"));
		// Cancelling the age check keeps the player on stage select in Single mode; only OK below
		// enters the mini games.
		GameWorld.Click("PanelPopupNotice/btnCancel");
		Player.Run(0.3f);
		Assert.True(On("PanelStageSelect"));
		Assert.Equal(CommonDefine.GameMode.Single, GameManager.Instance.CurrentGameMode);

		GameWorld.Click("PanelMiniGameIcon/btnMinigame");
		GameWorld.Click("PanelPopupNotice/btnOk");
		Player.Run(0.3f);
		Shown(true, "PanelMiniGamesMenu");
		Shown(false, "PanelStageSelect", "PanelMiniGameIcon");
		Assert.Equal(CommonDefine.GameMode.MiniGame, GameManager.Instance.CurrentGameMode);

		// The answer is kept: an adult goes straight in.
		GameWorld.Click("PanelBtnOption/btnBack");
		Player.Run(0.3f);
		GameWorld.Click("PanelMainMenu/btnStageSelect");
		Player.Run(0.3f);
		GameWorld.Click("PanelMiniGameIcon/btnMinigame");
		Player.Run(0.3f);
		Assert.False(On("PanelPopupNotice"));
		Assert.True(On("PanelMiniGamesMenu"));
	}

	[Fact]
	public void EscapeAsksToQuitOnlyOnThePlainMenu()
	{
		StartWithPopups(null);
		// The Escape lands while the entry notices are open. The titles show that only the three
		// entry notices were queued and no Quit notice.
		Player.PressKey(KeyCode.Escape);
		Player.Run(0.2f);
		Assert.Equal("Weekend bonus, Hot deal, Daily gift", Titles());

		GameWorld.Click("PanelMainMenu/btnStageSelect");
		// GameWorld.Click has already stepped one frame, so this Escape is read on stage select,
		// where it opens nothing.
		Player.PressKey(KeyCode.Escape);
		Player.Run(0.2f);
		Assert.False(On("PanelPopupNotice"));

		GameWorld.Click("PanelBtnOption/btnBack");
		Player.PressKey(KeyCode.Escape);
		Player.Run(0.2f);
		Assert.Equal("Quit", GameWorld.Text("PanelPopupNotice/labelTitle"));
		GameWorld.Click("PanelPopupNotice/btnCancel");
		// The stub's Application.LoadLevel logs "LoadLevel " plus the name, and GameWorld collects
		// every log line. This checks that Cancel did not quit.
		Assert.DoesNotContain("LoadLevel Quit", GameWorld.Log);
		Player.PressKey(KeyCode.Escape);
		Player.Run(0.2f);
		GameWorld.Click("PanelPopupNotice/btnOk");
		Assert.Equal("Quit", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("returning", "Weekend bonus, Hot deal, Daily gift")]
	[InlineData("attendance", "Attendance, Hot deal, Daily gift")]
	[InlineData("freeSlot", "Hot deal, Daily gift")]
	[InlineData("freeSlotDeliberate", "Weekend bonus, Hot deal, Daily gift")]
	[InlineData("newUser", "")]
	public void EntryPopupsFollowTheAccount(string account, string titles)
	{
		// Every case runs as an adult user. Only freeSlot ends the entry in the Minigame phase;
		// adding the deliberate flag keeps it on Mainmenu with the weekend bonus back.
		StartWithPopups(a =>
		{
			JsonNode f = a["flags"];
			if (account == "attendance") f["attendance"] = true;
			if (account.StartsWith("freeSlot")) { f["openedSlotMachine"] = false; a["waitSeconds"]["freeSlotMachine"] = 0; }
			if (account == "freeSlotDeliberate") f["deliberate"] = true;
			if (account == "newUser") { f["newInstaller"] = true; f["newUser"] = true; f["clearBeginnerTutorial"] = false; a["counters"]["allGamePlay"] = 0; }
		}, true);
		Assert.Equal(account == "freeSlot" ? CommonDefine.Phase.Minigame : CommonDefine.Phase.Mainmenu, PhaseManager.Instance.CurrentPhase);
		Assert.Equal(titles, Titles());
	}

	[Fact]
	public void ReentryOffersTheSurveyAndReportsARestoredPurchase()
	{
		Start();
		// Under the new tutorial a returning user gets the event popups too.
		GameWorld.Group("TutorialNewVersion", 1);
		// After re-entry the restored purchase is reported after the survey and the ID is cleared.
		// An ID is kept only while it is unknown, as the next step shows.
		InAppManager.Instance.RestoreProductID = "cash_02";
		Reenter();
		Assert.Equal("Survey, Purchase", Titles());
		Assert.Equal(string.Empty, InAppManager.Instance.RestoreProductID);

		// An unknown product is asked for again on the next entry.
		InAppManager.Instance.RestoreProductID = "cash_99";
		Reenter();
		Titles();
		Assert.Equal("cash_99", InAppManager.Instance.RestoreProductID);
		InAppManager.Instance.RestoreProductID = string.Empty;
	}

	[Theory]
	[InlineData(3, true)]
	[InlineData(8, true)]
	[InlineData(13, true)]
	[InlineData(4, false)]
	[InlineData(10, false)]
	public void RatePopupShowsOnWinCountsThreeThenEveryFifth(int wins, bool shows)
	{
		StartWithPopups(a => a["counters"]["gameWin"] = wins);
		// This matches "Rate" as a substring of the joined titles. The cases 3, 8 and 13 are 3 +
		// 5k, while 4 and 10 are not. The second entry, with the same count, must not ask again.
		Assert.Equal(shows, Titles().Contains("Rate"));
		Reenter();
		Assert.DoesNotContain("Rate", Titles());
	}

	[Theory]
	[InlineData(CommonDefine.NoticeMove.Shop_Chip, "PanelPopupShopBack/goChip")]
	[InlineData(CommonDefine.NoticeMove.Shop_IngameItem, "PanelPopupShopBack/goItem")]
	[InlineData(CommonDefine.NoticeMove.StageSelect_Single, "PanelStageSelect")]
	[InlineData(CommonDefine.NoticeMove.StageSelect_TrickShot, "PanelTrickShotStageSelect")]
	[InlineData(CommonDefine.NoticeMove.Tournament, "PanelTournamentStageSelect")]
	[InlineData(CommonDefine.NoticeMove.PlayWithFriends, "PanelPopupNotice")]
	public void NoticeMoveIsDoneOnTheNextEntryThenConsumed(CommonDefine.NoticeMove move, string shown)
	{
		Start();
		PhaseMainmenu.SetNoticeMove(move);
		// SetNoticeMove alone moves nothing; the move happens on the next entry.
		Assert.False(On(shown));
		Reenter();
		Assert.True(On(shown));

		// Only the two shop cases open the shop backdrop, and it is closed before the return to
		// the plain menu.
		if (On("PanelPopupShopBack/btnClose"))
			GameWorld.Click("PanelPopupShopBack/btnClose");
		// This closes any notice, including the one the PlayWithFriends move opens.
		Titles();
		PhaseMainmenu.SetState(PhaseMainmenu.State.Menu);
		Player.Run(0.3f);
		// This second entry with the same state would repeat the move if it had not been consumed.
		Reenter();
		Titles();
		Assert.False(On(shown));
	}

	[Fact]
	public void AgeGatedNoticeMoveIsConsumedEvenWhenRefused()
	{
		Start();
		PhaseMainmenu.SetNoticeMove(CommonDefine.NoticeMove.Roulette);
		// Without the adult pref the roulette move does not change the phase. The entry after the
		// pref is set also stays on Mainmenu, which shows the refused move was already spent.
		Reenter();
		Assert.Equal(CommonDefine.Phase.Mainmenu, PhaseManager.Instance.CurrentPhase);
		PlayerPrefs.SetInt("adultuser", 1);
		Reenter();
		Assert.Equal(CommonDefine.Phase.Mainmenu, PhaseManager.Instance.CurrentPhase);

		PhaseMainmenu.SetNoticeMove(CommonDefine.NoticeMove.Roulette);
		Reenter();
		Assert.Equal(CommonDefine.Phase.MinigameRullet, PhaseManager.Instance.CurrentPhase);
		Assert.Equal(CommonDefine.GameMode.MiniGame, GameManager.Instance.CurrentGameMode);
	}

	[Fact]
	public void StateChangeWaitsUntilNoPopupIsOpen()
	{
		Start();
		// With a popup open, the state change waits. Clicking OK, which steps one frame, is enough
		// for it to apply.
		PopupUI.Instance.OpenNotice("Wait", "A popup is open.");
		PhaseMainmenu.SetState(PhaseMainmenu.State.StageSelect);
		Player.Run(0.3f);
		Assert.True(On("PanelMainMenu"));
		Assert.False(On("PanelStageSelect"));
		GameWorld.Click("PanelPopupNotice/btnOk");
		Assert.True(On("PanelStageSelect"));
		Assert.False(On("PanelMainMenu"));
	}

	[Fact]
	public void LeavingThePhaseFromTrickShotStageSelectTakesOutItsPanels()
	{
		Start();
		PhaseMainmenu.SetState(PhaseMainmenu.State.StageSelect_TrickShot);
		Player.Run(0.3f);
		Shown(true, "PanelTrickShotStageSelect", "PanelFacebookIcon");
		PhaseManager.Instance.ChangePhase(CommonDefine.Phase.MinigameRullet);
		Player.Run(0.3f);
		Shown(false, "PanelTrickShotStageSelect", "PanelFacebookIcon", "PanelStageSelectArrow");
	}

	[Fact]
	public void HeaderCountsCashDownAfterASpendHeldWhileStopped()
	{
		Start(null);
		// Set after the game started, the adult pref lets the mini-game button open the menu
		// without the age check. The header starts from the 120 cash in the stub account.
		PlayerPrefs.SetInt("adultuser", 1);
		GameWorld.Click("PanelMainMenu/btnMiniGame");
		Player.Run(0.3f);
		GameWorld.Click("PanelMiniGamesMenu/btnRoulette");
		Player.Run(0.3f);
		Assert.Equal("120", GameWorld.Text("PanelMyInfo/labelCash"));

		GameWorld.Click("PanelRoulette/btnSpin1");
		Player.Run(0.5f);
		Assert.True(AccountManager.Instance.Cash < 120);
		// 15 frames after the spend, the label still shows the old amount although Cash has
		// already dropped.
		Assert.Equal("120", GameWorld.Text("PanelMyInfo/labelCash"));

		// Then it counts down through the numbers between, never up.
		var shown = new List<long>();
		// The label is read before each Step, since Step runs in the loop's increment: 150 reads
		// over 5 s. The descending-order check passes only when the readings never rise.
		for (int i = 0; i < 150; i++, Player.Step())
			shown.Add(long.Parse(GameWorld.Text("PanelMyInfo/labelCash")));
		Assert.Equal(AccountManager.Instance.Cash, shown.Last());
		Assert.True(shown.Distinct().Count() > 3);
		Assert.Equal(shown.OrderByDescending(v => v), shown);
	}

	[Theory]
	[InlineData("Bowler", 150, 600, "Bowler", 0.25f)]
	[InlineData("", 50, 100, "100001", 0.5f)]
	[InlineData("Bowler\U0001F3B3", 1500, 1000, "100001", 1f)]
	[InlineData("Bowler", -20, 100, "Bowler", 0f)]
	public void HeaderShowsTheNameOrUidAndAClampedExpFill(string name, int exp, int maxExp, string label, float fill)
	{
		// The fill is exp / maxExp clamped to 0..1: 150/600 = 0.25, 50/100 = 0.5, 1500/1000 gives
		// 1 and -20/100 gives 0. An empty name and a name ending in a character outside the Basic
		// Multilingual Plane both show the uid. The fill is compared to three decimals.
		Start(a => { a["name"] = name; a["counters"]["exp"] = exp; a["counters"]["maxExp"] = maxExp; });
		Assert.Equal(label, GameWorld.Text("PanelMyInfo/labelName"));
		Assert.Equal(fill, GameWorld.Find("PanelMyInfo/spriteExp").GetComponent<UISprite>().fillAmount, 3);
	}

	[Fact]
	public void FriendGameShowsTheOpponentHidesTheMiniGameButtonAndACancelledOpponentIsReadiedAgain()
	{
		Start(a => a["flags"]["facebookAccount"] = true);
		PlayWithFriendManager.Instance.ReadyFriendBattle("200101", 200101, "Mina", "", "KR", false);
		GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.PlayWithFriends);
		PhaseMainmenu.SetState(PhaseMainmenu.State.StageSelect);
		Player.Run(0.3f);
		// The opponent's name appears in the VS panel inside the header. The mini-game panel stays
		// active but its button is hidden.
		Assert.Equal("Mina", GameWorld.Text("PanelMyInfo/panelMyInfoVSFriend/labelName"));
		Assert.True(On("PanelMiniGameIcon"));
		Assert.False(On("PanelMiniGameIcon/btnMinigame"));

		GameWorld.Click("PanelBtnOption/btnBack");
		Player.Run(0.3f);
		Assert.False(On("PanelMyInfo/panelMyInfoVSFriend"));
		// On re-entry the cancelled opponent is readied again. The friend UI and menu modes come
		// back, and a notice names the opponent.
		Reenter();
		Assert.Equal("Mina", PlayWithFriendManager.Instance.CurrentOpponentInfo.name);
		Assert.Equal(CommonDefine.UIMode.PlayWithFriends, GameManager.Instance.CurrentUIMode);
		Assert.Equal(CommonDefine.GameMode.PlayWithFriendMenu, GameManager.Instance.CurrentGameMode);
		Assert.Contains("Mina", GameWorld.Text("PanelPopupNotice/labelMessage"));
	}

	[Fact]
	public void NextGameServerIsSwitchedToOnEntry()
	{
		Start();
		var server = GameWorld.Server;
		string data = System.IO.Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR"), "moved.json");
		// Only the account name differs in this data: the JSON string "Player" becomes "Moved".
		// Seeing "Moved" afterwards proves the account was loaded from the new server.
		System.IO.File.WriteAllText(data, System.IO.File.ReadAllText(GameWorld.StubData("account.json")).Replace("\"Player\"", "\"Moved\""));
		// Port 33999 lies below GameWorld's ports, which count up from 34001, so the two never
		// collide. GameWorld.Start stops only its own Server, hence the finally below.
		var next = new Servers.GameServer("127.0.0.1:33999", data);
		next.Start();
		try
		{
			server.MoveClientsTo("127.0.0.1:33999");
			Player.Run(0.3f);
			// The move is only staged while the menu stays open; the switch happens on the next
			// entry.
			Assert.True(BKNetwork.Instance.IsReadyNextServer);
			Reenter();
			Player.Run(0.5f);
			Assert.False(BKNetwork.Instance.IsReadyNextServer);
			Assert.Equal("Moved", AccountManager.Instance.Name);
		}
		finally
		{
			next.Stop();
		}
	}

	[Fact]
	public void OfflineFriendAlarmShowsOnceAfterFacebookLogin()
	{
		Start();
		FriendManager.Instance.AddAbsentMessage("Mina Park");
		Player.Run(0.3f);
		// Before the Facebook login an absent friend raises no notice. After it, one notice names
		// the friend, and a later absence raises none.
		Assert.False(On("PanelPopupNotice"));
		FacebookManager.Instance.Login(null, false);
		Player.Run(0.3f);
		Assert.Contains("Mina Park", GameWorld.Text("PanelPopupNotice/labelMessage"));
		Titles();
		FriendManager.Instance.AddAbsentMessage("Tom Reyes");
		Player.Run(0.3f);
		Assert.False(On("PanelPopupNotice"));
		Reenter();
		Assert.DoesNotContain("Friends", Titles());
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ShopBackdropShowsOnlyItsShopsPanel(bool deliberate)
	{
		// The opens run one after another without closing the shop. Each must leave exactly its
		// own panel among the six active, which the Assert.Equal on the sequence checks.
		Start(a => a["flags"]["deliberate"] = deliberate);
		string[] panels = { "goCash", "goChip", "goStamina", "goItem", "goTicket", "goDiamond" };
		var opens = new Dictionary<string, Action>
		{
			{ "goCash", () => GameWorld.Click("PanelMyInfo/btnCash") },
			{ "goChip", () => GameWorld.Click("PanelMyInfo/btnChip") },
			{ "goItem", () => ShopUI.Instance.OpenPowerShop() },
			{ "goTicket", () => ShopUI.Instance.OpenTicketShop() },
			{ "goStamina", () => ShopUI.Instance.panelPopupShopBack.SetShopText(ShopUI.State.Stamina) },
			{ "goDiamond", () => ShopUI.Instance.panelPopupShopBack.SetShopText(ShopUI.State.Diamond) },
		};
		foreach (var open in opens)
		{
			open.Value();
			Assert.Equal(new[] { open.Key }, panels.Where(p => On("PanelPopupShopBack/" + p)));
			Assert.True(ShopUI.Instance.IsOpenShop);
		}
		// Only accounts without the deliberate flag show the bottom bar and the non-KR text. Only
		// deliberate accounts show a non-empty m_Label.
		Assert.Equal(!deliberate, On("PanelPopupShopBack/m_Bottom"));
		Assert.Equal(!deliberate, On("PanelPopupShopBack/m_goNoKRText"));
		Assert.Equal(deliberate, On("PanelPopupShopBack/m_Label") && GameWorld.Text("PanelPopupShopBack/m_Label") != "");
		GameWorld.Click("PanelPopupShopBack/btnClose");
		Assert.False(ShopUI.Instance.IsOpenShop);
		// After closing, the main menu's shop button opens the backdrop on the cash panel.
		GameWorld.Click("PanelMainMenu/btnShop");
		Assert.True(On("PanelPopupShopBack/goCash"));
	}
}
