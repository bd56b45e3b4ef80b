using System;
using UnityEngine;

namespace Assets.Scripts.PlayerModule
{
    public class PlayerStats : MonoBehaviour
    {
        private const string RateWindowShownKey = "RateWindowShown";

        public static PlayerStats Instance { get; private set; }

        public event Action<int, int> OnPlayerMedalsAdd;
        public event Action<int> OnPlayerMedalsSpend;
        public event Action<int> OnPlayerScoresUpdated;

        public int PlayerMedals { get; set; }
        public int PlayerScores { get; private set; }

        public void UpdatePlayerMedals(int medals)
        {
            int lastPlayerMedals = PlayerMedals;
            PlayerMedals += medals;
            OnPlayerMedalsAdd?.Invoke(lastPlayerMedals, PlayerMedals);
        }

        public void UpdatePlayerScores(int scores)
        {
            PlayerScores += scores;
            OnPlayerScoresUpdated?.Invoke(PlayerScores);
        }

        public void ResetPlayerScores()
        {
            PlayerScores = 0;
        }

        /// <summary>
        /// The rate window is offered once.
        /// </summary>
        public bool IsCanShowWindow()
        {
            if (PlayerPrefs.GetInt(RateWindowShownKey) == 1)
                return false;

            PlayerPrefs.SetInt(RateWindowShownKey, 1);
            return true;
        }

        private void Awake()
        {
            Instance = this;
        }
    }
}
