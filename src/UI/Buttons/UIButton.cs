using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Buttons
{
    /// <summary>
    /// Menu button that fades in and out with its canvas group and raises OnButtonClicked on a click.
    /// </summary>
    public class UIButton : UICanvasGroupComponent
    {
        [SerializeField] private Button _button;

        public event Action OnButtonClicked;

        public void SetInteractable(bool state)
        {
            _button.interactable = state;
        }

        private void Awake()
        {
            _button.onClick.AddListener(() => OnButtonClicked?.Invoke());
        }
    }
}
