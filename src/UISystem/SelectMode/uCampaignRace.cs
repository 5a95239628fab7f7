/*
 * Campaign mode button: on Start it shows the user's current chapter and stage numbers through
 * CampaignModeDesc, and a click opens the chapter select popup.
 */
using UnityEngine;
using Revolt3;
using Revolt3.User;
using MyData.Data;
using static Revolt3.Constants;

namespace UISystem.SelectMode
{
	public class uCampaignRace : MonoBehaviour
	{
		[SerializeField]
		private UILabel labTitle_;
		[SerializeField]
		private UILabel labChapterStage_;

		private Data userData_;

		void Start()
		{
			Init();
		}
		
		public void Init()
		{
			userData_ = GameManager.Instance.UserData;

			// Init can be called again to refresh the numbers.
			labChapterStage_.text = 
				string.Format(STR.CampaignModeDesc, userData_.ProgressChapterNum.ToString(), userData_.ProgressStageNum.ToString());
		}

		public void OnClick_Mode()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHAPTER_SELECT);
		}
	}
}
