using UnityEngine;
using System;

public class AdsManager : MonoBehaviour {
    public enum AdType
    {
        Banner,
        Interstitial,
        ALL
    }

    public enum PeriodType
    {
        Session,
        Day,
        Week,
        Forever,
        Custom
    }

    public delegate void RewardedVideoDelegate();

    public static AdsManager Instance { get; set; }

    [HideInInspector]
    public string InterstitialAndroidID;
    [HideInInspector]
    public string BannerIosID;
    [HideInInspector]
    public string InterstitialIosID;
    public string AdincubeAppId;
    public string AdincubeAppIdANDROID;
    public bool showAds = true;

    [HideInInspector]
    public bool exitAds;
    [HideInInspector]
    public bool firstScreenAds;
    [HideInInspector]
    public bool showInterstitialOnTimer;
    [HideInInspector]
    bool interstitialShownInPause;
    [HideInInspector]
    public float interstitialTime;
    float timer;

    private float delay = 2.0f;
    private float maxDelay = 2f;

    private string keyDisableTimeBanner = "AdsManager_DisableAd_Time_Banner";
    private string keyDisableTimeInter = "AdsManager_DisableAd_Time_Inter";

    bool adincubeInterShown = false;

    RewardedVideoDelegate rewardedVideoComplete;

    void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;

            if (Application.isEditor)
            {
                showAds = false;
                enabled = false;
            }
        }
        else
        {
            Destroy(this);
        }
    }
    void Start()
    {
        AdincubeAppIdANDROID = "YOUR_ADINCUBE_ANDROID_APP_KEY";


        AdincubeAppId = AdincubeAppIdANDROID;

        showAds = LoadTimeDisableAds(keyDisableTimeInter) <= DateTime.Now;
        enabled = true;
        AdinCube.SetAndroidAppKey(AdincubeAppId);
        AdinCube.Interstitial.Init();
        if (LoadTimeDisableAds(keyDisableTimeBanner) <= DateTime.Now)
            AdinCube.Banner.Show(AdinCube.Banner.Size.Regular, AdinCube.Banner.Position.Bottom);
        AdinCube.Rewarded.Fetch();
    }
    public void EnabledAds(AdType adTypes = AdType.Banner)
    {
        switch (adTypes)
        {
            case AdType.Banner:
                SetEnableBanner();
                break;
            case AdType.Interstitial:
                SetEnableInterstitial();
                break;
            case AdType.ALL:
                SetEnableBanner();
                SetEnableInterstitial();
                break;
        }
    }
    public void DisableAds(AdType adTypes = AdType.Banner, PeriodType periodType = PeriodType.Session, TimeSpan customPeriod = new TimeSpan())
    {
        TimeSpan currentPeriod = new TimeSpan();
        switch (periodType)
        {
            case PeriodType.Custom:
                currentPeriod = new TimeSpan(0, 0, (int)customPeriod.TotalSeconds);
                break;
            case PeriodType.Session:
                currentPeriod = new TimeSpan(0);
                break;
            case PeriodType.Day:
                currentPeriod = new TimeSpan(1, 0, 0, 0);
                break;
            case PeriodType.Week:
                currentPeriod = new TimeSpan(7, 0, 0, 0);
                break;
            case PeriodType.Forever:
                currentPeriod = new TimeSpan(720 + 10, 0, 0, 0, 0);
                break;
        }

        switch (adTypes)
        {
            case AdType.Banner:
                SetDisableBanner(currentPeriod);
                break;
            case AdType.Interstitial:
                SetDisableInterstitial(currentPeriod);
                break;
            case AdType.ALL:
                SetDisableBanner(currentPeriod);
                SetDisableInterstitial(currentPeriod);
                break;
        }
    }

    private void SetEnableBanner()
    {
        AdinCube.Banner.Show(AdinCube.Banner.Size.Regular, AdinCube.Banner.Position.Bottom);
        SaveTimeDisableAds(keyDisableTimeBanner, DateTime.Now);
    }
    private void SetEnableInterstitial()
    {
        showAds = true;
        SaveTimeDisableAds(keyDisableTimeInter, DateTime.Now);
    }
    private void SetDisableBanner(TimeSpan customPeriod = new TimeSpan())
    {
        AdinCube.Banner.Hide();
        SaveTimeDisableAds(keyDisableTimeBanner, DateTime.Now.Add(customPeriod));
    }
    private void SetDisableInterstitial(TimeSpan customPeriod = new TimeSpan())
    {
        showAds = false;
        SaveTimeDisableAds(keyDisableTimeInter, DateTime.Now.Add(customPeriod));
    }
    private void SaveTimeDisableAds(string key, DateTime endTime)
    {
        PlayerPrefs.SetString(key, endTime.ToString());
        PlayerPrefs.Save();
    }
    private DateTime LoadTimeDisableAds(string key)
    {
        return DateTime.Parse(PlayerPrefs.GetString(key, DateTime.Now.ToString()));
    }

    public void ShowInterstitial()
    {
        if (!showAds) return;

        if (delay < maxDelay)
        {

            return;
        }
        
        delay = 0;

#if !UNITY_EDITOR
        if (!adincubeInterShown)
        {
            adincubeInterShown = true;
            
            if (AdinCube.Interstitial.IsReady())
            {

                AdinCube.Interstitial.Show();
            }
        }
        adincubeInterShown = false;
#endif
    }
    public void ShowRewardedVideo(RewardedVideoDelegate complete)
    {
        rewardedVideoComplete = complete;

        if(AdinCube.Rewarded.IsReady())
        {
            AdinCube.Rewarded.Show();
        }
    }
    void Update()
    {
        if (!showAds) return;

        delay += Time.deltaTime;
    }


    void RequestAdMobBanner()
    {
    }

    void OnEnable()
    {
        AdinCubeInterstitialEventManager.OnAdHidden += OnAdHidden;
        AdinCubeRewardedEventManager.OnAdCompleted += OnAdCompleted;      
    }
    void OnDisable()
    {
        AdinCubeInterstitialEventManager.OnAdHidden -= OnAdHidden;
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;
    }

    void OnAdHidden()
    {
        if (exitAds)
            Application.Quit();
    }

    void OnAdCompleted()
    {
        AdinCube.Rewarded.Fetch();

        if (rewardedVideoComplete != null)
        {
            RewardedVideoDelegate deleg = rewardedVideoComplete;
            rewardedVideoComplete = null;
            deleg.Invoke();
        }
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {

        if (exitAds)
            Application.Quit();
    }
  


    void DidHideAd()
    {
        if (exitAds)
            Application.Quit();
    }

    void DidFetch()
    {

    }

    void DidFail(string adBuddizRewardedVideo)
    {
        rewardedVideoComplete = null;
    }

    void DidNotComplete()
    {
        rewardedVideoComplete = null;
    }

    void DidComplete()
    {
        if (rewardedVideoComplete != null)
        {
            RewardedVideoDelegate deleg = rewardedVideoComplete;
            rewardedVideoComplete = null;
            deleg.Invoke();
        }
    }
}
