using UnityEngine;

namespace UI.Buttons
{
    /// <summary>
    /// The buttons; back and pause stand outside the main menu.
    /// </summary>
    public class UIButtonManager : MonoBehaviour
    {
        [SerializeField] private UIGiftButton _gift;
        [SerializeField] private UIButton _leaderboard;
        [SerializeField] private UIButton _settings;
        [SerializeField] private UIButton _play;
        [SerializeField] private UIButton _shopButton;
        [SerializeField] private UIButton _backToMainMenu;
        [SerializeField] private UIButton _pauseButton;
        [SerializeField] private UIButton _rate;
        [SerializeField] private UIButton _share;

        public UIGiftButton Gift => _gift;
        public UIButton Leaderboard => _leaderboard;
        public UIButton Settings => _settings;
        public UIButton Play => _play;
        public UIButton ShopButton => _shopButton;
        public UIButton BackToMainMenu => _backToMainMenu;
        public UIButton PauseButton => _pauseButton;
        public UIButton Rate => _rate;
        public UIButton Share => _share;

        private UIButton[] MainMenu => new UIButton[] { _gift, _leaderboard, _settings, _play, _shopButton, _rate, _share };

        public void ShowTweenMainMenu()
        {
            foreach (UIButton button in MainMenu)
                button.Show();
        }

        public void HideMainMenu()
        {
            Hide();
            _pauseButton.Show();
        }

        public void Hide()
        {
            foreach (UIButton button in MainMenu)
                button.Hide();
        }
    }
}
