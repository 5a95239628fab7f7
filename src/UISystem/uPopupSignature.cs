/*
 * Shows a signature card popup whose back sprite follows the requested card type, with the name
 * field prefilled with the player's nickname. SetButton enables the confirm button only while the
 * name box holds text.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem
{
    public class uPopupSignature : SubUIBase
    {
        public class Value : UIValueBase
        {
            public enum eCardType
            {
                Gold,
                Silver,
                White,
            }
            
            public eCardType type_;
            public Value(eCardType _type)
            {
                type_ = _type;
            }
        }

        [SerializeField]
        private GameObject objCardCoin_ = null;
        [SerializeField]
        private UISprite cardBg_ = null;
        [SerializeField]
        private UILabel labBtn_ = null;
        [SerializeField]
        private UIInput inputName_ = null;
        [SerializeField]
        private Btn_NGUIEvent btn_ = null;
        [SerializeField]
        private UILabel labNameBox_ = null;

        private Value myValue_ = null;
        
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SIGNATURE; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value)_value;

            // Gold, and any value not listed, fall through to the gold sprite.
            switch (myValue_.type_)
            {
                case Value.eCardType.White:     cardBg_.spriteName = "card_back_white";      break;
                case Value.eCardType.Silver:    cardBg_.spriteName = "card_back_silver";     break;
                default:                        cardBg_.spriteName = "card_back_gold";       break;
            }

            inputName_.value = GameManager.Instance.UserData.Nickname;

            return base.OnOpen(_value);
        }

        /// <summary>
        /// Enables the button when the name label has at least one character and disables it when
        /// the label is empty. It checks labNameBox_, not inputName_.
        /// </summary>
        public void SetButton()
        {
            if (labNameBox_.text.Length > 0)
            {
                btn_.BtnActive(true);
            }
            else
            {
                btn_.BtnActive(false);
            }
        }
    }
}
