/*
 * Draws one chapter page of the chapter select scroll. SetChapterID switches the page between its
 * open and closed panels. For a real chapter it fills the number, the name (looked up by the key
 * "Chapter" plus the id) and the progress count, then sets up each stage button. The reward button
 * opens the chapter reward popup using the chapter's last stage.
 */
using UnityEngine;

using MyData.Data;
using static Revolt3.Constants;

namespace UISystem
{
    public class uChapter : MonoBehaviour
    {
        /// <summary>
        /// 챕터 라벨
        /// </summary>
        [SerializeField]
        UILabel label_ChapterID_;
        /// <summary>
        /// 챕터 이름
        /// </summary>
        [SerializeField]
        UILabel label_ChapterName_;
        /// <summary>
        /// 진행도
        /// </summary>
        [SerializeField]
        UILabel label_ProgressCount_;
        /// <summary>
        /// 스테이지 버튼들
        /// </summary>
        [SerializeField]
        public ChapterSelect.uStageItem[] stageBtnArray_;

        /// <summary>
        /// 오픈된 스테이지때 나오는 패널
        /// </summary>
        [SerializeField]
        GameObject objOpen_;
        /// <summary>
        /// 닫혀있을때 나오는 패널
        /// </summary>
        [SerializeField]
        GameObject objClose_;

        /// <summary>
        /// 챕터 넘버
        /// </summary>
        public int Index_ = 0;

        public void SetChapterID(int _chapterID)
        {
            // Setting the same id again does nothing, so the labels and buttons keep what they
            // showed.
            if (Index_ == _chapterID)
                return;

            Index_ = _chapterID;

            // Ids above CampaignChapterCount show only the closed panel and leave the labels and
            // buttons untouched. With a count of 5, id 6 is closed.
            if( Index_ > GlobalWeight_INT.CampaignChapterCount )
            {
                CloseChapter(true);
                return;
            } 
            else
            {
                CloseChapter(false);
            }

            //챕터 번호 텍스트
            label_ChapterID_.text = _chapterID.ToString();

            //챕터 이름 지정
            label_ChapterName_.text = DataManager.GetRV3_StringEnumTable("Chapter" + _chapterID).Desc;

            //챕터 진행도 설정
            if (Revolt3.GameManager.Instance.UserData.ProgressChapterNum > _chapterID)
            {
                // Chapters before the progress chapter read as full, such as 10/10 when StageCount
                // is 10. Later chapters read 0/10, and the current chapter reads
                // ProgressStageNum/10.
                label_ProgressCount_.text = GlobalWeight_INT.StageCount.ToString() + "/" + GlobalWeight_INT.StageCount.ToString();
            }
            else if(Revolt3.GameManager.Instance.UserData.ProgressChapterNum < _chapterID)
            {
                label_ProgressCount_.text = "0" + "/" + GlobalWeight_INT.StageCount.ToString();
            }
            else
            {
                label_ProgressCount_.text = Revolt3.GameManager.Instance.UserData.ProgressStageNum + "/" + GlobalWeight_INT.StageCount.ToString();
            }

            for (int i=0;i<stageBtnArray_.Length;i++)
            {
                // Stage numbers passed to the buttons are 1-based.
                stageBtnArray_[i].SetBtn(_chapterID, i + 1);
            }
        }

        public void CloseChapter(bool _close)
        {
            objClose_.SetActive(_close);
            objOpen_.SetActive(!_close);
        }

        public void OnClick_ChapterReward()
        {
            // The popup takes the last stage button's table and clear state, so stageBtnArray_
            // must not be empty.
            uPopupChapterReward.Value val = new uPopupChapterReward.Value(stageBtnArray_[stageBtnArray_.Length - 1].modeTable_, stageBtnArray_[stageBtnArray_.Length - 1].IsClear());
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHAPTER_REWARD, val);
        }
    }
}
