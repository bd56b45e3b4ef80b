/*
 * Serializable group of items with an id, a name and a price stored as a string.
 */
using System.Collections.Generic;

namespace Assets.Scripts.DataModule
{
    [System.Serializable]
    public class ItemsCategory
    {
        public int CategoryId;
        public string CategoryName;
        public string CategoryPrice;
        public bool Exist;
        public List<ItemData> CategoryItems;
    }
}
