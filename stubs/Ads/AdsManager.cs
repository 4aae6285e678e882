// Stand-in for the ad service: no ad network here, so no ad is shown; each call records which ad
// was asked for, and the host prints it.
using System.Collections.Generic;

public class AdsManager
{
    static AdsManager instance;

    public static AdsManager Instance
    {
        get
        {
            if (instance == null)
                instance = new AdsManager();
            return instance;
        }
    }

    /// <summary>The ads asked for, oldest first; the host drains it.</summary>
    public readonly List<string> Requested = new List<string>();

    public void ShowHeyzapp() { Requested.Add("Heyzap interstitial"); }
    public void ShowUnityRewardedVideo() { Requested.Add("Unity rewarded video"); }
    public void ShowUnityadd() { Requested.Add("Unity interstitial"); }
}
