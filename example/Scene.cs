// The engine's part: builds the scene in code (blank placeholders for art), sets serialized fields,
// sends Awake and Start, and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts;
using Assets.Scripts.DataModule;
using Assets.Scripts.PlayerModule;
using Global.Ads;
using Global.ADS;
using Ingame;
using Integration;
using UI;
using UI.Buttons;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    public class Scene
    {
        private readonly Dictionary<string, GameObject> _objects = new Dictionary<string, GameObject>();
        private readonly Dictionary<GameObject, GameObject> _parents = new Dictionary<GameObject, GameObject>();
        private List<Collider2D> _touching = new List<Collider2D>();

        public Scene()
        {
            // Unloads the previous scene.
            foreach (GameObject old in Object.FindObjectsOfType<GameObject>())
                old.SetActive(false);

            // Services and managers are woken before the UI.
            Add<Camera>("Main Camera");
            Add<AdManager>("AdManager");
            Add<Leaderboard>("LeaderboardService");
            Add<Purchasing>("PurchasingService");
            Add<SocialController>("SocialController");
            SocialSharing sharing = Add<SocialSharing>("SocialSharing");
            Add<PlayerStats>("PlayerStats");
            Add<LoadController>("LoadController");
            Add<BonusController>("BonusController");

            Add<Box>("BoxPrefab");
            Add<Box>("MovingBoxPrefab");
            Add<SideMoveExtencion>("MovingBoxPrefab", "_sideSpeed", 1f);
            Add<Medal>("MedalPrefab");
            foreach (string prefab in new[] { "BoxPrefab", "MovingBoxPrefab", "MedalPrefab" })
                Add<Collider2D>(prefab).gameObject.SetActive(false);
            Make("GiftPrefab").SetActive(false);

            GameBoard board = Add<GameBoard>("GameBoard",
                "_obstacles", new List<GameObject> { this["BoxPrefab"] },
                "_obstaclesNotRandom", new List<GameObject> { this["MovingBoxPrefab"] },
                "_boardBounds", new GameBoardBounds(6, 0, 0, -6), "_medalPrefab", this["MedalPrefab"],
                "_boxesFallSpeed", 4f, "_boxSpawnCooldown", 5f);
            Add<Player>("Player", "_gameBoard", board, "_speed", 5f);
            GameManager gameManager = Add<GameManager>("GameManager",
                "_gameBoard", board, "_playerObject", this["Player"], "_medalCountGift", 50, "_resumeCountdown", 3f);

            Text medals = Add<Text>("Medals");
            UIButtonManager buttons = Add<UIButtonManager>("ButtonManager",
                "_gift", MenuButton<UIGiftButton>("Gift"), "_leaderboard", MenuButton<UIButton>("Leaderboard"),
                "_settings", MenuButton<UIButton>("Settings"), "_play", MenuButton<UIButton>("Play"),
                "_shopButton", MenuButton<UIButton>("Shop"), "_backToMainMenu", MenuButton<UIButton>("Back"),
                "_pauseButton", MenuButton<UIButton>("Pause"), "_rate", MenuButton<UIButton>("Rate"),
                "_share", MenuButton<UIButton>("Share"));
            Set(buttons.Gift, "_giftAnimate", Add<UIGiftAnimation>("Gift", "_giftPrefab", this["GiftPrefab"], "_target", medals.transform));
            Add<RectTransform>("EndView");
            UIManager ui = Add<UIManager>("UIManager",
                "_buttonManager", buttons, "_scoresText", medals, "_cooldownTimerText", Add<Text>("Cooldown"),
                "_gameOverPanel", this["EndView"], "_shopCanvasGroup", Panel<UICanvasGroupComponent>("ShopPanel"),
                "_onEndGameView", Panel<OnEndGameView>("EndView", "_roundScoreText", Add<Text>("EndView/RoundScore"), "_buttonManager", buttons),
                "_exitPanel", this["ExitPanel"], "_timerText", Add<Text>("GiftTimer"), "_shopButton", Add<Button>("ShopPanel/Buy"),
                "_medalAnimation", Add<UIMedalCounter>("Medals", "_medalText", medals),
                "_gameScore", Add<CanvasGroup>("Score", "alpha", 0f), "_scoreText", Add<Text>("Score"), "_socialSharing", sharing,
                "_settingsView", Panel<SettingsView>("SettingsPanel", "_closeButton", Add<Button>("SettingsPanel/CloseSettings")),
                "_rateWindow", Add<ExitPanelView>("RateWindow", "_closeButton", Add<Button>("RateWindow/CloseRate")));
            Add<ExitPanelView>("ExitPanel", "_closeButton", Add<Button>("ExitPanel/CloseExit"));
            Set(gameManager, "_uiManager", ui);
            this["ExitPanel"].SetActive(false);
            this["RateWindow"].SetActive(false);

            foreach (string message in new[] { "Awake", "Start" })
                foreach (GameObject gameObject in _objects.Values.ToList())
                    gameObject.SendMessage(message);
            Frame();
        }

        public GameObject this[string name] => Make(name);

        public string Text(string name) => this[name].GetComponent<Text>().text;

        public bool Shows(string name) => IsVisible(this[name]);

        public void Click(string name)
        {
            Button button = _objects.TryGetValue(name, out GameObject gameObject) ? gameObject.GetComponent<Button>() : null;
            if (button == null || !IsVisible(gameObject) || !button.interactable)
                Console.WriteLine("no button '" + name + "' to click on the screen");
            else
                button.onClick.Invoke();
            Frame();
        }

        public void Key(KeyCode key)
        {
            Input.PressedKey = key;
            Frame();
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        /// <summary>Update to the active objects, then OnTriggerEnter2D to the player for each collider it starts to touch.</summary>
        public void Frame()
        {
            Time.deltaTime = 0.02f;
            foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>())
                gameObject.SendMessage("Update");
            Input.PressedKey = KeyCode.None;

            GameObject player = this["Player"];
            Vector3 at = player.transform.position;
            List<Collider2D> touching = Object.FindObjectsOfType<Collider2D>()
                .Where(c => player.activeSelf && Math.Abs(c.transform.position.x - at.x) < 1 && Math.Abs(c.transform.position.y - at.y) < 1).ToList();
            foreach (Collider2D other in touching.Except(_touching))
                player.SendMessage("OnTriggerEnter2D", other);
            _touching = touching;
        }

        /// <summary>The visible panels and buttons, the non-empty texts and the board.</summary>
        public string Screen()
        {
            List<GameObject> shown = _objects.Values.Where(IsVisible).ToList();
            return "panels:" + string.Concat(shown.Where(_parents.ContainsValue).Select(g => " " + g.name))
                + "\nbuttons:" + string.Concat(shown.Select(g => g.GetComponent<Button>()).Where(b => b != null).Select(b => " " + b.gameObject.name + (b.interactable ? "" : "(off)")))
                + "\ntexts:" + string.Concat(shown.Where(g => g.GetComponent<Text>()?.text.Length > 0).Select(g => " " + g.name + "=" + Text(g.name)))
                + "\nboard: player x " + this["Player"].transform.position.x.ToString("0.0") + " | boxes" + Positions<Box>() + " | medals" + Positions<Medal>();
        }

        private static string Positions<T>() where T : Component =>
            string.Concat(Object.FindObjectsOfType<T>().Select(c => $" ({c.transform.position.x:0.0}, {c.transform.position.y:0.0})"));

        private bool IsVisible(GameObject gameObject) =>
            gameObject.activeSelf && !(gameObject.GetComponent<CanvasGroup>()?.alpha <= 0)
            && (!_parents.TryGetValue(gameObject, out GameObject parent) || IsVisible(parent));

        /// <summary>Gets or makes the object at a path such as "ShopPanel/Buy".</summary>
        private GameObject Make(string path)
        {
            string name = path.Split('/').Last();
            if (!_objects.TryGetValue(name, out GameObject gameObject))
            {
                _objects[name] = gameObject = new GameObject(name);
                if (path.Contains('/'))
                    _parents[gameObject] = Make(path.Split('/')[0]);
            }
            return gameObject;
        }

        private T Add<T>(string path, params object[] fields) where T : Component, new() => Set(Make(path).AddComponent<T>(), fields);

        private T Panel<T>(string name, params object[] fields) where T : UICanvasGroupComponent, new() =>
            Set(Add<T>(name, "_canvasGroup", Add<CanvasGroup>(name, "alpha", 0f)), fields);

        private T MenuButton<T>(string name) where T : UIButton, new() => Panel<T>(name, "_button", Add<Button>(name));

        /// <summary>Sets serialized fields, given as name and value pairs.</summary>
        private static T Set<T>(T target, params object[] fields)
        {
            for (int i = 0; i < fields.Length; i += 2)
                Field(target.GetType(), (string)fields[i]).SetValue(target, fields[i + 1]);
            return target;
        }

        private static FieldInfo Field(Type type, string name) =>
            type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? Field(type.BaseType, name);
    }
}
