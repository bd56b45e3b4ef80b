using UnityEngine;

namespace UI.Buttons
{
    public class UIGiftButton : UIButton
    {
        [SerializeField] private UIGiftAnimation _giftAnimate;

        public UIGiftAnimation GiftAnimate => _giftAnimate;
    }
}
