/*
 * Drives the game through GameWorld and Player and checks the lines it writes to GameWorld.Log:
 * local notifications scheduled and cancelled, analytics events posted as JSON, the A/B answer and
 * ad calls. The helpers parse that log. Notifications picks out the id and delay pairs, Ids keeps
 * just the ids, and Events parses the JSON after a fixed prefix and filters it by event name. Many
 * tests start a fresh game and call Pause, which clears the log and then pauses the player, so
 * only what that step wrote is read. Tests that resume or quit clear the log again before the step
 * they check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Local notifications, analytics, A/B groups and ads, seen in the game's log.
public class ServicesTests
{
	/// <summary>
	/// Ids 1000 to 1008 of the nine return reminders, paired by position with ReminderHours; each
	/// is expected after its hours times 3600 seconds, e.g. id 1006 at 165 h = 594000 s.
	/// </summary>
	static readonly int[] Reminders = Enumerable.Range(1000, 9).ToArray();
	/// <summary>
	/// The last two entries are 14 and 21 days, 336 h and 504 h.
	/// </summary>
	static readonly int[] ReminderHours = { 24, 48, 72, 96, 120, 144, 165, 24 * 14, 24 * 21 };

	// The scheduled local notifications in the log, in order: (id, delay seconds).
	static List<Tuple<int, int>> Notifications()
	{
		var list = new List<Tuple<int, int>>();
		foreach (string line in GameWorld.Log)
		{
			// The anchor and the space after "notification" keep cancel lines such as "Local
			// notifications cancelled: 11" out of the list, because there the word is followed by
			// "s", not by a space and digits.
			Match m = Regex.Match(line, @"^Local notification (\d+) in (\d+)s");
			if (m.Success)
				list.Add(Tuple.Create(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)));
		}
		return list;
	}

	static int[] Ids()
	{
		return Notifications().Select(n => n.Item1).ToArray();
	}

	// The analytics events of that name in the log, as posted.
	static List<JsonNode> Events(string name)
	{
		// Substring(15) drops the 15-character prefix matched just before, leaving the JSON text
		// of the posted event.
		return GameWorld.Log.Where(l => l.StartsWith("Goliath event: ")).Select(l => JsonNode.Parse(l.Substring(15)))
			.Where(e => (string)e["event"] == name).ToList();
	}

	static void Pause()
	{
		// Clearing before the pause means callers see only what the pause itself wrote.
		GameWorld.Log.Clear();
		Player.Pause(true);
	}

	[Fact]
	public void PauseSchedulesNotificationsResumeCancelsThemQuitLeavesTheReminders()
	{
		GameWorld.Start();
		Pause();
		// The first notification line must be the cancel, so earlier notifications are dropped
		// before new ones are scheduled.
		Assert.StartsWith("Local notifications cancelled", GameWorld.Log.First(l => l.StartsWith("Local notification")));
		// With the default account a pause schedules the free slot machine, full stamina and then
		// the nine reminders: 11 in all, which is the count the resume cancels below.
		Assert.Equal(new[] { PushManager.pushid_FreeSlotMachine, PushManager.pushid_FullStamina }.Concat(Reminders), Ids());

		GameWorld.Log.Clear();
		Player.Pause(false);
		Assert.Contains("Local notifications cancelled: 11", GameWorld.Log);
		Assert.Empty(Ids());

		GameWorld.Log.Clear();
		Player.Quit();
		// Quit schedules the reminders only, and unlike pause it writes no cancel line first.
		Assert.Equal(Reminders, Ids());
		Assert.DoesNotContain(GameWorld.Log, l => l.StartsWith("Local notifications cancelled"));
	}

	[Fact]
	public void NotificationsAreScheduledEarliestFirst()
	{
		// Made in the order collect, stamina, slot machine; due in the order slot, collect, stamina.
		GameWorld.Start(account => { account["waitSeconds"]["collect"] = 900; account["waitSeconds"]["freeSlotMachine"] = 300; });
		Pause();
		List<Tuple<int, int>> due = Notifications();
		// The ids follow due time and the delays come out in ascending order, so the log is
		// ordered by when each notification fires, not by when it was made.
		Assert.Equal(new[] { PushManager.pushid_FreeSlotMachine, PushManager.pushid_collect, PushManager.pushid_FullStamina }.Concat(Reminders), due.Select(n => n.Item1));
		Assert.Equal(due.Select(n => n.Item2).OrderBy(s => s), due.Select(n => n.Item2));
	}

	// The current point's seconds (240) plus 30 minutes for each further missing point, up to 5.
	[Theory]
	[InlineData(4, 240)]
	[InlineData(3, 240 + 1800)]
	[InlineData(1, 240 + 3 * 1800)]
	[InlineData(5, -1)]
	public void FullStaminaComesAfterTheCurrentPointAndTheRecoveryOfEachFurtherPoint(int stamina, int seconds)
	{
		GameWorld.Start(account => account["counters"]["stamina"] = stamina);
		Pause();
		Tuple<int, int> full = Notifications().FirstOrDefault(n => n.Item1 == PushManager.pushid_FullStamina);
		// Stamina 5 is full, so no full-stamina notification exists. Otherwise the delay may be up
		// to 10 s short for time spent starting the game; e.g. stamina 3 expects 240 + 1800 = 2040
		// s and accepts 2030 to 2040.
		if (seconds < 0)
			Assert.Null(full);
		else
			Assert.InRange(full.Item2, seconds - 10, seconds);
	}

	// Reminders 1000..1008 at 24 h .. 21 d, none for Korean; with push off a pause only cancels and a quit schedules none.
	[Theory]
	[InlineData("English", 1)]
	[InlineData("Korean", 1)]
	[InlineData("English", 0)]
	public void ReturnRemindersByLanguageAndPushOption(string language, int push)
	{
		// The finally block puts Localization.language back to English whatever the outcome, so a
		// Korean run does not carry over into later tests.
		try
		{
			GameWorld.Start(account => { PlayerPrefs.SetString("language", language); PlayerPrefs.SetInt("Option_Push", push); });
			Pause();
			List<Tuple<int, int>> due = Notifications();
			if (push == 0)
			{
				// With push off, the only notification line after the pause is the cancel.
				Assert.StartsWith("Local notifications cancelled", Assert.Single(GameWorld.Log, l => l.StartsWith("Local notification")));
			}
			else
			{
				// The first two are the free slot machine and full stamina in that order;
				// everything after them counts as reminders.
				Assert.Equal(new[] { PushManager.pushid_FreeSlotMachine, PushManager.pushid_FullStamina }, due.Take(2).Select(n => n.Item1));
				List<Tuple<int, int>> reminders = due.Skip(2).ToList();
				if (language == "Korean")
					Assert.Empty(reminders);
				else
					Assert.Equal(Reminders.Zip(ReminderHours, (id, h) => Tuple.Create(id, h * 3600)), reminders);
			}

			// Resume before quitting, and clear the log after the resume so that only quit's lines
			// are counted; quit schedules reminders only for a language other than Korean with
			// push on.
			Player.Pause(false);
			GameWorld.Log.Clear();
			Player.Quit();
			Assert.Equal(language == "Korean" || push == 0 ? new int[0] : Reminders, Ids());
		}
		finally
		{
			Localization.language = "English";
		}
	}

	[Fact]
	public void LoginBeginsTheSessionPauseAndQuitPostItEventsOfTheGameGoOut()
	{
		// A new run of the game: no user id before the login.
		GameWorld.Start(account => GameGoliath.user_id = null);
		// Starting posts exactly one client_init, carrying user id 100001 and the session id that
		// the first pause must report.
		JsonNode init = Events("client_init").Single();
		Assert.Equal("100001", (string)init["user_id"]);
		string first = (string)init["session_id"];

		// Opening the reward centre and pressing the social login button, then running one second,
		// posts one share event with its platform and context.
		GameWorld.Click("PanelMainMenu/btnRewardCenter");
		GameWorld.Click("btnTwitterLogin");
		Player.Run(1);
		JsonNode share = Events("share").Single()["parameters"];
		Assert.Equal("twitter", (string)share["social_platform"]);
		Assert.Equal("reward_center", (string)share["context"]);

		Pause();
		// The pause posts the session that began at start.
		Assert.Equal(first, (string)Events("session").Single()["session_id"]);
		Player.Pause(false);
		GameWorld.Log.Clear();
		Player.Quit();
		// After resume and quit, the posted session is a new one, equal to GameGoliath.sessionId,
		// and no second client_init goes out.
		string second = (string)Events("session").Single()["session_id"];
		Assert.NotEqual(first, second);
		Assert.Equal(GameGoliath.sessionId, second);
		Assert.Empty(Events("client_init"));
	}

	[Fact]
	public void SessionGuardPostsOnePauseAndBeginsOneNewSessionOnResume()
	{
		GameWorld.Start();
		Pause();
		// A second pause in a row posts no further session event.
		Player.Pause(true);
		Assert.Single(Events("session"));
		Player.Pause(false);
		string resumed = GameGoliath.sessionId;
		// A second resume begins no further session, so the id stays as the first resume set it.
		Player.Pause(false);
		Assert.Equal(resumed, GameGoliath.sessionId);
		GameWorld.Log.Clear();
		Player.Pause(true);
		// The next pause posts the session begun by that first resume.
		Assert.Equal(resumed, (string)Events("session").Single()["session_id"]);
	}

	[Fact]
	public void RaisedEventsGoOutWithTheirParameters()
	{
		GameWorld.Start();
		GameWorld.Log.Clear();
		GameGoliath g = GameGoliath.Instance;
		g.EventInvite(3, 300);
		g.EventVideoAds("bowling_rush", 1, "replay", "", "get_reward");
		g.EventRanking(6, "BowlingRush");
		g.EventVSFriend(true, "200101", "Pro");
		g.EventVSFriend(false, "200102", "Rookie");
		g.EventInterstitial("shown", "mopub");
		JsonNode invite = Events("invite").Single()["parameters"];
		// The reward type "chip" is not an argument of EventInvite; the event fills it in.
		Assert.Equal(new object[] { 3, 300, "chip" }, new object[] { (int)invite["number_of_friends"], (int)invite["reward_amount"], (string)invite["reward_type"] });
		JsonNode video = Events("video_ads").Single()["parameters"];
		Assert.Equal(new object[] { "bowling_rush", 1, "replay", "get_reward" }, new object[] { (string)video["placement"], (int)video["reward_amount"], (string)video["reward_type"], (string)video["video_step"] });
		JsonNode ranking = Events("ranking").Single()["parameters"];
		Assert.Equal(6, (int)ranking["position"]);
		Assert.Equal("BowlingRush", (string)ranking["type"]);
		List<JsonNode> vs = Events("challenge_friend").Select(e => e["parameters"]).ToList();
		// true posts "accepted" with its tier, false posts "sent" with no tier, and both keep
		// their friend id.
		Assert.Equal(new[] { "accepted", "sent" }, vs.Select(p => (string)p["action_type"]));
		Assert.Equal(new[] { "Pro", null }, vs.Select(p => (string)p["tier_played"]));
		Assert.Equal(new[] { "200101", "200102" }, vs.Select(p => (string)p["friend_id"]));
		Assert.Equal("shown", (string)Events("interstitial").Single()["parameters"]["interstitial_step"]);
		// Raised events carry the logged-in user id as well.
		Assert.All(Events("invite").Concat(Events("interstitial")), e => Assert.Equal("100001", (string)e["user_id"]));
	}

	[Theory]
	[InlineData(-1, "left")]
	[InlineData(0, "lost")]
	[InlineData(1, "won")]
	[InlineData(2, "result")]
	public void TutorialResultNames(int result, string name)
	{
		GameWorld.Start();
		GameWorld.Log.Clear();
		// Arguments are points, result and step; result -1, 0 and 1 post "left", "lost" and "won",
		// and 2 posts "result".
		GameGoliath.Instance.EventTutorial(90, result, 3);
		JsonNode p = Events("tutorial").Single()["parameters"];
		Assert.Equal(name, (string)p["result"]);
		Assert.Equal(90, (int)p["points"]);
		Assert.Equal(3, (int)p["tutorial_step"]);
	}

	static void AssertDefaultGroups()
	{
		// The defaults are an empty DicLibraInfos and the flag values listed below, compared in
		// one array so that a mismatch shows all of them.
		Assert.Empty(LibraInfoManager.Instance.DicLibraInfos);
		ABTestManager ab = ABTestManager.Instance;
		Assert.Equal(new object[] { true, 0, true, false, false }, new object[] { ab.GetBowlingRushEnable, ab.GetJackpotKingNewVersion, ab.GetTrickshotEnable, ab.GetTutorialNewVersion, ab.IsNewPinLane });
	}

	// The user's answer from the Libra stand-in: with serverParameter for a user in a trial, without for another.
	[Theory]
	[InlineData("100001", "{\"voucher_index_group\":\"B\"}")]
	[InlineData("100002", null)]
	public void LibraAnswerIsPostedAndTheGroupsKeepTheirDefaults(string uid, string serverParameter)
	{
		GameWorld.Start(account => account["uid"] = uid);
		// The answer echoes the uid and the api key; serverParameter is compared as JSON text and
		// is null when the answer has none.
		JsonNode answer = Events("libra_content").Single()["parameters"]["libra_content"][0];
		Assert.Equal(uid, (string)answer["userid"]);
		Assert.Equal("YOUR_API_KEY", (string)answer["apikey"]);
		Assert.Equal(serverParameter, answer["serverParameter"]?.ToJsonString());
		// Even when the answer holds a group, the flags keep their defaults.
		AssertDefaultGroups();
	}

	// A wrong api key gives the server's error text, posted with no content; no server gives no answer.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void LibraErrorsLeaveTheDefaults(bool wrongKey)
	{
		Servers.LibraServer other = null;
		string url;
		if (wrongKey)
		{
			// Copies the server's data with the key replaced, so that this server rejects the key
			// the game sends.
			string data = Path.Combine(Directory.CreateTempSubdirectory("libra").FullName, "libra.json");
			File.WriteAllText(data, File.ReadAllText(GameWorld.StubData("libra.json")).Replace("YOUR_API_KEY", "OTHER_KEY"));
			other = new Servers.LibraServer(data);
			other.Start();
			url = other.Url;
		}
		else
		{
			// Binding port 0 takes a free port, and stopping the listener leaves nothing on it, so
			// the game's request finds no server.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
		}
		try
		{
			GameWorld.Start(account => Environment.SetEnvironmentVariable("LIBRA_URL", url));
		}
		finally
		{
			// The extra server is stopped even if starting the game throws.
			if (other != null)
				other.Stop();
		}
		Assert.Contains("ABTestManager: libra answer " + (wrongKey ? "invalid apikey" : "none"), GameWorld.Log);
		List<JsonNode> posted = Events("libra_content");
		// With the wrong key, one event is posted whose parameters hold only timestamp; with no
		// server, nothing is posted.
		if (wrongKey)
			Assert.Equal(new[] { "timestamp" }, posted.Single()["parameters"].AsObject().Select(p => p.Key));
		else
			Assert.Empty(posted);
		AssertDefaultGroups();
	}

	[Fact]
	public void AdUnitLoadsOnWakeInterstitialShowsDeactivatingHidesTheBanner()
	{
		GameWorld.Start();
		// The ad unit is loaded during start.
		Assert.Contains("MoPub: loaded ad units YOUR_MOPUB_AD_UNIT_ID", GameWorld.Log);
		AdManager ads = AdManager.Instance;
		ads.mopubRequestInterstitialAd();
		ads.showInterstitialAd();
		// Setting IsActivated to false hides the banner. Log lines with "loaded" are dropped, so
		// only request, show and hide are compared, in that order.
		AdManager.IsActivated = false;
		Assert.Equal(new[] { "MoPub: interstitial YOUR_MOPUB_AD_UNIT_ID requested (Interstitials)", "MoPub: interstitial YOUR_MOPUB_AD_UNIT_ID shown", "MoPub: banner YOUR_MOPUB_AD_UNIT_ID hidden" },
			GameWorld.Log.Where(l => l.StartsWith("MoPub: ") && !l.Contains("loaded")));
		Assert.False(AdManager.IsActivated);
	}
}
