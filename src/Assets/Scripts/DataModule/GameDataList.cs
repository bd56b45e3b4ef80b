/*
 * Asset that holds the game's item categories as editable data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.DataModule
{
    [System.Serializable]
    public class GameDataList : ScriptableObject
    {
        public List<ItemsCategory> Categories;
    }
}
