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

        public override void Show()
        {
            base.Show();
            _rectTransform.DOScale(new Vector3(1,1,1), 1f);
        }

        /// <summary>
        /// The scale-down tween is started, but base.Hide sets alpha to 0 at once, so the shrink is
        /// not visible.
        /// </summary>
        public override void Hide()
        {
            _rectTransform.DOScale(new Vector3(0,0,0), 1f);
            base.Hide();
        }
    }
}
