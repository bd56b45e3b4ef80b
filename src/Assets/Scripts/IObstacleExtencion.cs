namespace Assets.Scripts
{
    public interface IObstacleExtencion
    {
        void UpdateObstacle(float deltaTime);
    }
}
