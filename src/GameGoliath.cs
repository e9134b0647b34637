/*
 * A Unity singleton component, derived from GoliathManager, that tracks play sessions and posts
 * analytics events through the base class's PostEvent. Awake registers the instance, keeps it
 * across scene loads and calls GoliathStart. Start and un-pausing then try to open a session,
 * which works only once the static user_id is set, and pausing or quitting closes an open session.
 * The sessionGuard flag pairs each begin with at most one end. Each Event method builds a
 * parameter dictionary stamped with a millisecond timestamp and posts it only while an instance
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using Mit_Goliath_Native;
using Mit_Goliath_Native.Utils;

public class GameGoliath : Mit_Goliath_Native.GoliathManager
{
    // Singleton Pattern.
    protected static GameGoliath instance = null;
    /// <summary>
    /// Log checks this compile-time constant, so while it is false Log writes nothing.
    /// </summary>
    private const bool LOGS_ARE_ENABLED = false;		
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so callers get null before Awake runs or after the
	/// component is destroyed.
	/// </summary>
	public static GameGoliath Instance
	{
		get
		{
            return instance;
		}
	}
	
	/// <summary>
	/// Must be non-empty before _OnSessionBegin will open a session. Nothing in this class assigns
	/// it.
	/// </summary>
	public static string user_id;
	public static string sessionId;
	public static string facebookIdnr        = "";
	public static string facebookBusinessIdnr;
	
	/// <summary>
	/// True while a session is open. It stops a second begin without an end, and a second end
	/// without a begin.
	/// </summary>
	private bool  sessionGuard;
	private float ticksAtSessionBegin;
	private bool  isSendClientInit;
	
	void Awake()
	{
		// Runs GoliathManager's Awake before this object registers itself as the instance.
		base.Awake();
		
		instance = this;
		// Keeps the object alive across scene loads, so one session can span several scenes.
		DontDestroyOnLoad(gameObject);
	
        sessionGuard = false;
		GoliathStart();
	}
	
	void Start()
	{
        // _OnSessionBegin sets sessionGuard once user_id is known; until then each start or resume
        // tries again with a new session ID.
        if (!sessionGuard) _OnSessionBegin();
	}
	
	void OnApplicationPause( bool paused )
	{
		if( !paused )
		{
            if (!sessionGuard) _OnSessionBegin();
		}
		else
		{
            // Pausing ends the session. Resuming later begins a new one with a fresh session ID.
            if (sessionGuard) _OnSessionEnd();
		}
	}
	
	void OnApplicationQuit()
	{
        if (sessionGuard) _OnSessionEnd();
	}
	
	void OnDestroy()
	{
		instance = null;
	}

    public void _OnSessionBegin()
    {
        // Built from local clock ticks, so ticks of 100 give "session_100". It is assigned before
        // the user check, so the ID changes even when no session is opened.
        sessionId = "session_" + DateTime.Now.Ticks;

        if (String.IsNullOrEmpty(user_id) || String.IsNullOrEmpty(sessionId))
        {
            return;
        }

        SetUserId(user_id);
        SetSessionId(sessionId);
        sessionGuard = true;

        // isSendClientInit is never reset, so the client-init event goes out at most once per
        // component, however many sessions follow.
        if (!isSendClientInit)
        {
            isSendClientInit = true;
            SendClientInit(facebookIdnr,facebookBusinessIdnr);
        }
    }

    /// <summary>
    /// Posts "init" with fixed platform-independent values apart from GetPlatform, and marks a
    /// session open without setting user or session IDs.
    /// </summary>
    private void TrackInit()
    {
        sessionGuard = true;
		
		Dictionary<string, object> parameters = new Dictionary<string, object>()
        {
            { GoliathIds.Param_platform,GetPlatform() },
            { GoliathIds.Param_country,"IT" },
            { GoliathIds.Param_client_version,"1.0.1" },
            { GoliathIds.Param_login_type,"Guest" }
        };
		
		PostEvent("init", parameters);
    }

    public void _OnSessionEnd()
    {
        // Cleared before posting, so a quit that follows a pause does not send a second "session"
        // event. The length sent is the fixed string "1".
        sessionGuard = false;
		
		Dictionary<string, object> parameters = new Dictionary<string, object>()
        {
            { GoliathIds.Param_session_lenght,"1" },
        };
		
		PostEvent("session", parameters);
    }
	
	public void SendClientInit(string facebookID, string facebookIDforBusiness)
	{
		// An ID of length 0 or 1 counts as absent, and both IDs are then sent as empty strings.
		if (facebookID.Length <= 1) 
		{
			facebookID = "";
			facebookIDforBusiness = "";
		}

        PostClientInitEvent(facebookID, facebookIDforBusiness, user_id, sessionId);
	}
	
	static void Log( string logStr )
	{
		if( LOGS_ARE_ENABLED )
            Debug.Log("GameGoliath - " + logStr);
	}

    #region BASE_EVENTS
    public void EventInvite(int count, int reward_amount)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("number_of_friends",count);
        parameters.Add("reward_amount",reward_amount);
        parameters.Add("reward_type","chip");
        // DateTime ticks count 100 ns steps from year 1, so this is milliseconds since then. For
        // example, 10,000 ticks give 1 ms.
        parameters.Add("timestamp",(new TimeSpan(DateTime.UtcNow.Ticks)).TotalMilliseconds);

        if(GameGoliath.Instance != null)
            GameGoliath.Instance.PostEvent("invite", parameters);
    }

    public void EventTutorial(int score, int result, int step)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        string strResult = "result";
        // -1, 0 and 1 map to left, lost and won. Any other value is sent as the literal "result".
        switch (result)
        {
            case -1: strResult = "left"; break;
            case 0: strResult = "lost"; break;
            case 1: strResult = "won"; break;
        }
        parameters.Add("game_mode","1-on1");
        parameters.Add("points",score);
        parameters.Add("result",strResult);
        parameters.Add("timestamp",(new TimeSpan(DateTime.UtcNow.Ticks)).TotalMilliseconds);
        parameters.Add("tutorial_step",step);

        if(GameGoliath.Instance != null)
            GameGoliath.Instance.PostEvent("tutorial", parameters);
    }

    public void EventShare(bool exposureResult, string socialPlatform, string context)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("social_platform",socialPlatform);
        parameters.Add("context",context);
        parameters.Add("timestamp",(new TimeSpan(DateTime.UtcNow.Ticks)).TotalMilliseconds);

        if (instance != null)
        {
            instance.PostEvent("share", parameters);
        }
    }

    public void EventVideoAds(string placement, int reward_amount, string reward_type, string reward_id, string video_step)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("placement", placement);
        parameters.Add("reward_amount", reward_amount);
        parameters.Add("reward_type", reward_type);
        parameters.Add("reward_id", reward_id);
        parameters.Add("video_step", video_step);
        parameters.Add("timestamp", (new TimeSpan(DateTime.UtcNow.Ticks)).TotalMilliseconds);

        if (instance != null)
        {
            instance.PostEvent("video_ads", parameters);
        }
    }

    public void EventRanking(int position, string type)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("position", position);
        parameters.Add("type", type);
        parameters.Add("timestamp", (new TimeSpan(DateTime.UtcNow.Ticks)).TotalMilliseconds);

        if (instance != null)
        {
            instance.PostEvent("ranking", parameters);
        }
    }
	
	public void EventVSFriend(bool bAccepted, string strUID, string strStage)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
		string act_type = "sent";
		// Only an accepted challenge adds tier_played. Both cases send the same stage as
		// tier_challenged.
		if(bAccepted)
		{
			// Player has accepted a challenge from another player.
			act_type = "accepted";
			parameters.Add("tier_played",strStage);
		}
		
        parameters.Add("action_type", act_type);
        parameters.Add("friend_id", strUID);
        parameters.Add("tier_challenged", strStage);
        parameters.Add("timestamp", (new TimeSpan(DateTime.UtcNow.Ticks)).TotalMilliseconds);

        if (instance != null)
        {
            instance.PostEvent("challenge_friend", parameters);
        }
    }	

    public void EventInterstitial(string strStep, string provider)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("interstitial_step",strStep);
        parameters.Add("timestamp",(new TimeSpan(DateTime.UtcNow.Ticks)).TotalMilliseconds);

        if (instance != null)
        {
            instance.PostEvent("interstitial", parameters);
        }
    }

    public void Eventlibra(string strRespons)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // The response is parsed as a JSON object and wrapped in a one-element array. If parsing
        // yields null, libra_content is left out and only the timestamp is posted.
        Dictionary<string, object> args       = (Dictionary<string, object>)MiniJSON.Json.Deserialize(strRespons);
        if (args != null)
        {
            Prime31.JsonArray libraArray = new Prime31.JsonArray();
            if (libraArray != null)
            {
                libraArray.Add(args);
                
                parameters.Add("libra_content", libraArray);
            }
        }
        
        parameters.Add("timestamp",(new TimeSpan(DateTime.UtcNow.Ticks)).TotalMilliseconds);

        if (instance != null)
        {
            instance.PostEvent("libra_content", parameters);
        }
    }
    #endregion

}
