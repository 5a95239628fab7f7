/*
 * Campaign stage button that works out from the user's progress whether its stage is cleared, the
 * next playable one or still locked. It then colors its icon and path sprites to match. SetBtn
 * must run first: it loads the mode table and sets the state, and both SetStageIcon and
 * OnOpenCampaignMode read these. A tap opens the campaign popup for the next playable stage. It
 * shows a cleared message for finished stages and does nothing for locked ones, unless the game is
 * already in campaign entry.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace UISystem.ChapterSelect
{
	public class uStageItem : MonoBehaviour
	{
		public RV3_CampaignModeTable modeTable_
		{
			get;
			protected set;
		}

		[SerializeField] protected UISprite[] sprPath_ = null;

		[SerializeField] protected UISprite sprClear_ = null;
		[SerializeField] protected GameObject objEFClear_ = null;

        protected int chapterNum_;
        protected int stageNum_;

        protected eTrackType trackType_;

		protected eState myState_;

		protected bool isNormalStage_ = true;

		protected enum eState
		{
			NotClear,
			Unlock,
			Clear,
		}

		public virtual void SetBtn(int _chapterNum, int _stageNum)
		{
			chapterNum_ = _chapterNum;
			stageNum_ = _stageNum;

            modeTable_ = DataManager.GetRV3_CampaignModeTable(Values.MakeCampaignModeIndex(chapterNum_, stageNum_));
            RV3_TrackTable track = DataManager.GetRV3_TrackTable(modeTable_.TrackIDSpeed);

            trackType_ = track.TrackType;

            int nowPChap = GameManager.Instance.UserData.ProgressChapterNum;
            int nowPStage = GameManager.Instance.UserData.ProgressStageNum;

            // A finished campaign counts as progress at the last chapter's last stage, so every
            // stage lands in the Clear state.
            if (GameManager.Instance.IsCampaignClear)
            {
                nowPChap = Constants.GlobalWeight_INT.CampaignChapterCount;
                nowPStage = Constants.GlobalWeight_INT.StageCount;
            }

            // Hidden by default; SetStageIcon turns the effect on only for the Unlock state.
            objEFClear_.SetActive(false);
            // 클리어한 챕터에 대한 처리
            if (nowPChap > _chapterNum) // 지금 선택한 챕터가 내가 클리어한 챕터면
            {
                myState_ = eState.Clear;
            }
            else if (nowPChap == _chapterNum) // 내가 현재 깨가고있는 챕터면
            {
                // Progress stage is the last cleared stage: at stage 3 of this chapter, stages 1
                // to 3 are Clear, stage 4 is Unlock and stage 5 onward is NotClear.
                if (_stageNum > (nowPStage + 1))
                {
                    myState_ = eState.NotClear;
                }
                else if (_stageNum == nowPStage + 1)
                {
                    myState_ = eState.Unlock;
                }
                else if (_stageNum < nowPStage + 1)
                {
                    myState_ = eState.Clear;
                }
            }
            // 이 조항은 다음 챕터로 넘어가있을 때 
            // 이전 챕터 마지막 스테이지를 공개해줄 때 발동 챕터를 못눌러서 이전 마지막 스테이지를 못 볼 때
            else if (nowPStage == Constants.GlobalWeight_INT.StageCount && _stageNum == 1 && _chapterNum - nowPChap == 1
                        || _stageNum == 1 && _chapterNum == 1)
            {
                myState_ = eState.Unlock;
            }
            else
            {
                myState_ = eState.NotClear;
            }
            SetStageIcon();
		}

		public bool IsClear()
		{
			return myState_ == eState.Clear;
		}

        protected virtual void SetStageIcon()
        {
            // Onroad tracks and all other track types use different sprite names in both cleared
            // and uncleared states.
            if (myState_ == eState.Clear)
            {
                if (trackType_ == eTrackType.Onroad)
                    sprClear_.spriteName = "icon_stage-n_on";
                else
                    sprClear_.spriteName = "icon_stage-off_on";
                sprClear_.color = Values.chapterBtnClear;
                for (int i = 0; i < sprPath_.Length; i++)
                    sprPath_[i].color = Values.chapterPathClear;
            }
            else
            {
                if (trackType_ == eTrackType.Onroad)
                    sprClear_.spriteName = "icon_2";
                else
                    sprClear_.spriteName = "icon_2_Offload";

                // Unlock shares the cleared path color but keeps the uncleared icon, with the
                // highlight effect shown.
                if (myState_ == eState.NotClear)
                    sprClear_.color = Values.chapterBtnNotClear;
                else
                {
                    sprClear_.color = Values.chapterBtnUnlock;
                    objEFClear_.SetActive(true);
                }

                for (int i = 0; i < sprPath_.Length; i++)
                {
                    if (myState_ == eState.NotClear)
                        sprPath_[i].color = Values.chapterPathNotClear;
                    else
                        sprPath_[i].color = Values.chapterPathClear;
                }
            }
        }

		public virtual void OnOpenCampaignMode()
		{
			// During campaign entry the popup opens whatever this stage's state is.
			if(GameManager.Instance.IsCampaignEnter)
			{
				uPopupMode_Campaign.CampaignModeValue value = new uPopupMode_Campaign.CampaignModeValue(modeTable_, false);
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN, value);
				return;
			}

			if (myState_ == eState.Unlock)
			{
				uPopupMode_Campaign.CampaignModeValue value = new uPopupMode_Campaign.CampaignModeValue(modeTable_, false);
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN, value);
			}
			else if(myState_ == eState.Clear)
			{
				// A tap on a NotClear stage falls through both branches and opens nothing.
				uMsgBox_Ok.Value uValue = new uMsgBox_Ok.Value(Constants.STR.ClearedMsg_Title, Constants.STR.ClearedMsg_Msg, null);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, uValue);
			}
		}
	}
}
