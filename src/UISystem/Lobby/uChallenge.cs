/*
 * Backs a lobby challenge widget: SetTimer writes hour, minute and second into three labels,
 * SetCount updates a count icon and shows its fade effect only for positive counts, and a click
 * opens the daily mission sub-UI.
 */
namespace UISystem.Lobby {

	//using Revolt3.ChallengeMode;

	using UnityEngine;

	public class uChallenge : MonoBehaviour {

		[SerializeField] UILabel labTimeHour_ = null;
		[SerializeField] UILabel labTimeMin_ = null, labTimeSec_ = null;
		[SerializeField] uIconNumberBox iconCount_ = null;
		[SerializeField] TweenAlpha twnEffect_ = null;



		public void SetTimer(int _hour, int _min, int _sec) {
			labTimeHour_.text = _hour.ToString();
			labTimeMin_.text = _min.ToString();
			labTimeSec_.text = _sec.ToString();
		}
		public void SetCount(int _count) {
			iconCount_.Set(_count);
			// Zero or negative counts hide the effect; any positive count rewinds the tween before
			// playing, so the fade restarts on every call.
			if (_count < 1) {
				twnEffect_.gameObject.SetActive(false);
			} else {
				twnEffect_.gameObject.SetActive(true);
				twnEffect_.ResetToBeginning();
				twnEffect_.PlayForward();
			}
		}

		public void OnClickChallenge() {
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILYMISSION, null);
		}
	}
}
