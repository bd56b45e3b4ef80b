// Small working replacement for EZ Pooling: keeps despawned instances of each prefab for reuse.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EZ_Pooling
{
    public static class EZ_PoolManager
    {
        private static readonly Dictionary<Transform, Transform> PrefabOf = new Dictionary<Transform, Transform>();
        private static readonly List<Transform> Despawned = new List<Transform>();

        public static Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
        {
            Transform instance = Despawned.FirstOrDefault(t => PrefabOf[t] == prefab) ?? Object.Instantiate(prefab.gameObject).transform;
            Despawned.Remove(instance);
            PrefabOf[instance] = prefab;
            instance.position = position;
            instance.gameObject.SetActive(true);
            return instance;
        }

        public static void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            Despawned.Add(instance);
        }
    }
}
