using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdsController : MonoBehaviour
{

    #region Fields

    public int rewardMin;

    public int rewardMax;

    public Text rewardedAmountLabel;

    public GameController gameController;

    public AudioSource chaChingSound;

    public Currency currency;

    public AdsButton adsButton;

    public bool useAdColony;

    private AdsSpamTimer adsSpamTimer;

    private BannerView bannerView;

    private string gameIDForAndroid = "YOUR_UNITY_ADS_ANDROID_GAME_ID";
    private string gameIDForIOS = "YOUR_UNITY_ADS_IOS_GAME_ID";

    private string appID = "YOUR_ADCOLONY_APP_ID";
    private string zoneID = "YOUR_ADCOLONY_ZONE_ID";


    #endregion

    #region Methods

    // Use this for initialization
    void Start()
    {
        // The banner is loaded hidden here and only appears once ShowBanner is called.
        RequestBanner();
        // AdColony is configured only in the SplashScreen scene; the controller that shows an
        // AdColony ad takes its result (ShowAdColonyAd).
        if (useAdColony && Application.loadedLevelName == "SplashScreen")
        {
            InitializeAdColony();
        }

        InitializeUnityAds();

        // Looked up by object name; if no such object exists the field stays null, and
        // RewardPlayer calls into it.
        if (GameObject.Find("AdsSpamTimer"))
            adsSpamTimer = GameObject.Find("AdsSpamTimer").GetComponent<AdsSpamTimer>();
    }

    #region AdMob

    private void RequestBanner()
    {
        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;

        AdRequest request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);

        // Hidden straight after the load request so loading never shows it by itself.
        bannerView.Hide();
    }

    void HandleAdOpened(object sender, System.EventArgs args)
    {
        // Each banner open adds one to a total stored on the device, and one Facebook event is
        // logged per open.
        int totalAdClicks = PlayerPrefs.GetInt("Admob_Banners_Clicked", 0) + 1;

        PlayerPrefs.SetInt("Admob_Banners_Clicked", totalAdClicks);

        Facebook.Unity.FB.LogAppEvent("Admob_Banners_Clicked", 1);
    }

    void HandleAdClosing(object sender, System.EventArgs e)
    {
    }

    public void ShowBanner()
    {
        bannerView.Show();
    }

    public void HideBanner()
    {
        bannerView.Destroy();
    }

    void OnDestroy()
    {
        bannerView.Destroy();
    }
    #endregion

    #region Video ADS

    public void ShowAd()
    {
        if (!useAdColony)
        {
            ShowUnityAd();
        }
        else
        {
            // Vendors alternate. The default "AdColony" sends the first ad to Unity; a finished
            // Unity ad stores "Unity", so the next one goes to AdColony.
            if (PlayerPrefs.GetString("LastAdVendor", "AdColony") == "AdColony")
            {
                ShowUnityAd();
            }
            else
                ShowAdColonyAd();
        }
    }

    private void RewardPlayer()
    {
        adsSpamTimer.StartAdTimer();

        if (adsButton != null)
        {
            adsButton.EnableAdButton(false);
        }

        if (chaChingSound != null)
            chaChingSound.Play();

        // The int overload excludes its upper bound, so the +1 makes rewardMax reachable: min 10,
        // max 20 gives 10 to 20.
        int coinsReward = UnityEngine.Random.Range(rewardMin, rewardMax + 1);

        if (currency != null)
        {
            // Only the reward label shows the amount; the currency label is left unchanged.
            currency.IncreaseCurrencyWithoutChangingLabel(coinsReward);

            rewardedAmountLabel.text = coinsReward.ToString();
        }

        int totalAdsShown = PlayerPrefs.GetInt("Rewarded_Videos_Watched", 0) + 1;

        PlayerPrefs.SetInt("Rewarded_Videos_Watched", totalAdsShown);

        Facebook.Unity.FB.LogAppEvent("Rewarded_Videos_Watched", 1);
    }

    private void InitializeUnityAds()
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(Application.platform == RuntimePlatform.IPhonePlayer ? gameIDForIOS : gameIDForAndroid);
        }
    }

    public void ShowUnityAd()
    {
        ShowOptions options = new ShowOptions();

        options.resultCallback = AdCallbackHandler;

        Debug.Log("Unity Ad is " + Advertisement.IsReady().ToString() + " ready!");

        if (Advertisement.IsReady())
        {
            Debug.Log("ready");
            // A null placement shows the default placement; the result goes to
            // AdCallbackHandler.
            Advertisement.Show(null, options);

        }
        else
        {
            Debug.Log("Not ready");
            
            // Falls back to AdColony whenever its zone has an ad, even when useAdColony is off.
            if (AdColony.IsV4VCAvailable(zoneID))
            {
                ShowAdColonyAd();
            }
        }

    }


    private void AdCallbackHandler(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view pays out, and it marks Unity as the last vendor.
            case ShowResult.Finished:
                RewardPlayer();
                PlayerPrefs.SetString("LastAdVendor", "Unity");
                gameController.SetCharSectionEnabled();

                break;
            case ShowResult.Skipped:

                Debug.Log("Ad Skipped!");

                break;

            case ShowResult.Failed:

                Debug.Log("Ad Failed!");

                break;
        }

    }
    #endregion

    #region AdColony

    public void InitializeAdColony()
    {
        // Callbacks are set before Configure so results from the first ad reach them.
        AdColony.OnVideoFinished = OnVideoFinished;
        AdColony.OnV4VCResult = OnV4VCResult;

        AdColony.Configure(
                    "version:1.0,store:google",  // App version
                    appID,                                // Your Unique App ID
                    zoneID // Your Zone ID
                                            );
    }

    public void ShowAdColonyAd()
    {
        if (AdColony.IsV4VCAvailable(zoneID))
        {                                      // Check if an ad is not already playing or failed to load.
            Debug.Log("Play AdColony V4VC Ad");
            AdColony.OnV4VCResult = OnV4VCResult;
            AdColony.ShowV4VC(false, zoneID); // Play a video ad.

        }
        else
        {
            Debug.Log("V4VC Ad Not Available");
            // The two fallbacks cannot bounce back and forth, because each one calls the other
            // only when the other vendor reports ready.
            if (Advertisement.IsReady())    // Check if an ad is not already playing or failed to load.
                ShowUnityAd();       // Play a video ad.
        }
    }


    private void OnVideoFinished(bool ad_was_shown) // Ad finished callback.
    {
        if (ad_was_shown) // Check if user fully completed the video ad, and grant reward here.
        {
            RewardPlayer();

            // Marking AdColony as last makes the next ShowAd pick Unity.
            PlayerPrefs.SetString("LastAdVendor", "AdColony");
        }
    }


    private void OnV4VCResult(bool success, string name, int amount) // V4VC callback handler. "success" = was the ad fully viewed?
    {                                                                // "name"/"amount" = Virtual reward amounts, as specified for your zone ID on adcolony.com.
        if (success)                                                 // If success, deliver reward.
        {
            RewardPlayer();

            PlayerPrefs.SetString("LastAdVendor", "AdColony");
        }
        else                                                         // Ad failed to play or reward balance request failed
        {
            Debug.LogWarning("V4VC FAILED!");
        }
    }
    #endregion

    public bool IsAnyVendorReady()
    {
        if (useAdColony)
        {
            return Advertisement.IsReady() || AdColony.IsV4VCAvailable(zoneID);
        }
        else
        {
            return Advertisement.IsReady();
        }
    }
    #endregion
}
