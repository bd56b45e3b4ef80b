using DG.Tweening;
using EZ_Pooling;
using UnityEngine;

namespace UI.Buttons
{
    /// <summary>
    /// Flies gift icons from the gift button to the medal counter.
    /// </summary>
    public class UIGiftAnimation : MonoBehaviour
    {
        [SerializeField] private GameObject _giftPrefab;
        [SerializeField] private Transform _target;

        public void AnimateGifts(int count, float time)
        {
            for (int i = 0; i < count; i++)
            {
                Transform gift = EZ_PoolManager.Spawn(_giftPrefab.transform, transform.position, Quaternion.identity);
                gift.DOMove(_target.position, time).OnComplete(() => EZ_PoolManager.Despawn(gift));
            }
        }
    }
}
