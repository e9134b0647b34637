/*
 * Connects the game to Tapjoy for an offerwall and to MoPub for banner and interstitial ads, as
 * one scene object that survives scene loads, and holds ad-frequency settings that other code
 * pushes in. TapjoyOfferWall raises a touch-blocking overlay and, if Tapjoy is not yet connected,
 * starts a connection. The placement request waits until HandleConnectSuccess fires. When the
 * request succeeds, content is shown only for the cash placement. The Tapjoy callbacks subscribed
 * in Start close the overlay on every failure or no-content outcome and when content appears.
 */
using UnityEngine;

using TapjoyUnity;

public class AdManager : MonoBehaviour {
    /// <summary>
    /// Used when the offerwall placement is created, and compared against the placement's name in
    /// HandlePlacementRequestSuccess to decide whether content is shown.
    /// </summary>
    private const string cstCashPlacementName = "Bowling King Android Cash Offerwall Live";

    private const string cstMoPubAdUnitId = "YOUR_MOPUB_AD_UNIT_ID";


    /// <summary>
    /// Created on the first offerwall request and then reused, so later requests only call
    /// RequestContent on the same placement.
    /// </summary>
    private TapjoyUnity.TJPlacement m_pTJCashPlacement;


    private bool m_bIsTJCashOfferWall = false;
    /// <summary>
    /// True only between a Connect started by TapjoyOfferWall and its success or failure callback,
    /// so a connection made elsewhere does not open the offerwall.
    /// </summary>
    private bool m_bIsTJReqConnect = false;



    // AD VIEW OPtion vaule // [AD] Advertisement

    private int m_AdViewOverFirstLoginCnt = 0;
    /// <summary>
    /// These four values are only stored by SetOption and exposed read-only; any counting against
    /// them happens in callers.
    /// </summary>
    private int m_MaxAdViewCntForOnceLogin = 0;
    private int m_AdViewOverPlayCntForOnceLogin = 0;
    private int m_AdViewOverPlayCntAfterLastAdView = 0;

    /// <summary>
    /// Same shape as the four fields above, but filled by SetOptionWC.
    /// </summary>
    private int m_AdViewOverFirstLoginCnt_WC = 0;
    private int m_MaxAdViewCntForOnceLogin_WC = 0;
    private int m_AdViewOverPlayCntForOnceLogin_WC = 0;
    private int m_AdViewOverPlayCntAfterLastAdView_WC = 0;

    private bool m_AdViewOverFirtstLoginChartboost = true;

    /// <summary>
    /// Written by UpdateNewsfeedCountBage and read through the NewsfeedCountBage property.
    /// </summary>
    private uint m_NewsfeedCountBage;


    private static bool is_activated;
    private static AdManager s_instance = null;

    public static AdManager Instance {
        get {
            // Falls back to a scene search when Awake has not set the instance yet; returns null
            // if no AdManager exists.
            if (s_instance == null) {
                s_instance = (AdManager)FindObjectOfType(typeof(AdManager));
            }
            return s_instance;
        }
    }

    public FyberManager Fyber {
        get {
            return FyberManager.Instance;
        }
    }

    public int AdViewOverFirstLoginCnt {
        get {
            return m_AdViewOverFirstLoginCnt;
        }
    }

    public int MaxAdViewCntForOnceLogin {
        get {
            return m_MaxAdViewCntForOnceLogin;
        }
    }

    public int AdViewOverPlayCntForOnceLogin {
        get {
            return m_AdViewOverPlayCntForOnceLogin;
        }
    }

    public int AdViewOverPlayCntAfterLastAdView {
        get {
            return m_AdViewOverPlayCntAfterLastAdView;
        }
    }


    public int AdViewOverFirstLoginCnt_WC {
        get {
            return m_AdViewOverFirstLoginCnt_WC;
        }
    }

    public int MaxAdViewCntForOnceLogin_WC {
        get {
            return m_MaxAdViewCntForOnceLogin_WC;
        }
    }

    public int AdViewOverPlayCntForOnceLogin_WC {
        get {
            return m_AdViewOverPlayCntForOnceLogin_WC;
        }
    }

    public int AdViewOverPlayCntAfterLastAdView_WC {
        get {
            return m_AdViewOverPlayCntAfterLastAdView_WC;
        }
    }

    public bool AdViewOverFirtstLoginChartboost {
        get {
            return m_AdViewOverFirtstLoginChartboost;
        }

        set { m_AdViewOverFirtstLoginChartboost = value; }
    }

    public uint NewsfeedCountBage {
        get {
            return m_NewsfeedCountBage;
        }
    }

    /// <summary>
    /// Static, so it can be toggled without an instance; setting false also hides the MoPub banner,
    /// while setting true shows nothing by itself.
    /// </summary>
    public static bool IsActivated {
        get {
            return is_activated;
        }
        set {
            is_activated = value;
            if (!value) {
                MoPub.showBanner(cstMoPubAdUnitId, false);
            }
        }
    }

    void Awake() {
        // Awake assigns the singleton directly, so the last AdManager to wake replaces any earlier
        // one; DontDestroyOnLoad keeps it across scene changes.
        s_instance = this;
        gameObject.name = GetType().ToString();
        DontDestroyOnLoad(this);


        // Loads MoPub plugins for the single ad unit that the banner and interstitial calls below
        // all use.
        MoPub.loadPluginsForAdUnits(new string[] { cstMoPubAdUnitId });
    }

    // Use this for initialization
    void Start() {
        // The Tapjoy events are static, so these subscriptions must be in place before
        // TapjoyOfferWall runs, or its callbacks go unhandled.
        m_bIsTJReqConnect = false;

        Tapjoy.OnConnectSuccess += HandleConnectSuccess;
        Tapjoy.OnConnectFailure += HandleConnectFailure;

        TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
        TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
        TJPlacement.OnContentReady += HandlePlacementContentReady;
        TJPlacement.OnContentShow += HandlePlacementContentShow;
        TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;

    }

