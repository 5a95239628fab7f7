using UnityEngine;
using Revolt3;
using Revolt3.User;
using MyData.Data;
using static Revolt3.Constants;

namespace UISystem.ProfileRegistration
{
	public class uLanguageInfo : MonoBehaviour
	{
		[SerializeField]
		private MyUIPopupList	listLanguage_;
		[SerializeField]
		private UILabel			labLanguage_;

		private MyData.Data.RV3_LanguageTable[]	language_;
		public	SystemLanguage	myLanguage_ { get; private set; }
		public int			selectIndex_ { get; private set; }


		public void Init()
		{
			//지원하는 언어 테이블
			language_ = MyData.Data.DataManager.GetRV3_LanguageTables();

			myLanguage_ = Application.systemLanguage;
			Debug.Log("!!! Application.systemLanguage = " + Application.systemLanguage);

			//디바이스 os언어가 뭔지 체크해서, 지원하는 언어가 없으면
			if (DataManager.GetRV3_LanguageTable((int)myLanguage_) == null)
			{
				//기본 언어인 영어로 설정
				myLanguage_ = SystemLanguage.English;
			}

			//나의 국가 인덱스, 리스트
			int	myIndex = 0;	//지원하는 나라셋 중 내 국가는 몇번
			int	index = 0;
			for (int i = 0; i < language_.Length; i++)
			{
				listLanguage_.AddItem(language_[i].LanguageName);

				//내가 설정한 언어면 index
				if (language_[i].ID == (int)myLanguage_)
				{
					myIndex = index;
				}

				index++;
			}

			//내 국가로 Select
			OnSelect(myIndex);
		}
		private void OnSelect(int _index)
		{
			//index
			selectIndex_ = _index;
			//language
			myLanguage_ = (SystemLanguage)language_[selectIndex_].ID;
			//UI
			listLanguage_.value = language_[selectIndex_].LanguageName;
		}

		public void Select()
		{
			OnSelect(listLanguage_.SelectedItemIndex);
		}
	}
}
