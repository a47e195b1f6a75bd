/*
 * Tests of AdsManager, run against the AdinCube banner, interstitial and rewarded state, each on a
 * fresh scene. Restart keeps PlayerPrefs, so the tests can check which disable periods outlast a
 * new start. Show counts are read before a step and compared after it.
 */
using UnityEngine;
using Xunit;
using Position = AdinCube.Banner.Position;

public class AdsTests : SceneTest
{
    static AdsManager Ads => AdsManager.Instance;

    [Fact]
    public void StartShowsTheBannerAndReadiesAds()
    {
        Assert.Equal(Position.Bottom, AdinCube.Banner.shownAt);
        Assert.True(AdinCube.Interstitial.IsReady());
        Assert.True(AdinCube.Rewarded.IsReady());
    }

    [Fact]
    public void DisablePeriodsHoldAtTheNextStart()
    {
        // A Day disable hides the banner at once and keeps it hidden after Restart, because the
        // period is held in prefs that Restart keeps.
        Ads.DisableAds(AdsManager.AdType.Banner, AdsManager.PeriodType.Day);
        Assert.Null(AdinCube.Banner.shownAt);
        Restart();
        Assert.Null(AdinCube.Banner.shownAt);

        // Re-enabling shows the banner at once, and this also holds across Restart.
        Ads.EnabledAds(AdsManager.AdType.Banner);
        Assert.Equal(Position.Bottom, AdinCube.Banner.shownAt);
        Restart();
        Assert.Equal(Position.Bottom, AdinCube.Banner.shownAt);

        int shown = AdinCube.Interstitial.shown;
        // A Session disable blocks the interstitial only in the current run; after Restart it
        // shows again, one above the saved count.
        Ads.DisableAds(AdsManager.AdType.Interstitial, AdsManager.PeriodType.Session);
        Ads.ShowInterstitial();
        Assert.Equal(shown, AdinCube.Interstitial.shown);
        Restart();
        Ads.ShowInterstitial();
        Assert.Equal(shown + 1, AdinCube.Interstitial.shown);

        // ALL for a Week blocks both kinds across Restart.
        Ads.DisableAds(AdsManager.AdType.ALL, AdsManager.PeriodType.Week);
        Restart();
        Ads.ShowInterstitial();
        Assert.Equal(shown + 1, AdinCube.Interstitial.shown);
        // Enabling only the interstitial leaves the banner hidden, while the next start shows
        // interstitials again.
        Ads.EnabledAds(AdsManager.AdType.Interstitial);
        Assert.Null(AdinCube.Banner.shownAt);
        Restart();
        Ads.ShowInterstitial();
        Assert.Equal(shown + 2, AdinCube.Interstitial.shown);
    }

    [Fact]
    public void InterstitialsAreTwoSecondsApart()
    {
        int shown = AdinCube.Interstitial.shown;
        // The first call shows; a second call 1.9 seconds later is ignored, and one after about
        // 2.1 seconds shows.
        Ads.ShowInterstitial();
        Run(1.9f);
        Ads.ShowInterstitial();
        Assert.Equal(shown + 1, AdinCube.Interstitial.shown);

        Run(0.2f);
        Ads.ShowInterstitial();
        Assert.Equal(shown + 2, AdinCube.Interstitial.shown);
    }

    [Fact]
    public void RewardedVideoRunsTheDelegateOnceAndFetchesTheNext()
    {
        int ran = 0;
        // The delegate runs once, during the call, and a new rewarded ad is ready afterwards.
        Ads.ShowRewardedVideo(() => ran++);
        Assert.Equal(1, ran);
        Assert.True(AdinCube.Rewarded.IsReady());

        // A null delegate must not change the count.
        Ads.ShowRewardedVideo(null);
        Assert.Equal(1, ran);
    }

    [Fact]
    public void ExitDialog()
    {
        GameObject exit = GameObject.Find("Exit");
        // The exit dialog is open at the start, with the Back sprite at half alpha.
        Assert.Equal("Are you sure?", exit.GetComponentInChildren<MLabel>().text);
        Assert.Equal(0.5f, GameObject.Find("Back").GetComponent<MSprite>().alpha);

        // RequireReceiver requires an OnClick handler on the button. No closes the dialog without
        // quitting.
        GameObject.Find("No").SendMessage("OnClick", SendMessageOptions.RequireReceiver);
        Assert.False(exit.activeSelf);
        Assert.False(Application.quitRequested);

        // Reopened so that Yes can be tried: it shows one interstitial and then asks the
        // application to quit.
        exit.SetActive(true);
        int shown = AdinCube.Interstitial.shown;
        GameObject.Find("Yes").SendMessage("OnClick", SendMessageOptions.RequireReceiver);
        Assert.Equal(shown + 1, AdinCube.Interstitial.shown);
        Assert.True(Application.quitRequested);
    }
}
