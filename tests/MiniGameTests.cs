/*
 * Tests drive the game through GameWorld's static helpers and Player's frame runs, then check
 * labels, shown objects, the current phase and the account's values. Each test calls Start,
 * sometimes editing the account or data JSON, and then opens the mini-games menu with OpenMenu or
 * Bowling Rush with OpenRush. xUnit builds a new instance for each test, so the constructor resets
 * the panel statics before every test. Extra uses reflection to reach the account's private
 * counts, so a test can change them and see the next frame or poll redraw them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using BKNetworkFrameworkCS;
using UnityEngine;
using Xunit;
using static GameWorld;

// The mini-games: their menu, the main menu badge, the roulette and Bowling Rush.
public class MiniGameTests
{
	/// <summary>
	/// Matches private fields, whether instance or static; Extra reads m_extra with it and the hot
	/// deal test clears HotDealManager's s_instance with it.
	/// </summary>
	const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

	// Static state that outlives a game: Bowling Rush's chances and score, the mode asked.
	public MiniGameTests()
	{
		// new DateTime() is DateTime.MinValue; the tests that need a real refresh moment set it
		// themselves, relative to the server time.
		PanelMiniGamesMenu._BowlingRushRefreshPlayTime = new DateTime();
		PanelMiniGamesMenu._eMiniGameMode = CommonDefine.MiniGameMode.None;
		PanelBowlingRush.ObtainRushGameScore = 0;
	}

	// The account's counts as the server sent them; changed here as a later answer would.
	static CActorInfo_Extra Extra { get { return (CActorInfo_Extra)typeof(AccountManager).GetField("m_extra", Hidden).GetValue(AccountManager.Instance); } }

	/// <summary>
	/// The first opening raises a notice that is clicked away here; the 1.1 s run lets the menu
	/// finish opening before any assertion. The reopening in the first test clicks btnMiniGame and
	/// runs 1.1 s without clicking the notice.
	/// </summary>
	static void OpenMenu()
	{
		Click("PanelMainMenu/btnMiniGame");
		Player.Run(0.2f);
		Click("PanelPopupNotice/btnOk");
		Player.Run(1.1f);
	}

	// Bowling Rush with its assets downloaded already, its chances at (free, ad).
	static void OpenRush(int free = 3, int ad = 2)
	{
		// The stub assets are put where the download check looks, so Bowling Rush opens without
		// the Download popup that the download test expects when they are absent.
		string download = Path.Combine(Application.persistentDataPath, "Download");
		Directory.CreateDirectory(download);
		foreach (string file in Directory.GetFiles(StubData("assets")))
			File.Copy(file, Path.Combine(download, Path.GetFileName(file)));
		OpenMenu();
		// These are set after the menu has opened and before btnRolltheBall is clicked, so the
		// Bowling Rush panel reads them. The constructor does not reset them.
		PanelMiniGamesMenu._BowlingRushRemainPlayCnt = free;
		PanelMiniGamesMenu._BowlingRushRemainViewADCnt = ad;
		Click("btnRolltheBall");
		// The first ranking row shows that the ranking list has been built; the wait gives up
		// after 5.
		RunUntil(() => Find("m_grid/Content00") != null, 5);
	}

	static bool Shown(string path) { return Find(path) != null; }

	/// <summary>
	/// Single throws unless exactly one play button is shown, so each call also checks that. For
	/// example, OpenRush() with 3 free chances gives 0, and OpenRush(0, 0) gives 2, the cash play.
	/// </summary>
	static int PlayButton() { return Enumerable.Range(0, 3).Single(i => Shown("m_obPlay[" + i + "]")); }

	// ---- one test a job ----

	[Fact]
	public void MenuShowsCountsBadgesAndTimersAndRedrawsAChangedCount()
	{
		Start();
		OpenMenu();
		// The first three badges come from the stub account's counts.
		Assert.Equal(new[] { "1", "2", "1" }, new[] { Text("labelBadges[0]"), Text("labelBadges[1]"), Text("labelBadges[2]") });
		Assert.False(Shown("goSlotmachineBadge"));
		Assert.Equal("NEW", Text("labelRouletteBadge"));
		Assert.Equal("HOT", Text("labelBowlingRushBadge"));
		Assert.Equal("Free spin in 0h 29m", Text("PanelMiniGamesMenu/labelFreeSlotTime"));
		// StartsWith lets the last seconds digit tick while frames run.
		Assert.StartsWith("Replay in 00:14:5", Text("labelJackpotRePlayTime"));
		Click("PanelBtnOption/btnBack");
		Click("PanelMainMenu/btnMiniGame");
		Player.Run(1.1f);
		Assert.True(Shown("goBadges[1]"));
		// The counts are changed in place, the way a later server answer would change them; one
		// Player.Step is enough to redraw the count and to hide the roulette badge when its count
		// is 0.
		Extra.MinigamePlayPossibleCount = 4;
		Extra.MinigameRoulettePossibleCount = 0;
		Player.Step();
		Assert.Equal("4", Text("labelBadges[0]"));
		Assert.False(Shown("goBadges[1]"));
		Click("btnSlotmachine");
		Assert.Equal(CommonDefine.Phase.Minigame, PhaseManager.Instance.CurrentPhase);
	}

	[Theory]
	[InlineData(4, false)]
	[InlineData(5, true)]
	public void BowlingRushOpensAtItsLevel(int level, bool playable)
	{
		// Level 4 is below the opening level and 5 meets it; the lock button's notice gives level
		// 5.
		Start(a => a["counters"]["level"] = level);
		OpenMenu();
		Assert.Equal(playable, Shown("btnRolltheBall"));
		Assert.Equal(!playable, Shown("m_btnRolltherBallLock"));
		if (!playable)
		{
			Click("m_btnRolltherBallLock");
			Assert.Equal("Opens at level 5.", Text("PanelPopupNotice/labelMessage"));
		}
	}

	[Fact]
	public void DeliberateAccountSeesNoSlotMachineOrRoulette()
	{
		Start(a => a["flags"]["deliberate"] = true);
		OpenMenu();
		Assert.False(Shown("btnSlotmachine") || Shown("btnRoulette"));
		Assert.True(Shown("btnJackpotKing") && Shown("btnRolltheBall"));
	}

	[Fact]
	public void MissingAssetsAreDownloadedBeforeJackpotKingAndBowlingRushOpen()
	{
		Start();
		OpenMenu();
		Click("btnRolltheBall");
		Assert.Equal("Download", Text("PanelPopupNotice/labelTitle"));
		Click("PanelPopupNotice/btnOk");
		// The download reads on another thread: frames wait for it in real time.
		RunUntil(() => DownloadAssetManager.Instance.IsAsset("Hurdle") && DownloadAssetManager.Instance.IsAsset("Stage_BowlingRush"), 60);
		Click("btnJackpotKing");
		Assert.Equal("Jackpot King", Text("PanelPopupNotice/labelTitle"));
		Click("PanelPopupNotice/btnOk");
		Click("btnRolltheBall");
		Assert.Contains("RolltheBallHurdleInfoManager: 3 hurdles", Log);
		Assert.True(Shown("PanelBowlingRush") && Shown("PanelBtnBack/btnBack") && Shown("PanelMyInfo/labelCash"));
		// Removing one asset file after both were downloaded makes Jackpot King ask for the
		// download again, so the asset check reads the disk at each click.
		File.Delete(Path.Combine(Application.persistentDataPath, "Download", "Hurdle"));
		Click("btnJackpotKing");
		Assert.Equal("Download", Text("PanelPopupNotice/labelTitle"));
	}

	[Fact]
	public void ModeSetBeforeOpeningStartsItsGameOnce()
	{
		Start();
		// With the mode set before opening, the menu goes straight into the roulette phase. After
		// Back, the phase is Mainmenu and the menu is shown without starting roulette again.
		PanelMiniGamesMenu._eMiniGameMode = CommonDefine.MiniGameMode.Roulette;
		OpenMenu();
		Assert.Equal(CommonDefine.Phase.MinigameRullet, PhaseManager.Instance.CurrentPhase);
		Click("PanelBtnBack/btnBack");
		CloseNotices();
		Assert.Equal(CommonDefine.Phase.Mainmenu, PhaseManager.Instance.CurrentPhase);
		Assert.True(Shown("PanelMiniGamesMenu"));
	}

	[Fact]
	public void MainMenuBadgeTotalsThePlaysAndIsPolled()
	{
		// The wait is 11400 s, that is 3h 10m. The frames run since Start take it just under that,
		// and the label shows whole minutes, so it reads 3h 9m.
		Start(a => a["waitSeconds"]["freeSlotMachine"] = 3 * 3600 + 600);
		Assert.Equal("7", Text("minigameBadge/labelBadges"));
		Assert.Equal("Free spin in 3h 9m", Text("minigameBadge/labelFreeSlotTime"));
		// Bowling Rush's 3 plays leave the total, 7 → 4. The badge shows this only after the 30 s
		// run, because the main menu polls the counts.
		Extra.MinigameRushPossibleCount = 0;
		Player.Run(30);
		Assert.Equal("4", Text("minigameBadge/labelBadges"));
	}

	[Fact]
	public void RouletteSpinIsPaidOnTheServerAndAddsTheBallWon()
	{
		// A single reward of weight 1 makes every spin win ball 777.
		Start(editData: d => d["roulette"]["rewards"] = JsonNode.Parse("[{\"type\":\"Ball\",\"key\":777,\"value\":1,\"weight\":1}]"));
		OpenMenu();
		Click("btnRoulette");
		Assert.True(Shown("PanelRoulette") && Shown("PanelBtnBack/btnBack") && Shown("PanelMyInfo/labelCash"));
		Click("btnSpin1");
		Assert.Equal("You won Ball x1", Text("labelResult"));
		Assert.Contains("EquipmentManager: ball 777 added, 1 owned", Log);
		// The 4 s run lets the spin end, so the cash label and btnSpin1 come back.
		Player.Run(4);
		Assert.Equal("110", Text("PanelMyInfo/labelCash"));
		Assert.True(Shown("btnSpin1"));
		Click("PanelBtnBack/btnBack");
		CloseNotices();
		Assert.True(Shown("PanelMiniGamesMenu"));
	}

	[Fact]
	public void BowlingRushShowsRankingRewardsAndOnePlayButtonAndGoesBack()
	{
		Start();
		OpenRush();
		Assert.Equal(new[] { "Mina", "Carlos", "Yuki", "Anna", "Tom", "Player", "Lea", "Omar" },
			Enumerable.Range(0, 8).Select(i => Text("m_grid/Content0" + i + "/labelName")));
		// Row 05 is the player's own, which matches rank 6 in m_myInfo.
		Assert.True(Shown("Content05/goMe"));
		Assert.Equal("6", Text("m_myInfo/labelRank"));
		Assert.Equal("GiftBoxChipIcon", Find("m_weekRankReward[2]/m_icon").GetComponent<UISprite>().spriteName);
		Assert.StartsWith("Reset in[fffc08] ", Text("m_strWeekResetTime"));
		Assert.Equal(0, PlayButton());
		Click("m_btnInfo");
		Assert.True(Shown("PanelBowlingRushInfo"));
		Click("PanelBowlingRushInfo/btnOk");
		Click("m_btnLastWeek");
		Assert.True(Shown("PanelBowlingRushLastWeekResult"));
		Click("PanelBowlingRushLastWeekResult/btnOk");
		Click("PanelBtnBack/btnBack");
		CloseNotices();
		Assert.False(Shown("PanelBowlingRush"));
		Assert.True(Shown("PanelMiniGamesMenu"));
	}

	// Bowling Rush's back handler must leave the back button when the panel closes.
	[Fact]
	public void BackAfterBowlingRushThenRouletteChangesPhaseOnce()
	{
		Start();
		OpenRush();
		Click("PanelBtnBack/btnBack");
		CloseNotices();
		Click("btnRoulette");
		// Clearing the log first means only the roulette Back's phase change is counted. A second
		// one would come from the Bowling Rush handler that was left on the back button.
		Log.Clear();
		Click("PanelBtnBack/btnBack");
		Assert.Single(Log, l => l.StartsWith("ChangePhase"));
	}

	// ---- the rules ----

	[Theory]
	[InlineData(false, 0, 1, 7)]
	[InlineData(false, 2, 1, 6)]
	[InlineData(false, 0, 0, 4)]
	[InlineData(true, 0, 1, 4)]
	[InlineData(true, 2, 0, 0)]
	public void BadgeTotalFollowsTheABGroupsAndDeliberate(bool deliberate, int jackpotVersion, int rush, int total)
	{
		Start(a => a["flags"]["deliberate"] = deliberate);
		Group("JackpotKingNewVersion", jackpotVersion);
		Group("BowlingRush", rush);
		Player.Run(30);
		Assert.Equal(total > 0, Shown("minigameBadge/goBadges"));
		Assert.Equal(total.ToString(), Text("minigameBadge/labelBadges"));
		// 200 plays show as "99" for a normal account. A deliberate account's total stays as it
		// was, so this count does not add to it.
		Extra.MinigamePlayPossibleCount = 200;
		Player.Run(30);
		Assert.Equal(deliberate ? total.ToString() : "99", Text("minigameBadge/labelBadges"));
	}

	[Fact]
	public void CountdownTextsCountHoursPastADay()
	{
		// 26h 5m 40s is shown as "26h 5m": hours go past 24 and do not roll into days.
		Start(a => { a["waitSeconds"]["freeSlotMachine"] = 26 * 3600 + 5 * 60 + 40; a["flags"]["viewADForJackpotKing"] = false; });
		PanelMiniGamesMenu._BowlingRushRemainPlayCnt = 0;
		PanelMiniGamesMenu._BowlingRushRemainViewADCnt = 0;
		// With no chances left and the refresh 30h 30s away, the state text counts down. Its last
		// seconds digit may tick, hence StartsWith.
		PanelMiniGamesMenu._BowlingRushRefreshPlayTime = BKNetwork.Instance.ServerTime.AddHours(30).AddSeconds(30);
		OpenMenu();
		Assert.Equal("Free spin in 26h 5m", Text("PanelMiniGamesMenu/labelFreeSlotTime"));
		Assert.StartsWith("No plays left. More in [6f00ae]30:00:2", Text("labelBowlingRushState"));
		Assert.Equal("Watch a video to play again", Text("labelJackpotRePlayTime"));
		Assert.True(Shown("m_JackpotCountBadge"));
	}

	[Theory]
	[InlineData(2 * 24 * 60 + 5 * 60, "02d 05h")]
	[InlineData(5 * 60 + 30, "05h 30m")]
	public void ResetCountdownSwitchesToMinutesUnderADay(int minutes, string text)
	{
		Start();
		// Both rows add 30 s, so the frames run before the check don't push the value below its
		// boundary. For example, 2d 5h reads "02d 05h", and under a day 5h 30m reads "05h 30m".
		RankManager.Instance.SetSeasonInfo(RankingType.BowlingRush, DateTime.Now.AddMinutes(minutes).AddSeconds(30), RankManager.Instance.GetRankReward(RankingType.BowlingRush));
		OpenRush();
		Assert.Equal("Reset in[fffc08] " + text + "[-]", Text("m_strWeekResetTime"));
	}

	[Fact]
	public void ChancesAndFreeSlotComeBackWhenTheirTimeRunsOut()
	{
		Start(a => a["waitSeconds"]["freeSlotMachine"] = 20);
		OpenRush(0, 0);
		// The refresh is set 2 s ahead and Player.Run(4) passes it. The chances come back to 3 and
		// 2, and badge 3 shows their sum, 5.
		PanelMiniGamesMenu._BowlingRushRefreshPlayTime = BKNetwork.Instance.ServerTime.AddSeconds(2);
		Assert.Equal(2, PlayButton());
		Player.Run(4);
		Assert.Equal(3, PanelMiniGamesMenu._BowlingRushRemainPlayCnt);
		Assert.Equal(2, PanelMiniGamesMenu._BowlingRushRemainViewADCnt);
		Assert.Equal("Free plays left!", Text("labelBowlingRushState"));
		Assert.Equal(0, PlayButton());
		Assert.Equal("5", Text("labelBadges[3]"));
		// The 30 s run passes the 20 s free slot wait.
		Player.Run(30);
		Assert.Equal("Free spin ready!", Text("PanelMiniGamesMenu/labelFreeSlotTime"));
		Assert.True(AccountManager.Instance.CanPlayFreeSlotMachine);
	}

	[Theory]
	[InlineData(120, 5, "70", false)]
	[InlineData(25, 5, "5", true)]
	public void SpinChainRunsItsCountUntilCashRunsShort(int cash, int spins, string cashLeft, bool shop)
	{
		// Each spin wins 100 chips.
		Start(a => a["counters"]["cash"] = cash, editData: d => d["roulette"]["rewards"] = JsonNode.Parse("[{\"type\":\"Chip\",\"key\":0,\"value\":100,\"weight\":1}]"));
		OpenMenu();
		Click("btnRoulette");
		Click(spins == 5 ? "btnSpin5" : "btnSpin1");
		// Spins take up to 2.5 s each, plus 2 s of slack.
		Player.Run(spins * 2.5f + 2);
		Assert.Equal(cashLeft, Text("PanelMyInfo/labelCash"));
		// Spins made = cash spent / 10. With 120 cash, 5 spins leave 70 and chips become 25000 +
		// 500. With 25 cash, 2 spins leave 5, the chain stops short and the shop popup opens.
		Assert.Equal(25000 + 100 * ((cash - long.Parse(cashLeft)) / 10), AccountManager.Instance.Chip);
		Assert.Equal(shop, Shown("PanelPopupShopBack"));
		Assert.True(Shown("btnSpin5"));
	}

	[Theory]
	[InlineData(3, 25000, 1000, "join")]
	[InlineData(3, 25000, 30000, "Not enough chips.")]
	[InlineData(3, 500, 1000, "Chip shop")]
	[InlineData(0, 25000, 1000, "ad")]
	[InlineData(0, 25000, 1000, "skip")]
	public void JoinCostsOnlyWhenTheServerAccepts(int free, int chip, int serverFee, string outcome)
	{
		// The fee the server asks comes from the data file. In row 2 the 25000 chips fall short of
		// the server's 30000, so "Not enough chips." is shown and nothing is spent.
		Start(a => a["counters"]["chip"] = chip, editData: d => d["bowlingRushFee"]["Chip"] = serverFee);
		OpenRush(free, outcome == "join" ? 0 : 2);
		// With the reward center unavailable, "skip" neither plays an ad nor joins, and no message
		// is checked.
		AdManager.Instance.Fyber.RewardCenterAvailable = outcome != "skip";
		Click("m_btnPlay");
		Player.Run(0.5f);
		bool joined = outcome == "join" || outcome == "ad";
		Assert.Equal(joined ? CommonDefine.Phase.MinigameRolltheBall : CommonDefine.Phase.Mainmenu, PhaseManager.Instance.CurrentPhase);
		Assert.Equal(outcome == "join" ? chip - 1000 : chip, AccountManager.Instance.Chip);
		// A join uses one free chance (3 → 2) and 1000 chips. An ad join uses one ad chance (2 →
		// 1) and no chips.
		Assert.Equal(outcome == "join" ? 2 : free, PanelMiniGamesMenu._BowlingRushRemainPlayCnt);
		Assert.Equal(outcome == "ad" ? 1 : outcome == "join" ? 0 : 2, PanelMiniGamesMenu._BowlingRushRemainViewADCnt);
		if (outcome == "Chip shop")
			Assert.Equal(outcome, Text("labelShop"));
		else if (!joined && outcome != "skip")
			Assert.Equal(outcome, Text("PanelPopupNotice/labelMessage"));
	}

	[Theory]
	[InlineData(120, 115, "")]
	[InlineData(3, 3, "Cash shop")]
	public void CashPlayWhenNoChanceIsLeft(int cash, long cashAfter, string shop)
	{
		// With no chance left, play costs cash: 120 → 115 joins the game, and 3 is too little, so
		// it stays at 3 and opens the cash shop.
		Start(a => a["counters"]["cash"] = cash);
		OpenRush(0, 0);
		Assert.Equal(2, PlayButton());
		Click("m_btnPlay");
		Assert.Equal(cashAfter, AccountManager.Instance.Cash);
		Assert.Equal(shop == "", PhaseManager.Instance.CurrentPhase == CommonDefine.Phase.MinigameRolltheBall);
		if (shop != "")
			Assert.Equal(shop, Text("labelShop"));
	}

	[Theory]
	[InlineData(1250, 5000, "6", "5,000")]
	[InlineData(1250, 100, "6", "1,250")]
	[InlineData(0, 300, "-", "300")]
	public void MyRowKeepsTheHigherScore(int serverScore, int localScore, string rank, string score)
	{
		// The row keeps the higher of the server score and the local score, with thousands
		// separators. A server score of 0 shows rank "-".
		Start(a => a["counters"]["rushScore"] = serverScore);
		PanelBowlingRush.ObtainRushGameScore = localScore;
		OpenRush();
		Assert.Equal(rank, Text("m_myInfo/labelRank"));
		Assert.Equal(score, Text("m_myInfo/labelScore"));
	}

	[Fact]
	public void RewardRanksShowOneNumberOrARangeAndTheIconOfTheirType()
	{
		// A rank with min equal to max shows one number, otherwise min-max. Ball rewards use
		// GiftBoxDiamondIcon.
		Start(editData: d => d["rankingRewards"] = JsonNode.Parse("[{\"min\":1,\"max\":1,\"type\":\"Cash\",\"value\":100},{\"min\":4,\"max\":10,\"type\":\"Ticket\",\"value\":3},{\"min\":11,\"max\":50,\"type\":\"Ball\",\"value\":1}]"));
		OpenRush();
		string[] ranks = Enumerable.Range(0, 3).Select(i => Text("m_weekRankReward[" + i + "]/m_strRank")).ToArray();
		string[] icons = Enumerable.Range(0, 3).Select(i => Find("m_weekRankReward[" + i + "]/m_icon").GetComponent<UISprite>().spriteName).ToArray();
		Assert.Equal(new[] { "1", "4-10", "11-50" }, ranks);
		Assert.Equal(new[] { "GiftBoxCashIcon", "GiftBoxTicketIcon", "GiftBoxDiamondIcon" }, icons);
	}

	[Theory]
	[InlineData(false, 40, true)]
	[InlineData(true, 2, false)]
	[InlineData(true, 3, true)]
	public void HotDealAfterTheLastSpinFollowsTheNewInstallerRules(bool newInstaller, int plays, bool deal)
	{
		// Not a new installer with 40 plays gets the deal. A new installer gets it at 3 plays, not
		// at 2.
		Start(a => { a["flags"]["newInstaller"] = newInstaller; a["counters"]["allGamePlay"] = plays; });
		OpenMenu();
		Click("btnRoulette");
		typeof(HotDealManager).GetField("s_instance", Hidden).SetValue(null, null); // the deal shown at the menu
		Click("btnSpin5");
		// 4 s is too short for five spins to end, so no RouletteEnd deal may be logged yet; by 14
		// s it has to be.
		Player.Run(4);
		Assert.DoesNotContain(Log, l => l.Contains("at RouletteEnd"));
		Player.Run(10);
		Assert.Equal(deal, Log.Contains("HotDealManager: hot deal hotdeal_chip_pack at RouletteEnd"));
	}

	[Fact]
	public void RouletteBackReturnsToTheShopItWasOpenedFrom()
	{
		Start();
		Group("NewPinLane", 1);
		OpenMenu();
		Click("btnRoulette");
		// With these set, Back from roulette under NewPinLane group 1 leaves the mini-game menu
		// and the game mode becomes Invalid.
		PhaseMinigameRullet.m_IsOpenShop = 1;
		PhaseMinigameRullet.m_ShopTitleType = CommonDefine.EquipTitleType.Ball;
		Click("PanelBtnBack/btnBack");
		CloseNotices();
		Assert.Equal(CommonDefine.GameMode.Invalid, GameManager.Instance.CurrentGameMode);
		Assert.True(Shown("PanelMainMenu/btnMiniGame"));
		Assert.False(Shown("PanelMiniGamesMenu"));
	}
}
