using Assets.Scripts.PlayerModule;
using UnityEngine;

namespace Assets.Scripts
{
    public class Player : MonoBehaviour
    {
        [SerializeField] private GameBoard _gameBoard;
        [SerializeField] private float _speed = 5f;

        private void Update()
        {
            Vector3 position = transform.position + Vector3.right * (Input.GetAxis("Horizontal") * _speed * Time.deltaTime);
            transform.position = _gameBoard.CheckForBounds(position);
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            Medal medal = other.GetComponent<Medal>();
            if (medal != null)
            {
                _gameBoard.UseMedal(medal);
                PlayerStats.Instance.UpdatePlayerMedals(1);
            }
            else if (other.GetComponent<Box>() != null)
            {
                GameManager.Instance.EndPlay();
            }
        }
    }
}
