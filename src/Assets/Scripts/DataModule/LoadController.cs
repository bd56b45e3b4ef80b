using System;
using Assets.Scripts.PlayerModule;
using UnityEngine;

namespace Assets.Scripts.DataModule
{
    /// <summary>
    /// Loads the saved medals and saves them whenever they change.
    /// </summary>
    public class LoadController : MonoBehaviour
    {
        private const string MedalsKey = "PlayerMedals";

        public static LoadController Instance { get; private set; }

        public event Action OnLoaded;

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            string savedMedals = PlayerPrefs.GetString(MedalsKey);
            PlayerStats.Instance.PlayerMedals = savedMedals == "" ? 0 : int.Parse(Saver.CodeTextAlgoritm(savedMedals));
            PlayerStats.Instance.OnPlayerMedalsAdd += (lastPlayerMedals, playerMedals) => SaveMedals(playerMedals);
            PlayerStats.Instance.OnPlayerMedalsSpend += SaveMedals;

            OnLoaded?.Invoke();
        }

        private void SaveMedals(int playerMedals)
        {
            PlayerPrefs.SetString(MedalsKey, Saver.CodeTextAlgoritm(playerMedals.ToString()));
            PlayerPrefs.Save();
        }
    }
}
