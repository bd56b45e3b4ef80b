using UnityEngine;

namespace Assets.Scripts
{
    public class Box : MonoBehaviour, IObstacle
    {
        public Transform ObstacleTransform => transform;

        public IObstacleExtencion Extencion => GetComponent<IObstacleExtencion>();
    }
}