    public void mopubRequestInterstitialAd() {
        MoPub.requestInterstitialAd(cstMoPubAdUnitId, "Interstitials");
    }

    public void showInterstitialAd() {
        MoPub.showInterstitialAd(cstMoPubAdUnitId);
    }



    // AD 설정 정보 !!

    public void SetOption(int AdViewOverFirstLoginCnt, int MaxAdViewCntForOnceLogin, int AdViewOverPlayCntForOnceLogin, int AdViewOverPlayCntAfterLastAdView) {
        m_AdViewOverFirstLoginCnt = AdViewOverFirstLoginCnt;
        m_MaxAdViewCntForOnceLogin = MaxAdViewCntForOnceLogin;
        m_AdViewOverPlayCntForOnceLogin = AdViewOverPlayCntForOnceLogin;
        m_AdViewOverPlayCntAfterLastAdView = AdViewOverPlayCntAfterLastAdView;
    }

    public void SetOptionWC(int AdViewOverFirstLoginCnt_WC, int MaxAdViewCntForOnceLogin_WC, int AdViewOverPlayCntForOnceLogin_WC, int AdViewOverPlayCntAfterLastAdView_WC) {
        m_AdViewOverFirstLoginCnt_WC = AdViewOverFirstLoginCnt_WC;
        m_MaxAdViewCntForOnceLogin_WC = MaxAdViewCntForOnceLogin_WC;
        m_AdViewOverPlayCntForOnceLogin_WC = AdViewOverPlayCntForOnceLogin_WC;
        m_AdViewOverPlayCntAfterLastAdView_WC = AdViewOverPlayCntAfterLastAdView_WC;
    }

    public void UpdateNewsfeedCountBage(uint count) {
        m_NewsfeedCountBage = count;
    }


    /// <summary>
    /// SetTapjoyOfferUserID
    /// </summary>
    /// <param name="UID"></param>
    public void SetTapjoyOfferUserID(string UID) {
        // When not connected the ID is dropped; the offerwall flow sets the ID again from
        // AccountManager before requesting content.
        if (Tapjoy.IsConnected) {
            Tapjoy.SetUserID(UID);
        }
    }

    /// <summary>
    /// TapjoyOfferWall
    /// </summary>
    /// <param name="bIsTJCash"></param>
    public void TapjoyOfferWall(bool bIsTJCash) {
        // Blocks input behind a dark overlay while Tapjoy works; the callbacks below close it.
        UIPopupPanelManager.Instance.SetInputDefenceBlackBack(true, 10.0f);
        m_bIsTJCashOfferWall = bIsTJCash;

        // If not connected, the request is remembered and placement creation is deferred to
        // HandleConnectSuccess.
        if (!Tapjoy.IsConnected) {
            m_bIsTJReqConnect = true;
            Tapjoy.Connect();
        } else {
            Tapjoy.SetUserID(AccountManager.Instance.UID);

            CreateTapjoyPlacement(ref m_pTJCashPlacement, cstCashPlacementName);
        }
    }

    /// <summary>
    /// Takes the field by ref so the first call stores the new placement; if CreatePlacement
    /// returns null, no content is requested.
    /// </summary>
    void CreateTapjoyPlacement(ref TJPlacement pPlacement, string strPlacementName) {
        if (pPlacement == null) {
            pPlacement = TJPlacement.CreatePlacement(strPlacementName);
        }

        if (pPlacement != null) {
            pPlacement.RequestContent();
        }
    }

    public void HandleConnectSuccess() {
        UIPopupPanelManager.Instance.CloseTouchDefence();

        // Continues the offerwall only when this class asked for the connection; the flag is
        // cleared either way, so a later success does not reopen it.
        if (m_bIsTJReqConnect) {
            Tapjoy.SetUserID(AccountManager.Instance.UID);

            CreateTapjoyPlacement(ref m_pTJCashPlacement, cstCashPlacementName);
        }

        m_bIsTJReqConnect = false;
    }

    public void HandleConnectFailure() {
        UIPopupPanelManager.Instance.CloseTouchDefence();
        // Clearing the flag stops a later successful connect from opening the offerwall unasked.
        m_bIsTJReqConnect = false;
    }


    public void HandlePlacementRequestSuccess(TJPlacement placement)
    {
        // Content is shown only when available and it belongs to the cash placement; the overlay
        // then stays until HandlePlacementContentShow. Every other outcome closes it here.
        if (placement.IsContentAvailable())
        {
            if (placement.GetName() == cstCashPlacementName)
            {
                placement.ShowContent();
            }
            else
            {
                UIPopupPanelManager.Instance.CloseTouchDefence();
            }

        }
        else
        {
            UIPopupPanelManager.Instance.CloseTouchDefence();
        }
    }

    public void HandlePlacementRequestFailure(TJPlacement placement, string error)
    {
        UIPopupPanelManager.Instance.CloseTouchDefence();
    }

    public void HandlePlacementContentReady(TJPlacement placement)
    {

    }

    /// <summary>
    /// Once the offerwall is visible the input-blocking overlay is no longer needed.
    /// </summary>
    public void HandlePlacementContentShow(TJPlacement placement)
    {
        UIPopupPanelManager.Instance.CloseTouchDefence();
    }

    public void HandlePlacementContentDismiss(TJPlacement placement)
    {
        // Dismissing the offerwall closes the overlay as well.
        UIPopupPanelManager.Instance.CloseTouchDefence();
    }
}
