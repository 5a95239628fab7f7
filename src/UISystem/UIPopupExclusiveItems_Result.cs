/*
 * Shows the cards from a purchase or a gift. The Value constructor chosen sets the mode: the
 * drawing-table overload marks a bought draw, and the drawing-type overload marks a gift. OnOpen
 * switches between the two title labels and formats the gift title with the standard, premium or
 * VIP name. It passes the JSON payload to the card set along with either the table or the type.
 * Escape closes the popup unless a tutorial is running or the card animation is still playing.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3;
using Revolt3.Library;
using UISystem.ExclusiveItems;


namespace UISystem
{
    public class uPopupExclusiveItems_Result : SubUIBase
    {
        #region innerclass
        public class Value : UIValueBase
        {
            public RV3_DrawingTable drawingTable_;
            /// <summary>
            /// Handed unparsed to cardSet_, together with whichever of the table or the type
            /// applies.
            /// </summary>
            public string jsonString_;
            public bool gift_;
            public eDrawingType drawingType_;

            public Value(string _jsonString, RV3_DrawingTable _drawingTable)
            {
                jsonString_ = _jsonString;
                drawingTable_ = _drawingTable;
                // A bought draw has no drawing type; cardSet_ gets the table instead.
                drawingType_ = eDrawingType.None;
                gift_ = false;
            }

            public Value(string _jsonString, eDrawingType _drawingType)
            {
                jsonString_ = _jsonString;
                // A gift has no drawing table, so OnOpen must take the type overload of
                // cardSet_.Set.
                drawingTable_ = null;
                drawingType_ = _drawingType;
                gift_ = true;
            }
        }
        #endregion

        #region serializeField
        [SerializeField] UILabel labTitle_;
        [SerializeField] UILabel labTitleGift_;
        [SerializeField]
        uCardSet cardSet_;
        #endregion


        #region fields
        Value myValue_;
        #endregion


        #region monoBehavior
        public override eSubUI GetUIType() 
        { 
            return eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT; 
        }


        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value)_value;

            if (myValue_.gift_)
            {
                labTitle_.cachedGameObject.SetActive(false);
                labTitleGift_.cachedGameObject.SetActive(true);

                // Any type other than Normal or Premium, including None, gets the VIP name.
                if (myValue_.drawingType_ == eDrawingType.Normal)
                    labTitleGift_.text = string.Format(Constants.STR.Gacha_GiftCard, Constants.STR.GachaType_Standard);
                else if (myValue_.drawingType_ == eDrawingType.Premium)
                    labTitleGift_.text = string.Format(Constants.STR.Gacha_GiftCard, Constants.STR.GachaType_Premium);
                else
                    labTitleGift_.text = string.Format(Constants.STR.Gacha_GiftCard, Constants.STR.GachaType_Vip);

                cardSet_.Set(myValue_.jsonString_, myValue_.drawingType_);
            }
            else
            {
                labTitle_.cachedGameObject.SetActive(true);
                labTitleGift_.cachedGameObject.SetActive(false);
                cardSet_.Set(myValue_.jsonString_, myValue_.drawingTable_);
            }

            return base.OnOpen(_value);
        }

        public override bool IsHideParentUI()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// During a tutorial, the base escape handling runs instead. Otherwise escape does nothing
        /// while isPlayAni_ is true, so the animation cannot be cut off.
        /// </summary>
        public override void OnKeyEscape()
        {
            if (Singleton<uTutorialMgr>.Instance.OnGoingTutorial())
            {
                base.OnKeyEscape();
                return;
            }
            
            if (cardSet_.isPlayAni_)
                return;

            OnBtnClose();
        }
    }
}
