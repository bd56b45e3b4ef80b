using System;
using DG.Tweening;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Base panel that fades a CanvasGroup in and hides it at once; input is enabled only while
    /// shown.
    /// </summary>
    public class UICanvasGroupComponent : MonoBehaviour
    {
        [SerializeField] private CanvasGroup _canvasGroup;

        public event Action OnShow;
        public event Action OnHide;

        private bool _isOpened;

        public bool IsOpened => _isOpened;

        /// <summary>
        /// Raycasts and interaction turn on immediately, so the panel accepts clicks while still
        /// fading in from its current alpha.
        /// </summary>
        public virtual void Show()
        {
            _canvasGroup.DOFade(1, 0.5f);
            _canvasGroup.blocksRaycasts = true;
            _canvasGroup.interactable = true;
            _isOpened = true;

            OnShow?.Invoke();
        }

        /// <summary>
        /// Alpha drops to 0 at once with no tween, unlike Show; a fade still running is killed first.
        /// </summary>
        public virtual void Hide()
        {
            _canvasGroup.DOKill();
            _canvasGroup.alpha = 0;
            _canvasGroup.blocksRaycasts = false;
            _canvasGroup.interactable = false;
            _isOpened = false;

            OnHide?.Invoke();
        }
    }
}
