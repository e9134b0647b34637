using UnityEngine;

using System;
using System.Collections.Generic;

public class PushManager : MonoBehaviour
{

    // 푸시 종류
    public const int pushid_daily				= 0;		// 일일 보상 푸시
    public const int pushid_longday				= 1;		// 오랫동안 접속 안하면 푸시
    public const int pushid_collect				= 2;		// 수집 품목 가득 찼을때 푸시
    public const int pushid_singlerank			= 3;		// 한 순위 위 플레이어 근접 알림
    public const int pushid_oneweek				= 4;		// 일주일 미접속 복귀 보상 푸시
    public const int pushid_twoweek				= 5;		// 2주 미접속 복귀 보상 푸시
    public const int pushid_fourweek			= 6;		// 4주 미접속 복귀 보상 푸시
    public const int pushid_limitedshopstart	= 7;		// 한정 상점 시작 알림
    public const int pushid_FullStamina = 8;		// 스태미나 가득 찼을 때 푸시
    public const int pushid_FreeSlotMachine		= 9;		// 무료 슬롯머신 뽑을 수 있을 때 푸시
	public const int pushid_Jackpot = 10;		// 잭팟 시스템이 가동 되었을 때
    public const int pushid_callback			= 1000;		// 서버 표준시 콜백

    // 푸시 날짜
    public const int longday_count      = 3;        // 장기 미접속자 푸시 시작
    public const int oneweekday_count   = 7;        // 1주일 미접속자 푸시 시작
    public const int twoweekday_count   = 14;       // 2주일 미접속자 푸시 시작
    public const int fourweekday_count  = 28;       // 4주일 미접속자 푸시 시작

    // 푸시 메시지 종류
    public const int collectMessageCount        = 2;
    public const int dailyMessageCount          = 4;
    public const int longDayMessageCount        = 2;
    public const int singleRankMessageCount     = 2;
    public const int oneWeekMessageCount        = 2;
    public const int twoWeekMessageCount        = 2;
    public const int fourWeekMessageCount       = 2;
    
    // 푸시 기준
    public int[] gameOutHours = new int[] { 24, 48, 72, 96, 120, 144, 165, 24 * 14, 24 * 21 };
    /// <summary>
    /// Each value is an index into both gameOutHours and gameOutKeys.
    /// </summary>
    public enum eGameOutHours
    {
        eDailyFreeSlot24h = 0,
        eDailyFreeSlot48h,
        eDailyFreeSlot72h,
        eDailyFreeSlot96h,
        eDailyFreeSlot120h,
        eDailyFreeSlot144h,
        eDailyFreeSlot165h,
        eDailyFreeSlot14d,
        eDailyFreeSlot21d
    }
    public string[] gameOutKeys = new string[]
    {
        "DailyFreeSlot24h",
        "DailyFreeSlot48h",
        "DailyFreeSlot72h",
        "DailyFreeSlot96h",
        "DailyFreeSlot120h",
        "DailyFreeSlot144h",
        "DailyFreeSlot165h",
        "DailyFreeSlot14d",
        "DailyFreeSlot21d"
    };

    // 1시간 단위로 푸시하게끔 하는 타임
    public const int singlepushhour = 1;

    bool m_isMakePush = false;

    public class PushInfo
    {
        public float remainTime;
        public string message;
        public int id;

        public PushInfo(float _remainTime, string _message, int _id)
        {
            remainTime = _remainTime;
            message = _message;
            id = _id;
        }
    }

    void Awake()
    {
        // PushManager 인스턴스를 전달.
        BKNetwork.Instance.m_localPushManager = this;
    }

    bool bIsFirst = true;

    /// <summary>
    /// On quit only the return reminders are scheduled, not the collect, stamina or slot
    /// notifications, and none while push is turned off.
    /// </summary>
    void OnApplicationQuit()
    {
        if (OptionManager.Instance.IsPushOn)
            MakeCallBackPush();
    }

