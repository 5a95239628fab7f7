/*
 * Shows a count in a badge that is hidden below 1. Counts of 10 or more widen the box to at least
 * 30, and smaller counts cap it at 20.
 */
namespace UISystem.Lobby {

	using UnityEngine;

	public class uIconNumberBox : MonoBehaviour {
		[SerializeField] UISprite numberBox_ = null;
		[SerializeField] UILabel labValue_ = null;
		
		public void Set(int _count) {
			labValue_.text = _count.ToString();
			if (_count < 1) {
				gameObject.SetActive(false);
			} else {
				gameObject.SetActive(true);
			}

			// The label is recentred only when the width changes. For example, width 30 puts it at
			// x 15.
			if (_count < 10) {
				if (numberBox_.width > 20) {
					numberBox_.width = 20;
					labValue_.transform.localPosition = new Vector3(numberBox_.width * 0.5f, 1f, 0f);
				}
			} else {
				if (numberBox_.width < 30) {
					numberBox_.width = 30;
					labValue_.transform.localPosition = new Vector3(numberBox_.width * 0.5f, 1f, 0f);
				}
			}
		}
	}
}
