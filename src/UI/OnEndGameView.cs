using Assets.Scripts.PlayerModule;
using UI.Buttons;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// End-of-round view with the round's score; Back returns to the main menu.
    /// </summary>
    public class OnEndGameView : UIGameOverPanel
    {
        [SerializeField] private Text _roundScoreText;
        [SerializeField] private UIButtonManager _buttonManager;

        public override void Show()
        {
            base.Show();
            _roundScoreText.text = PlayerStats.Instance.PlayerScores.ToString();
        }

        public void BackToMainMenu()
        {
            Hide();
            _buttonManager.ShowTweenMainMenu();
        }
    }
}
