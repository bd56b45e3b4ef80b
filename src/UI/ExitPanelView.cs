using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// Panel that its close button deactivates.
    /// </summary>
    public class ExitPanelView : MonoBehaviour
    {
        [SerializeField] private Button _closeButton;

        private void Awake()
        {
            _closeButton.onClick.AddListener(() => gameObject.SetActive(false));
        }
    }
}
