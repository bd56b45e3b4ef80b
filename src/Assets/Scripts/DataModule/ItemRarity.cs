namespace Assets.Scripts.DataModule
{
    public enum ItemRarity
    {
        Common,
        Rare,
        Epic
    }
}
