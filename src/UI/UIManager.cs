/*
 * Connects the game's singleton services and the menu buttons to the on-screen HUD, shop, ads and
 * pop-up windows. Awake subscribes to loading and bonus events, and Start subscribes to game,
 * player-stat and button events. Each handler then changes the UI directly. The bonus handler
 * stores whether a gift can be claimed, and the gift button reads that flag. When a game ends, the
 * current game count decides which ads or rating prompt to show.
 */
using Assets.Scripts.DataModule;
using Assets.Scripts.PlayerModule;
using Global.Ads;
using Ingame;
using Integration;
using UI.Buttons;
using UnityEngine;
using UnityEngine.UI;
using Leaderboard = Global.ADS.Leaderboard;
using Purchasing = Global.ADS.Purchasing;

namespace UI
{
    public class UIManager : MonoBehaviour
    {
        [SerializeField] private UIButtonManager _buttonManager;
        [SerializeField] private Text _scoresText;
        [SerializeField] private Text _cooldownTimerText;
        [SerializeField] private GameObject _gameOverPanel;
        [SerializeField] private UICanvasGroupComponent _shopCanvasGroup;
        [SerializeField] private OnEndGameView _onEndGameView;
        [SerializeField] private GameObject _exitPanel;
        [SerializeField] private Text _timerText;
        [SerializeField] private Button _shopButton;
        [SerializeField] private UIMedalCounter _medalAnimation;

        [Header("Gift animation zone")]
        [SerializeField] private int _giftCountAnimation = 10;
        [SerializeField] private float _timeGiftAnimation = 3f;

        [Header("Game Score")]
        [SerializeField] private CanvasGroup _gameScore;
        [SerializeField] private Text _scoreText;
        [SerializeField] private SocialSharing _socialSharing;

        [SerializeField] private SettingsView _settingsView;

        [SerializeField] private ExitPanelView _rateWindow;
        
        /// <summary>
        /// Set only by OnBonusAvaliable and false until that event first fires, so gift clicks made
        /// before then are ignored.
        /// </summary>
        private bool _isBonusAvaliable;

        public void ShowCooldownTimer(float cooldownTimer)
        {
            _cooldownTimerText.gameObject.SetActive(true);
            // Uses default float formatting, so 2.5 shows as "2.5" with no rounding.
            _cooldownTimerText.text = cooldownTimer.ToString();
        }

        /// <summary>
        /// start is the medal total before the change and delta is the change. With animation, both
        /// go to the counter; otherwise it jumps to the final total, for example start 10 and delta
        /// 5 show 15.
        /// </summary>
        public void SetCoins(int start, int delta, bool isAnimate = true)
        {
            if (isAnimate)
            {
                _medalAnimation.Animate(start, delta, _timeGiftAnimation);
            }
            else
            {
                _medalAnimation.SetTextMedal(start + delta, _timeGiftAnimation);
            }
        }
        
        public void HideCooldownTimer()
        {
            _cooldownTimerText.gameObject.SetActive(false);
        }

        private void Awake()
        {
            // The medal text is only filled in by Init, so nothing sets it unless OnLoaded fires.
            LoadController.Instance.OnLoaded += Init;
            BonusController.Instance.OnTimerUpdate += OnBonusTimerUpdate;
            BonusController.Instance.OnBonusAvaliable += OnBonusAvaliable;
            
            Leaderboard.Instance.Activate();
        }

        private void Start()
        {
            // Unpausing shares the start handler, so both a new game and a resumed one hide the
            // cooldown timer and show the score.
            GameManager.Instance.OnStartPlay += OnStartPlay;
            GameManager.Instance.OnGameUnpaused += OnStartPlay;
            GameManager.Instance.OnEndPlay += OnEndPlay;
            PlayerStats.Instance.OnPlayerMedalsAdd += PlayerMedalsUpdated;
            PlayerStats.Instance.OnPlayerMedalsSpend += PlayerMedalsSpend;
            PlayerStats.Instance.OnPlayerScoresUpdated += OnScoreUpdate;

            _buttonManager.Gift.OnButtonClicked += GiftButtonClicked;
            _buttonManager.Leaderboard.OnButtonClicked += LeaderboardButtonClicked;
            _buttonManager.Settings.OnButtonClicked += SettingsButtonClicked;
            _buttonManager.Play.OnButtonClicked += PlayButtonClicked;
            _buttonManager.ShopButton.OnButtonClicked += ShopButtonClicked;
            _buttonManager.BackToMainMenu.OnButtonClicked += BackFromShop;
            _buttonManager.PauseButton.OnButtonClicked += PauseButtonClicked;
            _buttonManager.Rate.OnButtonClicked += SocialController.Instance.Rate;
            _buttonManager.Share.OnButtonClicked += _socialSharing.ShareScreenshotWithText;

            _shopButton.onClick.AddListener(Purchasing.Instance.OpenStore);

            // Hide sets alpha to 0 at once and turns off raycasts, so the shop cannot catch clicks
            // before it is opened.
            _shopCanvasGroup.Hide();
            _buttonManager.ShowTweenMainMenu();

        }

