/*
 * Drives a start-countdown light display made of paired left/right LED sprites, a message label
 * and a button that appears once the count is over. Init must run before each start to put every
 * LED back to the off sprite, hide the button and message panel, rewind the fade and re-enable
 * input. SetSignal and SetSignalMsg then advance the display step by step. SetOff starts a
 * fade-out, and the finish callback registered in Awake hides the button and clears IsEnable,
 * which blocks SetSignal until the next Init.
 */
using UnityEngine;

namespace Revolt3.UI.Stage
{
    public class uStartSignal : MonoBehaviour
    {
        public bool IsEnable = true;

        [SerializeField]
        private GameObject objBtn_;
        [SerializeField]
        private TweenAlpha btnOff_;
        [SerializeField]
        private BoxCollider collider_;
        [SerializeField]
        private UIPanel panelArea_;
        [SerializeField]
        private UILabel labMsg_;
        [SerializeField]
        private UISprite[] ledLeft_;
        [SerializeField]
        private UISprite[] ledRight_;

        /// <summary>
        /// Makes SetOff start the fade only once per Init; Init clears it again.
        /// </summary>
        private bool IsSetOff = false;

        private string signalOff_ = "Start00";
        private string[] signalOn_ = new string[] { "Start03", "Start02", "Start01" };
        
        private void Awake()
        {
            // The callback runs when the fade completes, so IsEnable stays true and SetSignal
            // keeps working while the fade is still playing.
            btnOff_.AddOnFinished(() =>
            {
                IsEnable = false;
                objBtn_.SetActive(false);
            });
        }

        public void Init()
        {
            IsEnable = true;
            IsSetOff = false;

            collider_.enabled = true;

            objBtn_.SetActive(false);
            panelArea_.cachedGameObject.SetActive(false);

            btnOff_.ResetToBeginning();
            // Loops over ledLeft_'s length and indexes ledRight_ with the same i, so ledRight_
            // needs at least as many entries as ledLeft_.
            for (int i = 0; i < ledLeft_.Length; ++i)
            {
                UISprite left = ledLeft_[i];
                string off = signalOff_;
                ledRight_[i].spriteName = off;
                left.spriteName = off;
            }
        }


        public void SetOff()
        {
            if (IsSetOff)
                return;
            IsSetOff = true;

            collider_.enabled = false;

            btnOff_.ResetToBeginning();
            btnOff_.PlayForward();
        }

        public void SetSignal(int _count)
        {
            if (!IsEnable)
                return;

            // Counts 1 to 3 light one LED pair at index count-1. For example, count 2 gives index
            // 1 and "Start02", and count 3 gives index 2 and "Start01". So both LED arrays need at
            // least three entries. A count above 3 only shows the button, and 0 or less changes
            // nothing.
            if (_count > 3)
            {
                objBtn_.SetActive(true);
            }
            else if (_count > 0)
            {
                --_count;

                UISprite left = ledLeft_[_count];
                string on = signalOn_[_count];
                ledRight_[_count].spriteName = on;
                left.spriteName = on;
            }
        }
        public void SetSignalMsg(int _count)
        {
            // Only 2 and 0 do anything. Count 2 sets the ready text and reveals the panel that
            // Init hid. Count 0 swaps the text without touching the panel. Any other count leaves
            // the label as it is.
            if (_count == 2)
            {
                labMsg_.text = Revolt3.Constants.STR.StartBtn_GetReady;
                panelArea_.cachedGameObject.SetActive(true);
            }
            else if (_count == 0)
            {
                labMsg_.text = Revolt3.Constants.STR.StartBtn_BoosterNow;
            }
        }
    }
}
