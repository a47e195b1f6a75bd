// Stand-in for the AdinCube ad SDK: a plain ad service, not the real one. It keeps what is loaded and shown,
// says on the console what it shows, and raises the events as a person closing the ad or finishing the video would.
using System;
using UnityEngine;

public static class AdinCube
{
    public static void SetAndroidAppKey(string appKey) { }

    public static class Interstitial
    {
        public static bool ready;
        public static int shown;

        public static void Init() => ready = true;
        public static bool IsReady() => ready;

        /// <summary>Shows the ad, which the person closes at once; the next one is cached as the SDK does.</summary>
        public static void Show()
        {
            shown++;
            Debug.Log("[AdinCube] interstitial shown");
            if (AdinCubeInterstitialEventManager.OnAdHidden != null) AdinCubeInterstitialEventManager.OnAdHidden();
        }
    }

    public static class Banner
    {
        public enum Size { Regular }
        public enum Position { Top, Bottom }

        /// <summary>Where the banner shows, or null while hidden.</summary>
        public static Position? shownAt;

        public static void Show(Size size, Position position)
        {
            shownAt = position;
            Debug.Log("[AdinCube] banner shown at " + position);
        }

        public static void Hide()
        {
            shownAt = null;
            Debug.Log("[AdinCube] banner hidden");
        }
    }

    public static class Rewarded
    {
        public static bool ready;

        public static void Fetch() => ready = true;
        public static bool IsReady() => ready;

        /// <summary>Plays the fetched video, which the person watches to the end.</summary>
        public static void Show()
        {
            ready = false;
            Debug.Log("[AdinCube] rewarded video shown");
            if (AdinCubeRewardedEventManager.OnAdCompleted != null) AdinCubeRewardedEventManager.OnAdCompleted();
        }
    }
}

public static class AdinCubeInterstitialEventManager { public static Action OnAdHidden; }
public static class AdinCubeRewardedEventManager { public static Action OnAdCompleted; }