        private void OnScoreUpdate(int value)
        {
            _scoreText.text = value.ToString();
        }

        private void OnBonusTimerUpdate(int time)
        {
            _timerText.text = BonusController.Instance.TimeFormattedWithYearAndDays(time);
        }

        private void OnBonusAvaliable(bool state)
        {
            _isBonusAvaliable = state;

            _buttonManager.Gift.SetInteractable(state);
            // The countdown is visible only while the gift is unavailable. It is cleared so old
            // text does not linger until the next timer update.
            _timerText.gameObject.SetActive(!state);
            _timerText.text = "";
        }

        private void SettingsButtonClicked()
        {
            _settingsView.Show();
        }

        private void LeaderboardButtonClicked()
        {
            Leaderboard.Instance.ShowLeaderboard();
        }

        private void Init()
        {
            _scoresText.text = PlayerStats.Instance.PlayerMedals.ToString();
        }

        private void PlayerMedalsUpdated(int lastPlayerMedals, int playerMedals)
        {
            // The delta is derived from the two totals: going from 20 to 25 calls SetCoins(20, 5)
            // and animates a gain of 5.
            SetCoins(lastPlayerMedals, playerMedals - lastPlayerMedals);
        }

        private void PlayerMedalsSpend(int playerMedals)
        {
           // Spending passes the new total with zero delta and no animation, so the counter jumps
           // straight to it.
           SetCoins(playerMedals, 0, false);
        }
        
        private void PauseButtonClicked()
        {
            GameManager.Instance.Pause();
        }

        private void OnEndPlay()
        {
            _gameScore.alpha = 0;
            _scoreText.text = "0";

            _shopCanvasGroup.Hide();
            _buttonManager.PauseButton.Hide();
            _onEndGameView.Show();
            _buttonManager.BackToMainMenu.Show();

            // These three checks are independent and each compares the same count. The banner
            // appears after the first game, an interstitial after every eighth game (8, 16, …),
            // and the rating window after the third game if IsCanShowWindow allows it.
            if (GameManager.Instance.GameCount == 1)
            {
                AdManager.Instance.ShowBanner();
            }

            if (GameManager.Instance.GameCount % 8 == 0)
            {
                AdManager.Instance.ShowInterstitial();
            }
            
            if (GameManager.Instance.GameCount == 3 && PlayerStats.Instance.IsCanShowWindow())
            {
                _rateWindow.gameObject.SetActive(true);
            }
        }

        private void OnStartPlay()
        {
            HideCooldownTimer();

            _gameScore.alpha = 1;
        }

        private void PlayButtonClicked()
        {
            _buttonManager.HideMainMenu();
            GameManager.Instance.TryStart();
        }

        private void BackFromShop()
        {
            _shopCanvasGroup.Hide();
            _onEndGameView.BackToMainMenu();
            _buttonManager.BackToMainMenu.Hide();
            AdManager.Instance.ShowBanner();
        }

        private void GiftButtonClicked()
        {
            // Repeated clicks do nothing unless the bonus event has reported the gift as
            // available.
            if (_isBonusAvaliable)
            {
                _buttonManager.Gift.GiftAnimate.AnimateGifts(_giftCountAnimation, _timeGiftAnimation);
                PlayerStats.Instance.UpdatePlayerMedals(GameManager.Instance.MedalCountGift);
                BonusController.Instance.UseBonus();
            }
        }

        private void ShopButtonClicked()
        {
            // Opening the shop hides the menu and the banner. BackFromShop undoes this and shows
            // the banner again.
            _buttonManager.Hide();
            _buttonManager.BackToMainMenu.Show();
            _shopCanvasGroup.Show();
            AdManager.Instance.HideBanner();
        }


        private void Update()
        {
            // Unity reports the Android back button as Escape. Each press only activates the exit
            // panel and never closes it.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                _exitPanel.SetActive(true);
            }
        }
    }
}
