using System;
using Assets.Scripts;
using Assets.Scripts.PlayerModule;
using UI;
using UnityEngine;

/// <summary>
/// Runs a round: drives the board each frame, pauses it and resumes it after a countdown.
/// </summary>
public class GameManager : MonoBehaviour
{
    [SerializeField] private GameBoard _gameBoard;
    [SerializeField] private GameObject _playerObject;
    [SerializeField] private UIManager _uiManager;
    [SerializeField] private int _medalCountGift = 50;
    [SerializeField] private float _resumeCountdown = 3f;

    public static GameManager Instance { get; private set; }

    public event Action OnStartPlay;
    public event Action OnGameUnpaused;
    public event Action OnEndPlay;

    private bool _isPlaying;
    private bool _isPaused;
    private float _resumeTimer;

    public GameObject PlayerObject => _playerObject;
    public int GameCount { get; private set; }
    public int MedalCountGift => _medalCountGift;

    public void TryStart()
    {
        if (_isPlaying)
            return;

        _gameBoard.Clear();
        _gameBoard.SetEmptySpawnTime();
        PlayerStats.Instance.ResetPlayerScores();
        _isPlaying = true;
        OnStartPlay?.Invoke();
    }

    /// <summary>
    /// The first press pauses the round; the next starts the countdown that resumes it.
    /// </summary>
    public void Pause()
    {
        if (!_isPlaying)
            return;

        if (!_isPaused)
            _isPaused = true;
        else if (_resumeTimer <= 0)
            _resumeTimer = _resumeCountdown;
    }

    public void EndPlay()
    {
        if (!_isPlaying)
            return;

        _isPlaying = false;
        _isPaused = false;
        _resumeTimer = 0;
        GameCount++;
        OnEndPlay?.Invoke();
    }

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (!_isPlaying)
            return;

        if (!_isPaused)
        {
            _gameBoard.UpdateBoard(1f);
            return;
        }

        if (_resumeTimer <= 0)
            return;

        _resumeTimer -= Time.deltaTime;
        _uiManager.ShowCooldownTimer((float)Math.Ceiling(Math.Max(_resumeTimer, 0)));
        if (_resumeTimer <= 0)
        {
            _isPaused = false;
            OnGameUnpaused?.Invoke();
        }
    }
}
