namespace UI
{
    public class SettingsView : UIWindow
    {
        private void Awake()
        {
            CloseButton.onClick.AddListener(Hide);
        }
    }
}
