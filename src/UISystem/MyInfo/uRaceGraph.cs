/*
 * Shows a message with an optional completion bar. One Set overload fills the slider and a
 * percentage label, and the other shows only the message and hides both.
 */
using UnityEngine;

namespace UISystem.MyInfo
{
    public class uRaceGraph : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField]
		private UILabel labMsg_;

		[SerializeField]
		private UILabel labMsgSlider_;

		[SerializeField]
		private UISlider slider_;
        #endregion

        #region Local Functions
        public void Set(string _msg, float _sliderValue)
		{
			// Each widget is optional, and unassigned ones are skipped.
			if(labMsg_ != null)
				labMsg_.text = _msg;
			
			if(slider_ != null)
				slider_.value = _sliderValue;

			// The slider value from 0 to 1 is shown as a whole percent, e.g. 0.75 gives "75".
			if(labMsgSlider_ != null)
				labMsgSlider_.text = string.Format(Revolt3.Constants.STR.Completed, (_sliderValue*100).ToString("0"));
		}

		public void Set(string _msg)
		{
			if(labMsg_ != null)
				labMsg_.text = _msg;

			if(slider_ != null)
				slider_.gameObject.SetActive(false);

			if(labMsgSlider_ != null)
				labMsgSlider_.gameObject.SetActive(false);
		}
        #endregion
    } // End of Class : uRaceGraph
} // End of Namespace : UISystem.MyInfo
