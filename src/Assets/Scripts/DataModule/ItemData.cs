/*
 * Serializable record for one item, kept in an ItemsCategory's CategoryItems list.
 */
using UnityEngine;

namespace Assets.Scripts.DataModule
{
    [System.Serializable]
    public class ItemData
    {
        public int ItemId;
        public string ItemName;
        public bool Exist;
        public Sprite ItemSprite;
        public Color ItemColor;
        public ItemRarity Rarity;
    }
}
