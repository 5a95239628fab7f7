#define NO_DEBUG
using UnityEngine;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem.RaceResult
{
	//미션 실패 ...
	//강제 종료 슈팅존 미션 때 보여질 수 있음 
	public class uFail : MonoBehaviour
	{
		private void OnEnable()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_RESULT_FAIL);
		}
	}
}
