/*
 * Adds a close button and settable callbacks to the fading canvas group.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIWindow : UICanvasGroupComponent
    {
        [SerializeField] private Button _closeButton;

        public Action OnWindowShown { get; set; }
        public Action OnWindowHide { get; set; }
        public Button CloseButton => _closeButton;


        public override void Show()
        {
            base.Show();
            OnWindowShown?.Invoke();
        }

        /// <summary>
        /// The inherited OnHide event fires before OnWindowHide.
        /// </summary>
        public override void Hide()
        {
            base.Hide();
            OnWindowHide?.Invoke();
        }
    }
}
