/*
 * Represents one selectable control scheme in the options scroll list. The control menu calls Set,
 * which stores the scheme type, instantiates the scheme's image prefab and fills the labels for
 * acceleration, brake and steering. It can also show a Default or Flipped tag. A click reports the
 * type back to the menu, which switches highlights through Select and reads autoAccHold_ to drive
 * its acc-hold toggle.
 */
using static Revolt3.Constants;
using Revolt3.User;
using UnityEngine;

namespace UISystem.Option
{
    public class uControlItem : MonoBehaviour
    {
        /// <summary>
        /// True only for ButtonA, ButtonD, TiltB and Sliding, the schemes whose acceleration label
        /// is the automatic one.
        /// </summary>
        public bool autoAccHold_ { get; private set; } = false;

        /// <summary>
        /// The serialized value is overwritten by Set. OnClick_Item uses it to tell the menu which
        /// entry was clicked.
        /// </summary>
        [SerializeField]
        private Revolt3.User.ControlInfo.TYPE type_;
        [SerializeField]
        private Btn_NGUIEvent_ScrollView btn_;

        [SerializeField]
        private GameObject objBarSelect_;
        [SerializeField]
        private GameObject objBarNormal_;
        [SerializeField]
        private GameObject objCheck_;

        [SerializeField]
        private uBoldLabel blabType_;
        [SerializeField]
        private UILabel labOption_;
        [SerializeField]
        private Transform center_;

        [SerializeField]
        private UILabel labAccValue_;
        [SerializeField]
        private UILabel labBrakeValue_;
        [SerializeField]
        private UILabel labHandleValue_;

        /// <summary>
        /// Assigned only in Set, so OnClick_Item needs Set to have run first.
        /// </summary>
        private uControlMenu parent_;

        /// <summary>
        /// Cached in Set so the menu can centre the scroll view on this item.
        /// </summary>
        public Transform transform_;


        /// <summary>
        /// Swaps the selected and normal bars and shows the check mark only while selected.
        /// </summary>
        public void Select(bool _select)
        {
            if( true == _select )
            {
                objBarSelect_.SetActive(true);
                objBarNormal_.SetActive(false);

                objCheck_.SetActive(true);
            }
            else
            {
                objBarSelect_.SetActive(false);
                objBarNormal_.SetActive(true);

                objCheck_.SetActive(false);
            }
        }

        public void Set(Revolt3.User.ControlInfo.TYPE _type, UIScrollView _scrollView, uControlMenu _parent)
        {
            type_ = _type;
            btn_.ScrollView = _scrollView;

            parent_ = _parent;

            transform_ = transform;

            // The tag and check mark start hidden. Only the Default and Flipped branches below
            // show the tag again, and Select alone controls the check mark.
            labOption_.cachedGameObject.SetActive(false);
            objCheck_.SetActive(false);

            // The resource path is the control path with the enum name appended, so each TYPE name
            // needs a matching resource there.
            var prefab = ResourceManager.Instance.LoadRes(Values.MakeString(ResourcePath.OptionControl, type_.ToString())) as GameObject;
            prefab = Instantiate(prefab);
            var traImg = prefab.transform;
            // The image is parented under center_ with zero position and unit scale, so it sits
            // centred at its prefab size.
            traImg.parent = center_;
            traImg.localPosition = Values.vector3Zero_;
            traImg.localScale = Values.vector3One_;

            // Each branch sets the bold title, the three behaviour labels and autoAccHold_. Flip
            // variants reuse the base scheme's title, add the Flipped tag and swap left and right
            // in the labels. For example, ButtonB's right/right/left becomes left/left/right.
            if( Revolt3.User.ControlInfo.TYPE.ButtonA == type_ )
            {
                // ButtonA is the only scheme tagged Default.
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.ButtonA, 0);
                labOption_.text = STR.Option_Default;
                labOption_.cachedGameObject.SetActive(true);

                labAccValue_.text = STR.AccAuto;
                labBrakeValue_.text = STR.BreakBoth;
                labHandleValue_.text = STR.HandlingBoth;
                autoAccHold_ = true;
            }
            else if( Revolt3.User.ControlInfo.TYPE.ButtonB == type_ )
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.ButtonB, 0);

