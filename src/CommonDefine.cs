/*
 * Shared enums that other classes switch on, plus a clamp for badge numbers; most enums begin with
 * an invalid or none member at -1, so the real members count from 0.
 */
using UnityEngine;

public class CommonDefine
{
	// A badge shows at most this number.
	private const int MaxBadgeCount = 99;

	/// <summary>
	/// Clamps only from above: MaxBageView(150) gives 99, MaxBageView(7) gives 7, and a negative
	/// count comes back unchanged.
	/// </summary>
	public static int MaxBageView(int count)
	{
		return Mathf.Min(count, MaxBadgeCount);
	}

	public enum Phase
	{
		/// <summary>
		/// -1 marks no phase, so Title is 0 and each later member counts up by one.
		/// </summary>
		None = -1,

		Title,
		Mainmenu,
		Minigame,			// slot machine
		MinigameRullet,
		MinigameHighLow,
		MinigameRolltheBall,	// the Bowling Rush game
		GameResult,
	}

	public enum GameMode
	{
		Invalid = -1,

		Single,
		OneOnOne,
		Tournament,
		TrickShot,
		PlayWithFriends,
		PlayWithFriendMenu,
		MiniGame,
		MinigameJackpotKing,
	}

	public enum UIMode
	{
		Invalid = -1,

		PlayWithFriends,
		Ranking_PlayWithFriends,
	}

	public enum UserGrade
	{
		Invalid = -1,
	}

	// Indexes PanelMiniGamesMenu's badge arrays.
	public enum MiniGameMode
	{
		None = -1,

		SlotMachine,
		Roulette,
		JackpotKing,
		MinigameRolltheBall,
		MinigameRolltheBallLock,
	}

	public enum EquipTitleType
	{
		Ball,
		Pin,
		Lane,
		/// <summary>
		/// Max is the count of equip types (3), not a type of its own.
		/// </summary>
		Max,
	}

	public enum EquipSubType
	{
		Special,
	}

	public enum NoticeMove
	{
		Invalid = -1,

		SlotMachine,
		Roulette,
		HighLow,
		MinigameJackpotKingUI,
		StageSelect_1on1,
		StageSelect_Single,
		StageSelect_TrickShot,
		Tournament,
		WeeklyChallenge,
		PlayWithFriends,
		Shop,
		Shop_Special,
		Shop_Chip,
		Shop_Cash,
		Shop_Ticket,
		Shop_IngameItem,
		Shop_Ball,
		Shop_BallSpecial,
		Shop_PinSpecial,
		Shop_LaneSpecial,
		Shop_OpenMainShopBallSpecial,
		Shop_OpenMainShopPinSpecial,
		Shop_OpenMainShopLaneSpecial,
		ShopBall,
		ShopPin,
		ShopEff,
		ShopTodayBall,
		ShopTodayPin,
		ShopTodayEff,
	}

	public enum HotDealShowLocation
	{
		RouletteEnd,
		BowlingRushEnd,
	}

	public enum DailyLocation
	{
		MainMenu,
	}

	// Sent to the server as int.
	public enum RewardType
	{
		/// <summary>
		/// The values are set by hand starting at 1, so reordering or inserting members does not
		/// change the number the server gets for each one.
		/// </summary>
		Rate = 1,
		TwitterLogin = 2,
		Advertisement = 3,
		Advertisement_CSItem = 4,
		Advertisement_Diamond = 5,
	}

	public enum RewardCostType
	{
		Chip,
		Item,
		Diamond,
	}

	public enum PeriodicRewardType
	{
		VideoAD_Offer1,
		VideoAD_Offer2,
	}

	public enum CollectType
	{
		After_CoolTime,
	}
}
