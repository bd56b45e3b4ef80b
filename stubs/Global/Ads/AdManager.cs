// Stand-in for the ad network: loads no ad; logs what it would show, keeps whether the banner is up
// and how many interstitials were shown.
using UnityEngine;

namespace Global.Ads
{
    public class AdManager : MonoBehaviour
    {
        public static AdManager Instance { get; private set; }
        public bool IsBannerShown { get; private set; }
        public int InterstitialsShown { get; private set; }

        public void ShowBanner() { IsBannerShown = true; Debug.Log("[ads stand-in] banner shown"); }
        public void HideBanner() { IsBannerShown = false; Debug.Log("[ads stand-in] banner hidden"); }
        public void ShowInterstitial() => Debug.Log("[ads stand-in] interstitial number " + ++InterstitialsShown);
        private void Awake() => Instance = this;
    }
}