                labAccValue_.text = STR.AccRight;
                labBrakeValue_.text = STR.BreakRight;
                labHandleValue_.text = STR.HandlingLeft;
                autoAccHold_ = false;
            }
            else if (Revolt3.User.ControlInfo.TYPE.ButtonB_Flip == type_)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.ButtonB, 0);
                labOption_.text = STR.Option_Flipped;
                labOption_.cachedGameObject.SetActive(true);

                labAccValue_.text = STR.AccLeft;
                labBrakeValue_.text = STR.BreakLeft;
                labHandleValue_.text = STR.HandlingRight;
                autoAccHold_ = false;
            }
            else if( Revolt3.User.ControlInfo.TYPE.ButtonC == type_ )
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.ButtonC, 0);

                labAccValue_.text = STR.AccBoth;
                labBrakeValue_.text = STR.BreakBoth;
                labHandleValue_.text = STR.HandlingPanelAll;
                autoAccHold_ = false;
            }
            else if (Revolt3.User.ControlInfo.TYPE.ButtonD == type_)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.ButtonD, 0);

                labAccValue_.text = STR.AccAuto;
                labBrakeValue_.text = STR.BreakBoth;
                labHandleValue_.text = STR.HandlingPanelAll;
                autoAccHold_ = true;
            }
            else if (Revolt3.User.ControlInfo.TYPE.TiltA == type_)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.TiltA, 0);

                labAccValue_.text = STR.AccRight;
                labBrakeValue_.text = STR.BreakLeft;
                labHandleValue_.text = STR.HandlingTilt;
                autoAccHold_ = false;
            }
            else if (Revolt3.User.ControlInfo.TYPE.TiltA_Flip == type_)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.TiltA, 0);
                labOption_.text = STR.Option_Flipped;
                labOption_.cachedGameObject.SetActive(true);

                labAccValue_.text = STR.AccLeft;
                labBrakeValue_.text = STR.BreakRight;
                labHandleValue_.text = STR.HandlingTilt;
                autoAccHold_ = false;
            }
            else if (Revolt3.User.ControlInfo.TYPE.TiltB == type_)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.TiltB, 0);

                labAccValue_.text = STR.AccAuto;
                labBrakeValue_.text = STR.BreakBoth;
                labHandleValue_.text = STR.HandlingTilt;
                autoAccHold_ = true;
            }
            else if (Revolt3.User.ControlInfo.TYPE.Wheel == type_)
            {
                // Wheel, Wheel_Flip and Sliding put the bold part at the front of the title. Every
                // other scheme puts it at the end.
                blabType_.Set(uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.Wheel, 0);

                labAccValue_.text = STR.AccRight;
                labBrakeValue_.text = STR.BreakRight;
                labHandleValue_.text = STR.HandlingWheelSliding;
                autoAccHold_ = false;
            }
            else if (Revolt3.User.ControlInfo.TYPE.Wheel_Flip == type_)
            {
                blabType_.Set(uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.Wheel, 0);
                labOption_.text = STR.Option_Flipped;
                labOption_.cachedGameObject.SetActive(true);

                labAccValue_.text = STR.AccLeft;
                labBrakeValue_.text = STR.BreakLeft;
                labHandleValue_.text = STR.HandlingWheelSliding;
                autoAccHold_ = false;
            }
            else if (Revolt3.User.ControlInfo.TYPE.Sliding == type_)
            {
                blabType_.Set(uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, Revolt3.Constants.STR.Sliding, 0);

                labAccValue_.text = STR.AccAuto;
                labBrakeValue_.text = STR.BreakBoth;
                labHandleValue_.text = STR.HandlingCarSliding;
                autoAccHold_ = true;
            }


            // A type outside these eleven branches keeps its previous label text and autoAccHold_.
            // The tag is placed 8 units right of the bold title's end, so an end position of 120
            // puts it at x 128, with y and z kept.
            Vector3 tempPos = labOption_.cachedTransform.localPosition;
            tempPos.x = blabType_.endPosX_ + 8f;
            labOption_.cachedTransform.localPosition = tempPos;
        }

        public void OnClick_Item()
        {
            // The menu deselects the previously stored type's item, saves this type and highlights
            // this item.
            parent_.SelectType(type_);
        }

        /// <summary>
        /// Clears the serialized references, and runs again from OnDestroy.
        /// </summary>
        public void Release()
        {
            btn_ = null;
            objBarSelect_ = null;
            objBarNormal_ = null;
            objCheck_ = null;
            blabType_ = null;
            labOption_ = null;
            center_ = null;
            labAccValue_ = null;
            labBrakeValue_ = null;
            labHandleValue_ = null;
        }

        private void OnDestroy()
        {
            Release();
        }

    }

}
