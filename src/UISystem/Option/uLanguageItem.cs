/*
 * Row of language buttons. Awake sizes id_ to match btn_. Set fills a slot with a language id and
 * label text. CheckMyLanguage styles the slot matching the current language as selected. The two
 * click handlers pass slot 0's or slot 1's id to callback_.
 */
using UnityEngine;

namespace UISystem.Option
{
    public class uLanguageItem : MonoBehaviour
    {
        [SerializeField]
        private Btn_NGUIEvent[] btn_ = null;
        [SerializeField]
        private UILabel[] labBtn_ = null;

        private int[] id_ = null;

        public DelegateInt callback_ = null;

        private void Awake()
        {
            // One id per button, so slot numbers index btn_, labBtn_ and id_ alike; Set and the
            // handlers need Awake to have run.
            id_ = new int[btn_.Length];
        }

        public void Set(int _slot, int _id, string _title)
        {
            // Slots past the button count are ignored: with two buttons, slot 2 returns without
            // change.
            if(_slot >= btn_.Length)
                return;

            id_[_slot] = _id;
            labBtn_[_slot].text = _title;
        }

        public void CheckMyLanguage(int _slot, int _myLanguage)
        {
            SetButton(btn_[_slot], id_[_slot] == _myLanguage);
        }

        private void SetButton(Btn_NGUIEvent _btn, bool _selected)
        {
            // The current language's button is disabled so it can't be picked again, and its
            // disabled image shows the selected style; other buttons are re-enabled.
            if(_selected == true)
            {
                _btn.NormalImg = "BtnSet05_N";
                _btn.PressImg = "BtnSet05_H";
                _btn.DisableImg = "BtnSet05_N";
                _btn.Disable();
            }
            else
            {
                _btn.NormalImg = "BtnSet01_N";
                _btn.PressImg = "BtnSet01_H";
                _btn.DisableImg = "BtnSet_Disable";
                _btn.Enable();
            }

        }

        /// <summary>
        /// Only slots 0 and 1 have click handlers here.
        /// </summary>
        public void OnClick_Btn1()
        {
            callback_(id_[0]);
        }

        public void OnClick_Btn2()
        {
            callback_(id_[1]);
        }
    }
}
