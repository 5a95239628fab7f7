/*
 * Shows one of several tutorial description panels and pauses game time while it is open. Opening
 * activates only the panel whose index matches the passed id and hides every web panel. Closing
 * restores the saved time scale and asks the stage to open its tutorial.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using MyData;

namespace UISystem
{
    public class uTutorial_Guide_Desc : SubUIBase
    {
        /**
		 * Private variables
		 */
        TutorialGuideDescUIValue value_ = null;

        [SerializeField]
        private GameObject[] descs_;

        [SerializeField]
        private GameObject[] WEB_descs_;

        private float oldTimeScale = 1.0f;
        /**
		 * Public methods
		 */
        public override eSubUI GetUIType() { return eSubUI.SU_TUTORIAL_GUIDE_DESC; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            value_ = _value as TutorialGuideDescUIValue;
            ShowDesc();
            // The current scale is saved before pausing so OnClose can put back whatever scale was
            // in effect.
            oldTimeScale = Time.timeScale;
            Time.timeScale = 0.0f;
            return base.OnOpen(_value);
        }

        private void ShowDesc()
        {
            // A missing or wrong-typed value, or a negative id, leaves every panel as it was set
            // in the scene.
            if (value_ == null || value_.showId_ < 0)
            {
                return;
            }

            for (int i = 0; i < descs_.Length; ++i)
            {
                // An id past the end of the array deactivates every panel, e.g. id 5 with three
                // panels shows none.
                descs_[i].SetActive(i == value_.showId_);
            }

            for (int i = 0; i < WEB_descs_.Length; i++)
                WEB_descs_[i].SetActive(false);
        }

        public override IEnumerator OnClose()
        {
            Time.timeScale = oldTimeScale;
            if (uStage.Instance != null)
            {
                uStage.Instance.OpenTutorial();
            }
            return base.OnClose();
        }
    }

    public class TutorialGuideDescUIValue : UIValueBase
    {
        public int showId_;

        public TutorialGuideDescUIValue(int _showId)
        {
            showId_ = _showId;
        }
    }
}
