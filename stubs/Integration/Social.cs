// Stand-ins for the app store's rating page and the phone's share sheet: each logs what it would do.
using UnityEngine;

namespace Integration
{
    public class SocialController : MonoBehaviour
    {
        public static SocialController Instance { get; private set; }

        public void Rate() => Debug.Log("[rating stand-in] store rating page opened");
        private void Awake() => Instance = this;
    }

    public class SocialSharing : MonoBehaviour
    {
        public void ShareScreenshotWithText() => Debug.Log("[share stand-in] screenshot shared with text");
    }
}
