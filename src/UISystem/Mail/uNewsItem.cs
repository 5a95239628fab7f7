/*
 * One collapsible news entry in the mail news list. Set fills fixed sample text, sizes the body
 * label, and builds a position tween for a divider line that moves from just under the body's top
 * down by the body's height. Clicking plays the tween forward to open or in reverse to close. The
 * body and its button appear only when the open tween finishes, but hide at once when closing.
 * GetNextAnchor and GetNextPosY let the list place the next entry under this entry's line.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.Mail
{
    public class uNewsItem : MonoBehaviour
    {
        [SerializeField] private UIWidget myWidget_ = null;
        [SerializeField] private UILabel labDate_ = null;
        [SerializeField] private UILabel labTitle_ = null;
        [SerializeField] private UILabel labValue_ = null;
        [SerializeField] private GameObject objBtnVideo_ = null;
        [SerializeField] private GameObject objBtnLink_ = null;
        [SerializeField] private Transform traArrow_ = null;
        [SerializeField] private TweenPosition twPosLine_ = null;

        private bool openState_ = false;
        /// <summary>
        /// Chooses which action button shows when the entry is open; Set always chooses Link.
        /// </summary>
        private eBtnState btnState_ = eBtnState.None;

        /// <summary>
        /// Arrow rotation on z: 90 when closed, -90 when open.
        /// </summary>
        private Vector3 vecDown_ = new Vector3(0f, 0f, 90f);
        private Vector3 vecUp_ = new Vector3(0f, 0f, -90f);

        public void Set()
        {
            labDate_.text = "02-01-2016";
            labTitle_.text = "Community Sportlights - New car : MEGA VOLT";
            labValue_.text = "Find out  how to play new update car : MEGA VOLT\n- High speed, Max ride RC-Car\nOhOh RC-CAR ohoh\nRevolt3 -_-)b";
            // Resizes the label to its text, so the height used for the tween distance matches the
            // body.
            labValue_.MakePixelPerfect();

            Vector3 vec = twPosLine_.cachedTransform.localPosition;
            // The line starts 7 units below the body label's top position.
            vec.y = labValue_.cachedTransform.localPosition.y - 7f;
            twPosLine_.from = vec;
            twPosLine_.cachedTransform.localPosition = vec;

            Vector3 vec2 = vec;
            // For a label at y -20 with height 60, the line tweens from y -27 to y -87.
            vec2.y -= labValue_.height;
            twPosLine_.to = vec2;
            // Puts the tween at its from value, so the entry starts closed.
            twPosLine_.ResetToBeginning();

            btnState_ = eBtnState.Link;
        }

        public void SetAnchor(Transform _anchor)
        {
            myWidget_.topAnchor.target = _anchor;
            // Pins this widget's top edge 1 unit below the target; ResetAnchors and then
            // UpdateAnchors apply the change right away.
            myWidget_.topAnchor.absolute = -1;
            myWidget_.ResetAnchors();
            myWidget_.UpdateAnchors();
        }

        #region Event

        public void OnClick_Item()
        {
            if (!openState_)
            {
                // The list is cleared first, so only the open callback runs and a leftover close
                // callback does not.
                twPosLine_.onFinished.Clear();
                twPosLine_.SetOnFinished(OpenValue);
                twPosLine_.PlayForward();
            }
            else
            {
                labValue_.cachedGameObject.SetActive(false);
                SetActive_Btn(false);

                twPosLine_.onFinished.Clear();
                twPosLine_.SetOnFinished(CloseValue);
                twPosLine_.PlayReverse();
            }

            // The state flips as soon as the tween starts, so a click during the tween reverses
            // it.
            openState_ = !openState_;
        }

        public void OnClick_Video()
        {

        }

        public void OnClick_Link()
        {

        }

        #endregion

        #region Get

        public Transform GetNextAnchor()
        {
            return twPosLine_.cachedTransform;
        }

        public float GetNextPosY()
        {
            // The next entry starts 2 units below this entry's line.
            return twPosLine_.cachedTransform.localPosition.y - 2f;
        }

        #endregion



        private void OpenValue()
        {
            traArrow_.localEulerAngles = vecUp_;
            labValue_.cachedGameObject.SetActive(true);
            SetActive_Btn(true);
        }

        private void CloseValue()
        {
            traArrow_.localEulerAngles = vecDown_;
        }

        private void SetActive_Btn(bool _active)
        {
            if (btnState_ == eBtnState.Video)
            {
                objBtnVideo_.SetActive(_active);
            }
            else if (btnState_ == eBtnState.Link)
            {
                objBtnLink_.SetActive(_active);
            }
            else
            {
                // With no button type, both buttons are hidden whether opening or closing.
                objBtnVideo_.SetActive(false);
                objBtnLink_.SetActive(false);
            }
        }



        private enum eBtnState
        {
            None,
            Video,
            Link,
        }
    }
}
