/*
 * Boss stage button that reuses the middle-boss setup, then draws a 70-pixel ring coloured by the
 * speed track's type and loads the boss portrait. Its SetStageIcon replaces the base version
 * instead of calling it.
 */
using UnityEngine;
using Revolt3;
//using Proud;
using MyData.Data;

namespace UISystem.ChapterSelect
{
	public class uStageBossItem : uStageMiddleBossItem
	{
        [SerializeField] private MyUITexture texBossIcon_ = null;

        [SerializeField] private UISprite sprRing_ = null;
        
		public override void SetBtn(int _chapterNum, int _stageNum)
		{
            isNormalStage_ = false;
            base.SetBtn(_chapterNum, _stageNum);

			RV3_TrackTable track = DataManager.GetRV3_TrackTable(modeTable_.TrackIDSpeed);

            sprRing_.spriteName = "img_boss-ring-01";
            sprRing_.width = sprRing_.height = 70;
            
            // Track types other than Onroad and Offroad keep the ring's current colour.
            switch (track.TrackType)
            {
				case eTrackType.Onroad:
                    sprRing_.color = new Color(0.33f, 0.82f, 0.08f); break;
				case eTrackType.Offroad:
                    sprRing_.color = ColorRingOffRoad; break;
            }

            texBossIcon_.mainTexture = ResourceManager.Instance.LoadCharIcon(modeTable_.BossImage);
		}

        protected override void SetStageIcon()
        {
            // Cleared stages colour every path sprite as clear and leave the clear effect as it
            // is. Otherwise the effect shows only for Unlock, and paths use the not-clear colour
            // only for NotClear.
            if(myState_ == eState.Clear)
            {
                for (int i = 0; i < sprPath_.Length; i++)
                    sprPath_[i].color = Values.chapterPathClear;
            }
            else
            {
                objEFClear_.SetActive(myState_ == eState.Unlock);
                for (int i = 0; i < sprPath_.Length; i++)
                    sprPath_[i].color = (myState_ == eState.NotClear) ? Values.chapterPathNotClear : Values.chapterPathClear;
            }

            sprClear_.spriteName = "bg_stage-b-on";
            sprClear_.MakePixelPerfect();
        }
    }
}
