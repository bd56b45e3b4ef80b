/*
 * Runs the falling obstacles and shrinking medals on each UpdateBoard call: it spawns boxes on a
 * cooldown, moves them down, and shrinks medals, taking objects from EZ_Pooling pools and giving
 * them back. Objects due for removal are first queued in the unused lists and despawned after each
 * loop, so the active lists are not changed mid-iteration. Start must run before UpdateBoard,
 * because it caches the GameManager and the default cooldowns and sets the horizontal bounds from
 * the main camera. Clear restores the cooldowns and despawns everything.
 */
using EZ_Pooling;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts
{
    public class GameBoard : MonoBehaviour
    {
        [Header("Pool settings")]
        [SerializeField] private List<GameObject> _obstacles = new List<GameObject>();
        [SerializeField] private List<GameObject> _obstaclesNotRandom = new List<GameObject>();

        [Header("Board settings")]
        [SerializeField] private GameBoardBounds _boardBounds;
        [SerializeField] private GameObject _medalPrefab;
        /// <summary>
        /// Flipped after every box spawn, so spawns alternate between the player's X and a random
        /// X, and the inspector value picks which comes first.
        /// </summary>
        [SerializeField] private bool _usePlayerX;

        [Header("MedalsSettings")]
        [SerializeField] private float _medalsSpawnCooldown = 1f;
        /// <summary>
        /// Fraction of a medal's scale removed per second, so with 1 each frame scales it by about
        /// (1 - deltaTime).
        /// </summary>
        [SerializeField] private float _medalsLifeTime = 1f;

        [Header("Obstacles settings")]
        [SerializeField] private float _boxesFallSpeed = 1f;
        /// <summary>
        /// Lowered by 0.1 * timeScale per UpdateBoard call rather than by deltaTime, so with 1 and
        /// timeScale 1 a box spawns every 10 calls.
        /// </summary>
        [SerializeField] private float _boxSpawnCooldown = 1f;

        /// <summary>
        /// Inspector values captured in Start and restored after each spawn and by Clear.
        /// </summary>
        private float _defaultSpawnCooldown;
        private float _defaultMedalsSpawnCooldown;

        /// <summary>
        /// Boxes spawned since the last medal, and a medal appears once this passes 5, i.e. on
        /// every sixth box.
        /// </summary>
        private int _spawnedBoxesCount = 0;

        /// <summary>
        /// Obstacles queued for despawn, emptied by ClearUnusedBoxes after the update loop.
        /// </summary>
        private List<IObstacle> _activeObstacles = new List<IObstacle>();
        private List<IObstacle> _unusedObstacles = new List<IObstacle>();

        private List<Medal> _medals = new List<Medal>();
        private List<Medal> _unusedMedals = new List<Medal>();

        private GameManager _gameManager;
        private Camera _camera;

        /// <summary>
        /// Spawning runs before moving, so a new box also falls on the same call, and
        /// deltaTimeScale scales both fall speed and cooldown decrease.
        /// </summary>
        public void UpdateBoard(float deltaTimeScale)
        {
            BoxesSpawnerUpdate(deltaTimeScale);

            BoxesUpdate(deltaTimeScale);

            MedalsUpdate(deltaTimeScale);
        }

        public void Clear()
        {
            _boxSpawnCooldown = _defaultSpawnCooldown;
            _medalsSpawnCooldown = _defaultMedalsSpawnCooldown;
            ClearAllBoxes();
            ClearAllMedals();
        }

        /// <summary>
        /// Queues the medal for despawn on the next MedalsUpdate, and queuing it twice is harmless
        /// because DestroyMedal checks Contains first.
        /// </summary>
        public void UseMedal(Medal medalComponent)
        {
            _unusedMedals.Add(medalComponent);
        }

        /// <summary>
        /// Returns X strictly inside the bounds unchanged and otherwise clamps it to the nearer
        /// bound, keeping Y, so with bounds -2..2, (3, 1) becomes (2, 1).
        /// </summary>
        public Vector2 CheckForBounds(Vector2 position)
        {
            if (position.x > _boardBounds.LeftBound && position.x < _boardBounds.RightBound)
                return position;

            if (position.x < _boardBounds.LeftBound)
                return new Vector2(_boardBounds.LeftBound, position.y);

            if (position.x > _boardBounds.RightBound)
                return new Vector2(_boardBounds.RightBound, position.y);
            return position;
        }

        public void SetEmptySpawnTime()
        {
            // The next BoxesSpawnerUpdate then spawns at once, provided fewer than five obstacles
            // are active.
            _boxSpawnCooldown = 0;
        }

        private void Start()
        {
            _gameManager = GameManager.Instance;
            _defaultSpawnCooldown = _boxSpawnCooldown;
            _defaultMedalsSpawnCooldown = _medalsSpawnCooldown;

            //Get the camera and calculate the right bound based on the camera ortho and aspect.
            _camera = Camera.main;

            // Half the visible width minus a 0.2 margin, so ortho size 5 and aspect 0.5 give 2.3
            // and bounds -2.3..2.3.
            float rightBound = (2f * _camera.orthographicSize * _camera.aspect / 2) - 0.2f;
            _boardBounds.RightBound = rightBound;
            _boardBounds.LeftBound = -rightBound;
        }

        private void BoxesUpdate(float timeScale)
        {
            if (_activeObstacles != null && _activeObstacles.Any())
            {
                for (int i = 0; i < _activeObstacles.Count; i++)
                {
                    IObstacle obstacle = _activeObstacles[i];
                    // Lerp clamps t to [0,1], so the box drops deltaTime * speed * timeScale
                    // units, at most one unit per call.
                    obstacle.ObstacleTransform.position = Vector3.Lerp(obstacle.ObstacleTransform.position, obstacle.ObstacleTransform.position + Vector3.down, Time.deltaTime * _boxesFallSpeed * timeScale);

                    if (obstacle.Extencion != null)
                    {
                        obstacle.Extencion.UpdateObstacle(Time.deltaTime * timeScale);
                    }

                    // A box reaching the bottom scores one point and is queued for despawn.
                    if (obstacle.ObstacleTransform.position.y <= _boardBounds.BottomBound)
                    {
                        PlayerModule.PlayerStats.Instance.UpdatePlayerScores(1);
                        _unusedObstacles.Add(obstacle);
                    }
                }
            }

            ClearUnusedBoxes();
        }

        private void MedalsUpdate(float timeScale)
        {
            if (_medals != null && _medals.Any())
            {
                for (int i = 0; i < _medals.Count; i++)
                {
                    Medal medal = _medals[i];

                    //Decrease the medal scale to give an impression it is moving towards the player
                    Vector3 scaleDecrement = medal.transform.localScale * _medalsLifeTime * Time.deltaTime;
                    medal.transform.localScale -= scaleDecrement;

                    // Scale (1,1,1) has magnitude about 1.73, and the medal is removed once it
                    // shrinks below 0.5.
                    if (medal.transform.localScale.magnitude < 0.5f)
                    {
                        _unusedMedals.Add(medal);
                    }
                }
            }
            ClearUnusedMedals();
        }

        private void BoxesSpawnerUpdate(float timeScale)
        {
            _boxSpawnCooldown -= 0.1f * timeScale;
            // Never more than five active obstacles, and while capped the cooldown stays at or
            // below zero, so a spawn happens as soon as one is removed.
            if (_boxSpawnCooldown <= 0 && _activeObstacles.Count < 5)
            {
                _boxSpawnCooldown = _defaultSpawnCooldown;
                float spawnPositionX = _usePlayerX ? _gameManager.PlayerObject.transform.position.x : UnityEngine.Random.Range(_boardBounds.LeftBound, _boardBounds.RightBound);
                _usePlayerX = !_usePlayerX;
                // Next(100) yields 0 to 99 and <= 50 matches 51 of them, so the random list is
                // picked slightly more than half the time.
                CreateBox(new Vector2(spawnPositionX, _boardBounds.TopBound), new System.Random().Next(100) <= 50);
                _spawnedBoxesCount++;
            }

            if (_spawnedBoxesCount > 5)
            {
                _spawnedBoxesCount = 0;
                float spawnPositionX = UnityEngine.Random.Range(_boardBounds.LeftBound, _boardBounds.RightBound);
                // The medal spawns at Y 0 in the middle of the board instead of at the top.
                CreateMedal(new Vector2(spawnPositionX, 0));
            }

            if (_boxSpawnCooldown <= 0)
            {
                // Keeps the cooldown from drifting ever lower while the five-box cap blocks
                // spawning.
                _boxSpawnCooldown = 0;
            }
        }

        private Box CreateBox(Vector2 position, bool fromRandom)
        {
            List<GameObject> list = fromRandom ? _obstacles : _obstaclesNotRandom;
            position = new Vector2(fromRandom ? position.x : 0, position.y);
            int randomIndex = UnityEngine.Random.Range(0, list.Count);
            // The prefab must carry a Box component, and the spawned Box is stored as an
            // IObstacle.
            Box box = EZ_PoolManager.Spawn(list[randomIndex].transform, position, Quaternion.identity).GetComponent<Box>();
            _activeObstacles.Add(box);
            return box;
        }

        private Medal CreateMedal(Vector2 position)
        {
            Transform trans = EZ_PoolManager.Spawn(_medalPrefab.transform, position, Quaternion.identity);
            // Pooled medals may come back shrunk from a previous run, so their scale is reset.
            trans.localScale = Vector3.one;
            Medal medal = trans.GetComponent<Medal>();
            _medals.Add(medal);
            return medal;
        }

        /// <summary>
        /// Despawns every active box and then empties the pending queue, whose entries DestroyBox
        /// would no longer find.
        /// </summary>
        private void ClearAllBoxes()
        {
            if (_activeObstacles != null && _activeObstacles.Any())
            {
                for (int i = 0; i < _activeObstacles.Count; i++)
                {
                    EZ_PoolManager.Despawn(_activeObstacles[i].ObstacleTransform);
                }

                _activeObstacles.Clear();
            }

            ClearUnusedBoxes();
        }

        private void ClearAllMedals()
        {
            if (_medals != null && _medals.Any())
            {
                for (int i = 0; i < _medals.Count; i++)
                {
                    EZ_PoolManager.Despawn(_medals[i].transform);
                }
                _medals.Clear();
            }
        
            ClearUnusedMedals();
        }

        private void DestroyBox(IObstacle box)
        {
            // The Contains check stops a despawn of an obstacle already removed or queued twice.
            if (_activeObstacles != null && _activeObstacles.Contains(box))
            {
                EZ_PoolManager.Despawn(box.ObstacleTransform);

                _activeObstacles.Remove(box);
            }
        }

        private void DestroyMedal(Medal medal)
        {
            if (_medals != null && _medals.Contains(medal))
            {
                EZ_PoolManager.Despawn(medal.transform);

                _medals.Remove(medal);
            }
        }

        /// <summary>
        /// The queue is cleared even when empty, so each obstacle is handled only once per update.
        /// </summary>
        private void ClearUnusedBoxes()
        {
            if (_unusedObstacles != null)
            {
                if (_unusedObstacles.Any())
                {
                    for (int i = 0; i < _unusedObstacles.Count; i++)
                    {
                        DestroyBox(_unusedObstacles[i]);
                    }
                }
                _unusedObstacles.Clear();
            }
        }

        private void ClearUnusedMedals()
        {
            if (_unusedMedals != null)
            {
                if (_unusedMedals.Any())
                {
                    for (int i = 0; i < _unusedMedals.Count; i++)
                    {
                        DestroyMedal(_unusedMedals[i]);
                    }
                }
                _unusedMedals.Clear();
            }
        }
    }
}
