using UnityEngine;

namespace Assets.Scripts
{
    public class SideMoveExtencion : MonoBehaviour, IObstacleExtencion
    {
        [SerializeField] private float _sideSpeed = 1f;

        public void UpdateObstacle(float deltaTime)
        {
            transform.position += Vector3.right * (_sideSpeed * deltaTime);
        }
    }
}
