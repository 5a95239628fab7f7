/*
 * Drives a two-state toggle built from two uRaceModeBtn objects: values 0 and 1 mark goOn or goOff
 * as the selected one and store that choice in SelectedType.
 */
using UISystem.Mode;
using Revolt3.Mode;
using UnityEngine;

namespace Multi {
	/// <summary>
	/// 통합적인 토글 버튼 틀
	/// </summary>
	public class uToggleBtn : MonoBehaviour {
		[SerializeField] uRaceModeBtn goOn;
		[SerializeField] uRaceModeBtn goOff;
		public int SelectedType;

		/// <summary>
		/// Unlike SetType, this shows the object and reapplies the selection without comparing it
		/// against SelectedType.
		/// </summary>
		public void Set(int _Type) {
			gameObject.SetActive(true);
			SetPlayType(_Type);
		}

		public void SetType(int _type) {
			if (SelectedType != _type) {
				SetPlayType(_type);
			}
		}

		/// <summary>
		/// Values other than 0 or 1 change nothing.
		/// </summary>
		void SetPlayType(int _type) {
			if (_type == 0) {
				goOn.Select(true);
				goOff.Select(false);
				SelectedType = 0;
			}
			else if (_type == 1) {
				goOn.Select(false);
				goOff.Select(true);
				SelectedType = 1;
			}
		}

		public void OnClick_On() {
			SetType(0);
		}

		public void OnClick_Off() {
			SetType(1);
		}

		public void Hide() {
			gameObject.SetActive(false);
		}
	}
}
