// Stand-in for the Tapsell ad SDK, an ad service that is not rebuilt here: only the members that
// upgradeUI calls. It shows no video; an ad handed out by requestAd and shown once counts as
// watched to the end and rewarded.
using System;
using System.Collections.Generic;

namespace TapsellSDK
{
    public class TapsellResult
    {
        public string adId;
    }

    public class TapsellError
    {
        public string error;
    }

    public class TapsellAdFinishedResult
    {
        public bool completed;
        public bool rewarded;
    }

    public class TapsellShowOptions
    {
        public const int ROTATION_LOCKED_LANDSCAPE = 2;

        public bool backDisabled;
        public bool immersiveMode;
        public bool showDialog;
        public int rotationMode;
    }

    public static class Tapsell
    {
        static bool initialized;
        static int adsHandedOut;
        static readonly HashSet<string> adsToShow = new HashSet<string>();
        static Action<TapsellAdFinishedResult> rewardListener;

        public static void initialize(string appKey) => initialized = true;

        public static void setRewardListener(Action<TapsellAdFinishedResult> listener) => rewardListener = listener;

        public static void requestAd(string zoneId, bool cached, Action<TapsellResult> onAdAvailable,
            Action<string> onNoAdAvailable, Action<TapsellError> onError, Action<string> onNoNetwork,
            Action<TapsellResult> onExpiring)
        {
            if (!initialized)
            {
                onError(new TapsellError { error = "not initialized" });
                return;
            }
            string adId = "ad" + ++adsHandedOut;
            adsToShow.Add(adId);
            onAdAvailable(new TapsellResult { adId = adId });
        }

        public static void showAd(string adId, TapsellShowOptions options)
        {
            if (adsToShow.Remove(adId))
                rewardListener?.Invoke(new TapsellAdFinishedResult { completed = true, rewarded = true });
        }
    }
}
