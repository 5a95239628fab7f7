/*
 * Runs the control options page. It builds one control item per control type in a horizontal
 * scroll list and keeps the chosen type in the game manager's option info. It keeps the acc-hold
 * toggle, assist toggle and tilt slider in line with that type. Init wires the toggles, layers the
 * panels and starts creating items one per frame. When creation ends, and on each later enable,
 * the saved type is selected and the list is centred on it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using static Revolt3.Constants;
using Revolt3;
using Revolt3.User;

namespace UISystem.Option
{
    public class uControlMenu : MonoBehaviour
    {
        [SerializeField]
        private UIPanel panelScroll_;
        [SerializeField]
        private UIPanel panelArrow_;
        [SerializeField]
        private UIScrollView scrollView_;
        [SerializeField]
        private Transform itemParent_;
        [SerializeField]
        private GameObject objPrefab_;

        [SerializeField]
        private uBarToggle btnAccHold_;
        [SerializeField]
        private uBarToggle btnAssist_;

        [SerializeField]
        private GameObject objTiltSlider_;
        [SerializeField]
        private UISlider tiltSlider_;

        [SerializeField]
        private GameObject goMobile;
        [SerializeField]
        private GameObject goTV;
        [SerializeField]
        private GameObject goWeb;

        public void Init()
        {
            btnAccHold_.Init(SetAccHold);
            btnAssist_.Init(SetAssist);
            // The scroll panel goes one depth above the parent panel and the arrow panel two
            // above. For example, parent depth 10 gives 11 and 12, so the arrows draw over the
            // list.
            int depth = GetComponentInParent<UIPanel>().depth;
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = depth + 2;
            CoroutineMgr.StartCoroutine(MakeMobileSetItem());
            goMobile.SetActive(true);
            goTV.SetActive(false);
            goWeb.SetActive(false);
        }


        /// <summary>
        /// Waits a frame before the first item and after each one. Items are spaced 260 units apart
        /// in x, so item 3 sits at x 780. Index i is cast straight to the control type, so slot
        /// order matches enum order.
        /// </summary>
        IEnumerator MakeMobileSetItem()
        {
            yield return new WaitForEndOfFrame();
            for (int i = 0; i < item_.Length; ++i)
            {
                Transform objItem = Instantiate(objPrefab_).transform;
                objItem.parent = itemParent_;
                objItem.localScale = Values.vector3One_;
                objItem.localPosition = new Vector3(i * 260, 0, 0);
                objItem.gameObject.SetActive(true);

                item_[i] = objItem.GetComponent<uControlItem>();
                item_[i].Set((Revolt3.User.ControlInfo.TYPE)i, scrollView_, this);
                
                yield return new WaitForEndOfFrame();
            }

            // Runs the enable logic now that items exist, because an OnEnable before this point
            // finds the saved type's slot empty and returns.
            OnEnable();
        }

        private void OnEnable()
        {
            // Returns early while the saved type's item has not been built yet.
            if (null == item_[(int)GameManager.Instance.OptionInfo.Control.Type])
                return;

            SelectType(GameManager.Instance.OptionInfo.Control.Type);
            CoroutineMgr.StartCoroutine(CenterOn(item_[(int)GameManager.Instance.OptionInfo.Control.Type].transform_));
        }

        private void SetAccHold(bool _state)
        {
            GameManager.Instance.OptionInfo.Control.IsAccHold = _state;
        }

        private void SetAssist(bool _state)
        {
            GameManager.Instance.OptionInfo.Control.IsAssistance = _state;
        }

        /// <summary>
        /// After a frame, moves the scroll panel so the target lands on the panel's clip centre. It
        /// then moves the clip offset the opposite way, keeps the content within bounds and
        /// refreshes the scrollbars.
        /// </summary>
        IEnumerator CenterOn(Transform target)
        {
            yield return new WaitForEndOfFrame();

            Vector3[] corners = panelScroll_.worldCorners;
            // Corners 0 and 2 are opposite corners of the clip area, so their midpoint is its
            // centre.
            Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;

            Transform panelTrans = panelScroll_.cachedTransform;
            Vector3 cp = panelTrans.InverseTransformPoint(target.position);
            Vector3 cc = panelTrans.InverseTransformPoint(panelCenter);
            Vector3 localOffset = cp - cc;

            // No shift is made along an axis the scroll view cannot move on.
            if (!scrollView_.canMoveHorizontally) localOffset.x = 0f;
            if (!scrollView_.canMoveVertically) localOffset.y = 0f;

            // First move the panel
            localOffset.z = 0f;
            Vector3 _pos = panelTrans.localPosition - localOffset;
            panelTrans.localPosition = _pos;

            // Setting the clip offset to the negated position keeps position plus offset at zero,
            // so the visible region stays put while the content moves.
            panelScroll_.clipOffset = _pos * -1f;
            panelScroll_.ConstrainTargetToBounds(itemParent_, true);
            scrollView_.UpdateScrollbars();
        }

        public void SelectType(Revolt3.User.ControlInfo.TYPE _type)
        {
            // The previously stored type is deselected before the new type is saved, so this order
            // matters. Passing the current type just deselects and then reselects the same item.
            item_[(int)GameManager.Instance.OptionInfo.Control.Type].Select(false);
            GameManager.Instance.OptionInfo.Control.Type = _type;
            item_[(int)_type].Select(true);
            // The acc-hold toggle follows the scheme's autoAccHold_. The assist toggle is
            // refreshed from the stored setting.
            btnAccHold_.SetAuto(item_[(int)_type].autoAccHold_);

            btnAssist_.Set(GameManager.Instance.OptionInfo.Control.IsAssistance, false);

            if( _type == ControlInfo.TYPE.TiltA ||
                _type == ControlInfo.TYPE.TiltA_Flip ||
                _type == ControlInfo.TYPE.TiltB )
            {
                objTiltSlider_.SetActive(true);
                // Only the three tilt schemes show the slider. It loads the saved sensitivity from
                // player prefs, or 0.5 if none is stored.
                tiltSlider_.value = UnityEngine.PlayerPrefs.GetFloat(Revolt3.Constants.PlayerPrefs.TiltSensitivity, 0.5f);
            }
            else
            {
                objTiltSlider_.SetActive(false);
            }
        }

        public void SetTiltValue()
        {
            // Copies the slider's current value into the control settings.
            GameManager.Instance.OptionInfo.Control.TiltSensitivity = tiltSlider_.value;
        }

        /// <summary>
        /// Eleven slots, one per control type index from 0 to 10. Each stays null until the
        /// creation coroutine fills it.
        /// </summary>
        private uControlItem[] item_ = new uControlItem[11];
    }
}
