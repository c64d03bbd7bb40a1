// Stand-in for the ad network's rewarded-video service: there is no network here, so each video
// asked for is reported watched to the end at once.
using System;

public static class RewardedVideo
{
    public static void Show(string placement, Action<string> onWatched)
    {
        onWatched(placement);
    }
}
