using UnityEngine;

namespace Assets.Scripts
{
    public interface IObstacle
    {
        Transform ObstacleTransform { get; }
        IObstacleExtencion Extencion { get; }
    }
}
