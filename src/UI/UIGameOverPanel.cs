using DG.Tweening;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Panel that scales to full size on show and to zero on hide, on top of the base fade.
    /// </summary>
    public class UIGameOverPanel : UICanvasGroupComponent
    {
        private RectTransform _rectTransform;

        private void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
        }

        public override void Show()
        {
            base.Show();
            _rectTransform.DOScale(Vector3.one, 1f);
        }

        /// <summary>
        /// The canvas group hides once the shrink completes, so the shrink is seen.
        /// </summary>
        public override void Hide()
        {
            _rectTransform.DOScale(Vector3.zero, 1f).OnComplete(base.Hide);
        }
    }
}
