// Which tutorial popup a ShowTutorialGuide trigger stands for (SU_TUTORIAL_GUIDE or SU_TUTORIAL_GUIDE_DESC).
public enum eTutorialPopupType
{
	GUIDE,
	GUIDE_DESC,
}
