using System;
using UnityEngine;

namespace Ingame
{
    /// <summary>
    /// The daily gift, on the real clock.
    /// </summary>
    public class BonusController : MonoBehaviour
    {
        private const string NextBonusTimeKey = "NextBonusTime";

        [SerializeField] private int _bonusCooldown = 24 * 60 * 60;

        public static BonusController Instance { get; private set; }

        public event Action<bool> OnBonusAvaliable;
        public event Action<int> OnTimerUpdate;

        private bool? _isBonusAvaliable;
        private int _lastSecondsLeft;

        public void UseBonus()
        {
            PlayerPrefs.SetString(NextBonusTimeKey, DateTime.UtcNow.AddSeconds(_bonusCooldown).Ticks.ToString());
            PlayerPrefs.Save();
            SetBonusAvaliable(false);
        }

        /// <summary>
        /// Years, days and the clock, e.g. 90061 gives "0y 1d 01:01:01".
        /// </summary>
        public string TimeFormattedWithYearAndDays(int seconds)
        {
            TimeSpan time = TimeSpan.FromSeconds(seconds);
            return string.Format("{0}y {1}d {2:00}:{3:00}:{4:00}", time.Days / 365, time.Days % 365, time.Hours, time.Minutes, time.Seconds);
        }

        private void Awake()
        {
            Instance = this;
        }

        private void Update()
        {
            long nextBonusTicks = long.Parse(PlayerPrefs.GetString(NextBonusTimeKey, "0"));
            int secondsLeft = (int)Math.Ceiling(TimeSpan.FromTicks(nextBonusTicks - DateTime.UtcNow.Ticks).TotalSeconds);
            SetBonusAvaliable(secondsLeft <= 0);

            if (secondsLeft > 0 && secondsLeft != _lastSecondsLeft)
            {
                _lastSecondsLeft = secondsLeft;
                OnTimerUpdate?.Invoke(secondsLeft);
            }
        }

        private void SetBonusAvaliable(bool state)
        {
            if (_isBonusAvaliable == state)
                return;

            _isBonusAvaliable = state;
            OnBonusAvaliable?.Invoke(state);
        }
    }
}