    /// <summary>
    /// Pausing schedules notifications, and resuming cancels all of them.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Background();
            return;
        }
        else
        {
            Return();
            return;
        }
    }

    void Background()
    {
        MakePush();
    }

    void Return()
    {
        ClearPush();
    }

    void ClearPush()
    {
        AlarmControl.CancelLocalNotification();
        m_isMakePush = false;
    }

    // 모든 푸시 종류들을 검사하여 푸시를 걸고 가장 가까운 시간 주기로 폰이 푸시 처리를 하게함
    // Action LocalPush Send
    void MakePush()
    {
        // Everything scheduled earlier is cancelled before rescheduling, so backgrounding again
        // gives no duplicates. With push turned off, the method returns after this cancel and
        // nothing stays pending.
        ClearPush();
        if(!OptionManager.Instance.IsPushOn)
            return;

        m_isMakePush = true;
        List<PushInfo> pushQueue = new List<PushInfo>();

        // 수집 품목
        PushInfo collectPushInfo = MakeCollectPush();
        if(collectPushInfo != null) pushQueue.Add(collectPushInfo);

        // 일일 보상 (스태미나)
        PushInfo dailyPushInfo = MakeRemainStamina();
        if(dailyPushInfo != null) pushQueue.Add(dailyPushInfo);

        // 슬롯머신 무료 뽑기
        PushInfo freeSlotMachine = MakeFreeSlotMachine();
        if(freeSlotMachine != null) pushQueue.Add(freeSlotMachine);

        // 시간이 빠른 순으로 배치
        pushQueue.Sort(ComparePushTime);

        foreach(PushInfo push in pushQueue)
            PlayPush(push.remainTime, push.message, push.id);

        // 미접속 유저 복귀 푸시를 만듦.
        MakeCallBackPush();
    }

    void MakeCallBackPush()
    {
        // Korean players never get return reminders, whether this runs on backgrounding or on
        // quit.
        if (Localization.language.CompareTo("Korean") == 0)
            return;

        if (false == m_isMakePush)
            m_isMakePush = true;

        List<PushInfo> pushQueue = new List<PushInfo>();

        // The loop covers every eGameOutHours value, so gameOutHours, eGameOutHours and
        // gameOutKeys must keep the same length and order; an entry added to one needs a matching
        // entry in the others at the same index.
        for (int i = (int)eGameOutHours.eDailyFreeSlot24h; i <= (int)eGameOutHours.eDailyFreeSlot21d; ++i)
        {
            PushInfo dailyPushInfo = MakeGameOutPush(i);
            if (dailyPushInfo != null) 
                pushQueue.Add(dailyPushInfo);
        }

        // 시간이 빠른 순으로 배치
        pushQueue.Sort(ComparePushTime);

        foreach(PushInfo push in pushQueue)
            PlayPush(push.remainTime, push.message, push.id);
    }

    PushInfo MakeGameOutPush(int index)
    { 
        int hour = gameOutHours[index];
        // Hours become seconds, for example 72 hours gives 259200 seconds.
        float remainSecond = (float)TimeSpan.FromHours(hour).TotalSeconds;
        string message = Localization.Get(gameOutKeys[index]);
        // Each return reminder gets its own id, from 1000 for 24h to 1008 for 21d, so the nine
        // notifications stay separate.
        int setId = pushid_callback + index;

        if (remainSecond <= 0)
            return null;
 
       return new PushInfo(remainSecond, message, setId);
    }

    PushInfo MakeCollectPush()
    {
        float remainTime = AccountManager.Instance.RemainCollectTime;
        // 최종 푸시 발송 시간
        int messageNum = UnityEngine.Random.Range(0, 2);        // 0 ~ 1
        string message = Localization.Get("LocalPush_Collect_" + messageNum);

        // A collect time of zero or less gives no notification.
        if(remainTime <= 0)
            return null;

        return new PushInfo(remainTime, message, pushid_collect);
    }

    PushInfo MakeFreeSlotMachine()
    {
        // A free spin that is already due, with zero or negative seconds left, gets no
        // notification.
        float remainSecond = (float)(AccountManager.Instance.RemainFreeSlotMachineTime - BKNetwork.Instance.ServerTime).TotalSeconds;

        if(remainSecond > 0)
        {
            string message = Localization.Get("LocalPush_FreeSlotMachine");
            return new PushInfo(remainSecond, message, pushid_FreeSlotMachine);			
        }
        return null;
    }

	PushInfo MakeJackpot()
	{
		float remainSecond = (float)(JackpotKingUI.Instance.RefreshJackpotKingPlayTime - BKNetwork.Instance.ServerTime).TotalSeconds;
		if(remainSecond > 0)
		{
			string message = Localization.Get("LocalPush_MakeJackpot");
			return new PushInfo(remainSecond, message, pushid_Jackpot);			
		}
		return null;
	}

    PushInfo MakeRemainStamina()
    {
        // 스태미나 푸시
        if(AccountManager.Instance.Stamina >= ShardConfigInfo.Instance.MaxStamina)
            return null;
        
        int netStamina = ShardConfigInfo.Instance.MaxStamina - AccountManager.Instance.Stamina;
        float remainStamina = 0;

        // 스태미나가 채워지는 시간을 구한다.
        if(netStamina > 1)
        {
            int totalStaminaTime = netStamina-1;
            // StaminaRecoveryTime is multiplied by 60, so it is taken in minutes, while
            // RemainStaminaChargeTime is in seconds. For example, 3 missing points, 120 s left on
            // the current point and a 5 minute recovery give 120 + 2 * 5 * 60 = 720 seconds.
            remainStamina = AccountManager.Instance.RemainStaminaChargeTime + totalStaminaTime * ShardConfigInfo.Instance.StaminaRecoveryTime * 60f;
        }
        else
        {
            remainStamina = AccountManager.Instance.RemainStaminaChargeTime;
        }

        string message = Localization.Get("LocalPush_RemainStamina");
        return new PushInfo(remainStamina, message, pushid_FullStamina);
    }

    // 실제 푸시 로직처리를 진행함.
    void PlayPush(float remainTime, string message, int id)
    {
        string ticker = Localization.Get("GameTitle");
        // The delay is cut to whole seconds by the int cast.
        AlarmControl.LocalNotification((int)(remainTime), ticker, message, id);
    }

    int ComparePushTime(PushInfo a, PushInfo b)
    {
        return a.remainTime.CompareTo(b.remainTime);
    }
}
