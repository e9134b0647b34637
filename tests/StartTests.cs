/*
 * Covers two things: a start-up walk from the CI panel through the title phase to the main menu,
 * read through GameWorld panels and labels, and a round trip of every GS2C proxy message from a
 * local server to clients holding the stub. For the round trip, static stub handlers and hooks
 * append to s_got. Each handler records the message name, its arguments serialised to JSON and the
 * sender, so comparing with the same serialisation of the sent values shows that every field
 * arrived. Because those handlers are static and shared, the finally block clears them and starts
 * a fresh game.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using BKNetworkFrameworkCS;
using Nettention.Proud;
using UnityEngine;
using Xunit;
using GS2C = BowlingKingGS2C;

public class StartTests
{
	// CI while the game initialises, title (version, snow, connecting dots), then the main menu
	// with the header from the server's account.
	[Fact]
	public void StartGoesFromCiThroughTitleToMainMenuWithTheServersAccount()
	{
		// With toMainMenu false the game stops before its first step, so the phase is still None
		// and the CI panel is showing.
		GameWorld.Start(account =>
		{
			account["name"] = "Strike Queen";
			account["counters"]["level"] = 30;
			account["counters"]["cash"] = 4321;
			account["counters"]["chip"] = 1234567;
		}, toMainMenu: false);
		Assert.Equal(CommonDefine.Phase.None, PhaseManager.Instance.CurrentPhase);
		Assert.NotNull(GameWorld.Find("PanelCI"));

		Player.Step();
		Assert.Equal(CommonDefine.Phase.Title, PhaseManager.Instance.CurrentPhase);
		Assert.Null(GameWorld.Find("PanelCI"));
		Assert.Equal("Version v1.40.26 (10018.R)", GameWorld.Text("PanelTitle/labelVersion"));
		int month = DateTime.Now.Month;
		// Snow is expected only in December, January and February, by the local clock.
		Assert.Equal(month == 12 || month <= 2, GameWorld.Find("PanelTitle/goSnowParticle") != null);
		Assert.Null(GameWorld.Find("PanelTitle/ConnectingObject"));

		// While the server's answer waits unread (a slow network), the connecting dots cycle.
		BKNetwork.Instance.enabled = false;
		// Waits at most the intro time plus 0.1 s for the connecting object to appear.
		GameWorld.RunUntil(() => GameWorld.Find("PanelTitle/ConnectingObject") != null, PhaseTitle.introTime + 0.1f);
		var dots = new List<string>();
		// Reading at 0.25 s and then every 0.5 s samples between changes, so the dots read one,
		// two, three and wrap back to one.
		Player.Run(0.25f);
		for (int i = 0; i < 4; i++, Player.Run(0.5f))
			dots.Add(GameWorld.Text("PanelTitle/LabelConnecting"));
		Assert.Equal(new[] { ".", "..", "...", "." }, dots);
		Assert.Equal(CommonDefine.Phase.Title, PhaseManager.Instance.CurrentPhase);

		BKNetwork.Instance.enabled = true;
		// Once the network is enabled again the waiting answer is read, and the main menu must
		// follow within 0.1 s.
		GameWorld.RunUntil(() => PhaseManager.Instance.CurrentPhase == CommonDefine.Phase.Mainmenu, 0.1f);
		Assert.Null(GameWorld.Find("PanelTitle"));
		GameWorld.CloseNotices();
		Assert.Equal("Strike Queen", GameWorld.Text("PanelMyInfo/labelName"));
		Assert.Equal("30", GameWorld.Text("PanelMyInfo/labelLevel"));
		// Cash and chip show with comma grouping.
		Assert.Equal("4,321", GameWorld.Text("PanelMyInfo/labelCash"));
		Assert.Equal("1,234,567", GameWorld.Text("PanelMyInfo/labelChip"));
	}

	/// <summary>
	/// Carries extra ticks below a second, so time values are checked at full precision after the
	/// round trip.
	/// </summary>
	static readonly DateTime When = new DateTime(2026, 12, 24, 18, 30, 15, DateTimeKind.Utc).AddTicks(1234567);

	// The eleven messages of the GS2C proxy, with values that tell each field apart.
	static readonly (string name, object[] args)[] Messages =
	{
		("RequestLoginAck", new object[] { true,
			new CActorInfo { UID = "u-7", PID = 7, Name = "Ann", FacebookID = "fb7", CountryCode = "KR", Level = 9, Exp = 10, MaxExp = 11, Cash = long.MaxValue, Chip = -12,
				Stamina = 13, StaminaChargeTime = When, IsFacebookAccount = true, GamePlayCount = 14, AllGamePlayCount = 15, GameWinCount = 16, ConnectCount = 17 },
			new List<CAchievementInProgress> { new CAchievementInProgress { ID = 1, Count = 2 }, new CAchievementInProgress { ID = 3, Count = 4 } },
			When.AddDays(-1), false,
			new CActorInfo_Extra { IsNewInstaller = true, IsNewUser = false, ClearBeginnerTutorial = true, IsTutorialWin = false, IsOpenedSlotMachine = true, IsDeliberate = false,
				CanPlayAttendance = true, CanPlayFreeSlotMachine = false, IsViewOfferForTapjoy = true, IsViewOfferForSuperSonic = false,
				FreeSlotMachineTime = When.AddHours(1), CollectTime = When.AddHours(2), JackpotKingRefreshTime = new DateTime(2027, 1, 2, 3, 4, 5, DateTimeKind.Local),
				InviteFriendCount = 21, DailyInviteCnt = 22, MinigamePlayPossibleCount = 23, MinigameRoulettePossibleCount = 24, MinigameJackpotKingPossibleCount = 25,
				MinigameRushPossibleCount = 26, ReceivedRewards = { 3, 1 }, PeriodicRewardCounts = { [2] = 5, [255] = -1 } } }),
		("NotifySendChat", new object[] { 42, "hello, 안녕" }),
		("JoinLaneAck", new object[] { false, 17 }),
		("ReadyToStartReq", new object[] { new CActorInfo_Opponent { UID = "u-8", PID = 8, Name = "Bo", CountryCode = "BR", Level = 31 },
			new CEquipBallInfo { Key = 101, Level = 2 }, new CEquipPinInfo { Key = 201, Level = 3 }, new CEquipLaneInfo { Key = 301, Level = 4 }, 2,
			new List<int> { 5, 6 }, new Dictionary<byte, int> { [1] = 10, [2] = 20 }, new Dictionary<byte, int> { [3] = 30 }, 8, 9, 10, 11 }),
		("NotifyStartGame", new object[] { ulong.MaxValue, (byte)255, long.MinValue, 123456789012L }),
		("NotifyExpiredReadyTime", new object[0]),
		("NotifyExpiredStartAckTime", new object[0]),
		("NotifyPlayerLeave", new object[0]),
		("NotifyExpiredRemainTime", new object[] { 99 }),
		("ReBattleAck", new object[] { 5, true, 3, false }),
		("NotifyExpiredReBattleWaittingTime", new object[0]),
	};

	/// <summary>
	/// Every handler and hook appends here; the test expects it empty between messages and clears
	/// it after each client.
	/// </summary>
	static readonly List<string> s_got = new List<string>();

	static string Json(string name, params object[] args)
	{
		// IncludeFields makes public fields serialise along with properties, so both kinds of
		// member take part in the comparison.
		return name + JsonSerializer.Serialize(args, new JsonSerializerOptions { IncludeFields = true });
	}

	static bool Got(string name, HostID remote, params object[] args)
	{
		// Returning true reports the message as handled.
		s_got.Add(Json(name, args) + " from " + remote);
		return true;
	}

	static void SetHandlers()
	{
		// Each lambda drops the context c and passes the remote and the values in the order they
		// were sent.
		GS2C.Stub.RequestLoginAck = (r, c, a, b, l, t, v, e) => Got("RequestLoginAck", r, a, b, l, t, v, e);
		GS2C.Stub.NotifySendChat = (r, c, a, b) => Got("NotifySendChat", r, a, b);
		GS2C.Stub.JoinLaneAck = (r, c, a, b) => Got("JoinLaneAck", r, a, b);
		GS2C.Stub.ReadyToStartReq = (r, c, o, b, p, l, n, a, d1, d2, m, j, tp, tw) => Got("ReadyToStartReq", r, o, b, p, l, n, a, d1, d2, m, j, tp, tw);
		GS2C.Stub.NotifyStartGame = (r, c, a, b, f, w) => Got("NotifyStartGame", r, a, b, f, w);
		GS2C.Stub.NotifyExpiredReadyTime = (r, c) => Got("NotifyExpiredReadyTime", r);
		GS2C.Stub.NotifyExpiredStartAckTime = (r, c) => Got("NotifyExpiredStartAckTime", r);
		GS2C.Stub.NotifyPlayerLeave = (r, c) => Got("NotifyPlayerLeave", r);
		GS2C.Stub.NotifyExpiredRemainTime = (r, c, a) => Got("NotifyExpiredRemainTime", r, a);
		GS2C.Stub.ReBattleAck = (r, c, a, b, e, i) => Got("ReBattleAck", r, a, b, e, i);
		GS2C.Stub.NotifyExpiredReBattleWaittingTime = (r, c) => Got("NotifyExpiredReBattleWaittingTime", r);
		// The hooks record name, id and sender, so each received message gives three entries:
		// before, handler, after.
		GS2C.Stub.BeforeRmiInvocation = s => s_got.Add("before " + s.rmiName + " " + s.rmiID + " from " + s.hostID);
		GS2C.Stub.AfterRmiInvocation = s => s_got.Add("after " + s.rmiName + " " + s.rmiID + " from " + s.hostID);
	}

	// The message through the proxy's single-remote (HostID) or multicast (HostID[]) overload.
	static bool Send(GS2C.Proxy proxy, string name, object to, object[] args)
	{
		foreach (var method in typeof(GS2C.Proxy).GetMethods())
		{
			// Overloads are told apart by the type of the first parameter: HostID for one remote,
			// HostID[] for several.
			if (method.Name == name && method.GetParameters()[0].ParameterType == to.GetType())
			{
				// Invoke takes the remote, the reliable send context, then the message values,
				// matching the proxy's parameter order.
				var all = new List<object> { to, RmiContext.ReliableSend };
				all.AddRange(args);
				return (bool)method.Invoke(proxy, all.ToArray());
			}
		}
		// Reached only when no proxy method has this name with this first-parameter type.
		throw new MissingMethodException(name);
	}

	static NetClient Client(string address)
	{
		var client = new NetClient();
		// Each client gets its own stub instance, but the handlers they call are the shared static
		// ones.
		client.AttachStub(new GS2C.Stub());
		Assert.True(client.Connect(address));
		return client;
	}

	// Each message, through both overloads, reaches the handler with every value as sent, between its hooks.
	[Fact]
	public void ProxyMessagesReachTheStubsHandlersWithEveryValue()
	{
		var server = new NetServer();
		var proxy = new GS2C.Proxy();
		server.AttachProxy(proxy);
		Assert.True(server.Start("rmi-roundtrip"));
		try
		{
			// Client one is addressed by both sends, two only by the multicast and other by
			// neither.
			NetClient one = Client("rmi-roundtrip"), two = Client("rmi-roundtrip"), other = Client("rmi-roundtrip");
			SetHandlers();
			foreach (var (name, args) in Messages)
			{
				// The expected id is the RmiIDs field of the same name, rendered as text.
				string id = ((RmiID)typeof(GS2C.RmiIDs).GetField(name).GetValue(null)).ToString();
				var expected = new[] { "before " + name + " " + id + " from Server", Json(name, args) + " from Server", "after " + name + " " + id + " from Server" };

				Assert.True(Send(proxy, name, one.LocalHostID, args));
				Assert.True(Send(proxy, name, new[] { one.LocalHostID, two.LocalHostID }, args));
				// Nothing is dispatched until a client calls FrameMove, so s_got is still empty
				// after both sends.
				Assert.Empty(s_got);
				foreach (var (client, times) in new[] { (one, 2), (two, 1), (other, 0) })
				{
					// One receives two copies, two receives one and other none; each copy adds
					// three entries, so the count checks that nothing extra arrived.
					client.FrameMove();
					for (int i = 0; i < times; i++)
						Assert.Equal(expected, s_got.GetRange(i * 3, 3));
					Assert.Equal(times * 3, s_got.Count);
					s_got.Clear();
				}
			}

			// With no handler set the message is dispatched to nothing; the hooks still run around it.
			GS2C.Stub.NotifyPlayerLeave = null;
			// With the handler null, only the before and after hooks record anything.
			proxy.NotifyPlayerLeave(one.LocalHostID, RmiContext.ReliableSend);
			one.FrameMove();
			Assert.Equal(2, s_got.Count);
			Assert.StartsWith("before NotifyPlayerLeave", s_got[0]);
			Assert.StartsWith("after NotifyPlayerLeave", s_got[1]);

			// A remote that is not connected gets nothing and the send says so.
			Assert.False(proxy.NotifyPlayerLeave((HostID)999999, RmiContext.ReliableSend));
			Assert.False(proxy.NotifyPlayerLeave(new[] { (HostID)999999 }, RmiContext.ReliableSend));
		}
		finally
		{
			server.Stop();
			s_got.Clear();
			GS2C.Stub.BeforeRmiInvocation = null;
			GS2C.Stub.AfterRmiInvocation = null;
			GS2C.Stub.NotifySendChat = null;
			GS2C.Stub.JoinLaneAck = null;
			GS2C.Stub.ReadyToStartReq = null;
			GS2C.Stub.NotifyStartGame = null;
			GS2C.Stub.NotifyExpiredReadyTime = null;
			GS2C.Stub.NotifyExpiredStartAckTime = null;
			GS2C.Stub.NotifyPlayerLeave = null;
			GS2C.Stub.NotifyExpiredRemainTime = null;
			GS2C.Stub.ReBattleAck = null;
			GS2C.Stub.NotifyExpiredReBattleWaittingTime = null;
			// A fresh game sets BKNetwork's handlers again.
			GameWorld.Start(toMainMenu: false);
		}
	}
}
