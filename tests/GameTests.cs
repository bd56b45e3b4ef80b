/*
 * Drives the game scene headlessly through the `Scene` helper and checks the round, the menus,
 * saved medals, the gift timer, ads and the rate window against fixed frame counts. xUnit builds a
 * new `GameTests` for each test, so the constructor clears `PlayerPrefs` and the input axis before
 * each test. Test parallelization is turned off for the assembly because `PlayerPrefs`, `Input`
 * and the singletons are shared static state. Most tests click named objects and then step a set
 * number of frames before checking text or positions.
 */
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.DataModule;
using Assets.Scripts.PlayerModule;
using Example;
using Global.Ads;
using Ingame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test loads the scene on empty saved data.</summary>
    public class GameTests
    {
        private Scene _scene;

        public GameTests()
        {
            // Saved data and input are reset before the `Scene` is built, so the new scene cannot
            // load medals or movement left over from an earlier test.
            PlayerPrefs.DeleteAll();
            Input.HorizontalAxis = 0;
            _scene = new Scene();
        }

        /// <summary>
        /// Each read searches the scene again, so `Boxes[0]` read at two different times may return
        /// a different box.
        /// </summary>
        private static Box[] Boxes => Object.FindObjectsOfType<Box>();
        private static Medal[] Medals => Object.FindObjectsOfType<Medal>();

        private void PlayRound()
        {
            if (_scene.Shows("Back"))
                _scene.Click("Back");
            _scene.Click("Play");
            // The 5000-frame cap keeps a round that never ends from hanging the test; the
            // assertions that follow then fail instead.
            for (int i = 0; i < 5000 && !_scene.Shows("EndView"); i++)
                _scene.Frame();
        }

        // The round

        [Fact]
        public void PassedBoxesScoreAndAMedalAfterSixBoxesShrinksTillCollected()
        {
            // With the player inactive nothing can hit it, so the round keeps running while boxes
            // pass.
            _scene["Player"].SetActive(false);
            _scene.Click("Play");
            Assert.Single(Boxes);
            _scene.Frames(160);
            Assert.Equal("1", _scene.Text("Score"));
            // Only boxes whose `Extencion` is set are checked, and each must be right of x = 0.
            Assert.All(Boxes.Where(b => b.Extencion != null), b => Assert.True(b.transform.position.x > 0));

            int frames = 0;
            while (Medals.Length == 0 && frames++ < 200)
                _scene.Frame();
            // The first medal must appear between 80 and 110 frames after the first score.
            Assert.InRange(frames, 80, 110);
            Transform medal = Medals[0].transform;
            _scene.Frame();
            // One frame after it spawns, the medal's scale has already dropped below 1.
            Assert.True(medal.localScale.x < 1);
            // The player is moved onto the medal before it is turned back on, so the collision on
            // reactivation collects the medal.
            _scene["Player"].transform.position = medal.position;
            _scene["Player"].SetActive(true);
            _scene.Frames(2);
            Assert.Equal("1", _scene.Text("Medals"));
        }

        [Fact]
        public void PlayerStopsAtTheBoundAndABoxEndsTheRound()
        {
            Input.HorizontalAxis = -1;
            PlayRound();
            // With the axis held at -1, the player's x stops at -2.6125, checked to 3 decimal
            // places.
            Assert.Equal(-2.6125f, _scene["Player"].transform.position.x, 3);
            Assert.True(_scene.Shows("EndView"));
            // The box heights are recorded and compared after 10 more frames to show that the
            // board stays frozen after the round ends.
            float[] heights = Boxes.Select(b => b.transform.position.y).ToArray();
            _scene.Frames(10);
            Assert.Equal(heights, Boxes.Select(b => b.transform.position.y));
        }

        [Fact]
        public void PauseFreezesTheBoardAndTheCountdownResumesIt()
        {
            _scene["Player"].SetActive(false);
            _scene.Click("Play");
            _scene.Click("Pause");
            float height = Boxes[0].transform.position.y;
            _scene.Frames(50);
            _scene.Click("Pause");
            // The countdown shows 3 right after resume and 1 after 140 frames, and the boxes hold
            // still the whole time. Twenty frames later it is gone and the first box has moved
            // lower.
            Assert.Equal("3", _scene.Text("Cooldown"));
            _scene.Frames(140);
            Assert.Equal("1", _scene.Text("Cooldown"));
            Assert.Equal(height, Boxes[0].transform.position.y);
            _scene.Frames(20);
            Assert.False(_scene.Shows("Cooldown"));
            Assert.True(Boxes[0].transform.position.y < height);
        }

        // The screen

        [Fact]
        public void ShopOpensOverTheHiddenMenuAndBackRestoresItWithTheBanner()
        {
            PlayRound();
            Assert.True(AdManager.Instance.IsBannerShown);
            _scene.Click("Back");
            _scene.Click("Shop");
            Assert.True(_scene.Shows("ShopPanel") && _scene.Shows("Back"));
            Assert.False(_scene.Shows("Play") || AdManager.Instance.IsBannerShown);
            _scene.Click("Back");
            Assert.True(_scene.Shows("Play") && AdManager.Instance.IsBannerShown);
            Assert.False(_scene.Shows("ShopPanel") || _scene.Shows("Back"));
        }

        [Fact]
        public void EndViewShowsTheRoundScoreAndBackReturnsToTheMenu()
        {
            PlayRound();
            Assert.Equal(PlayerStats.Instance.PlayerScores.ToString(), _scene.Text("RoundScore"));
            Assert.False(_scene.Shows("Pause"));
            _scene.Click("Back");
            Assert.False(_scene.Shows("EndView"));
            // Closing the end view also scales it to zero on x.
            Assert.Equal(0, _scene["EndView"].transform.localScale.x);
            Assert.True(_scene.Shows("Play"));
        }

        [Fact]
        public void SettingsAndExitPanelsCloseWithTheirButtons()
        {
            _scene.Click("Settings");
            Assert.True(_scene.Shows("SettingsPanel"));
            _scene.Click("CloseSettings");
            Assert.False(_scene.Shows("SettingsPanel"));
            _scene.Key(KeyCode.Escape);
            Assert.True(_scene.Shows("ExitPanel"));
            _scene.Click("CloseExit");
            Assert.False(_scene.Shows("ExitPanel"));
        }

        // Saved medals and the daily gift

        [Fact]
        public void GiftGrantsMedalsOnceAndStartsItsCountdown()
        {
            Button gift = _scene["Gift"].GetComponent<Button>();
            // The second invoke must not grant more medals, so the total stays at 50.
            gift.onClick.Invoke();
            gift.onClick.Invoke();
            _scene.Frame();
            Assert.Equal("50", _scene.Text("Medals"));
            Assert.False(gift.interactable);
            // Right after a claim, the countdown is shorter than a year, so the text starts with
            // the years field.
            Assert.StartsWith("0y ", _scene.Text("GiftTimer"));
        }

        [Fact]
        public void MedalsAreSavedEncodedAndShownByTheNextScene()
        {
            _scene.Click("Gift");
            string saved = PlayerPrefs.GetString("PlayerMedals");
            // The stored value differs from the plain count, and `Saver.CodeTextAlgoritm` turns it
            // back into "50".
            Assert.NotEqual("50", saved);
            Assert.Equal("50", Saver.CodeTextAlgoritm(saved));
            Assert.Equal("50", new Scene().Text("Medals"));
        }

        [Fact]
        public void BonusTimeShowsYearsDaysAndClock()
        {
            // 90061 = 86400 + 3600 + 60 + 1, which gives 1 day and 01:01:01. 400 days is 1 year of
            // 365 days plus 35 days.
            Assert.Equal("0y 1d 01:01:01", BonusController.Instance.TimeFormattedWithYearAndDays(90061));
            Assert.Equal("1y 35d 00:00:00", BonusController.Instance.TimeFormattedWithYearAndDays(400 * 86400));
        }

        // Ads and the rate window

        [Fact]
        public void InterstitialFollowsTheEighthGameAndTheRateWindowTheThirdOnce()
        {
            for (int game = 1; game <= 8; game++)
            {
                PlayRound();
                // The rate window appears after game 3 only, and one interstitial is counted after
                // game 8.
                Assert.Equal(game == 3, _scene.Shows("RateWindow"));
                Assert.Equal(game == 8 ? 1 : 0, AdManager.Instance.InterstitialsShown);
                if (game == 3)
                    _scene.Click("CloseRate");
            }
            // A fresh scene keeps `PlayerPrefs`, so the rate window that was already closed stays
            // hidden through game 3 again.
            _scene = new Scene();
            for (int game = 1; game <= 3; game++)
                PlayRound();
            Assert.False(_scene.Shows("RateWindow"));
        }
    }
}
