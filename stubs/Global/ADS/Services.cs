// Stand-ins for the sign-in leaderboard service (nobody signs in) and for billing (the store opens and
// answers unpaid; nothing is bought or granted). Each logs what it would do.
using UnityEngine;

namespace Global.ADS
{
    public class Leaderboard : MonoBehaviour
    {
        public static Leaderboard Instance { get; private set; }

        public void Activate() => Debug.Log("[leaderboard stand-in] sign-in asked; no service here");
        public void ShowLeaderboard() => Debug.Log("[leaderboard stand-in] leaderboard shown");
        private void Awake() => Instance = this;
    }

    public class Purchasing : MonoBehaviour
    {
        public static Purchasing Instance { get; private set; }

        public void OpenStore() => Debug.Log("[store stand-in] store opened; unpaid, nothing bought");
        private void Awake() => Instance = this;
    }
}
