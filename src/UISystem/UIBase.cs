using UnityEngine;
using System.Collections;

namespace UISystem
{
	/// <summary>
	/// Base for all screens. The GameObject and Transform are cached on first use instead of in
	/// Awake.
	/// </summary>
	public abstract class UIBase : MonoBehaviour
	{
		/**
		 * Private variables
		 */
		private GameObject	go_		= null;

		protected Transform trans_	= null;
		/**
		 * Public methods
		 */
        public void EnableUI()
        {
            if(go_ == null)
                go_ = gameObject;
            go_.SetActive(true);
        }

        public void DisableUI()
        {
            if(go_ == null)
                go_ = gameObject;
            go_.SetActive(false);
        }



		// Open 코루틴이 실행 됩니다.
		public virtual IEnumerator OnOpen(UIValueBase _value)	{ yield return null;	}

		// Close 코루틴이 실행 됩니다.
		public virtual IEnumerator OnClose()					{ yield return null;	}

		// Open의 중첩을 방지하기 위해 만들어진 Open 함수 입니다.
		// Main UI에서만 중첩을 방지하기 위해 따로 빼놨습니다.
		public virtual IEnumerator OnReopen()					{ yield return null;	}

		// 부모 UI를 끌 것인지 판단하는 함수 입니다.
		public virtual bool IsHideParentUI()					{	return false;		}

		// trans(Sub Ui Home 하위 Object Transform)의 부모를 지정합니다.
		public void SetParent(Transform _parent)
		{
			// trans_ is only set here, so SetParent must run before SetPopupBg, which reads
			// trans_.parent.
			if(trans_ == null)
				trans_ = transform;
			
			// Reset local values so the UI sits at the parent's origin at unit scale, whatever its
			// previous parent was.
			trans_.parent = _parent;
			trans_.localPosition = Values.vector3Zero_;
			trans_.localRotation = Values.rotateZero_;
			trans_.localScale = Values.vector3One_;
		}

		// OnClose가 호출되면 DestroyObject의 실행여부를 판단합니다.
		public virtual bool IsDestroyAtClose()				{	return true;	}

		// UI Close 버튼이 눌리면 OnBtnClose가 호출됩니다.
		public virtual void OnBtnClose()					{}

		// ESC 버튼이 눌리면 OnKeyEscape가 호출됩니다.
		public virtual void OnKeyEscape()					{}
	}

    public class MainUIBase : UIBase
    {
        public virtual eMainUI GetUIType() { return eMainUI.MU_NONE; }

        public override void OnBtnClose()
        {
            UIManager.Instance.CloseMainUI(1);
        }

        public override void OnKeyEscape()
        {
            // Escape is ignored while the waiting indicator is shown.
            if (uWaiting.activeSelf) return;

            uExitMenu.Instance.Event_CancelBtn();
        }
    }

    /// <summary>
    /// Pairs a screen id with its optional open argument, which may be null.
    /// </summary>
    public class OpenSubUIValue
    {
        public eSubUI subUI_;
        public UIValueBase subUIValue_;

        public OpenSubUIValue(eSubUI _subUI, UIValueBase _value = null)
        {
            subUI_ = _subUI;
            subUIValue_ = _value;
        }
    }

    public class OpenMainUIValue
    {
        public eMainUI mainUI_;
        public UIValueBase mainUIValue_;

        public OpenMainUIValue(eMainUI _mainUI, UIValueBase _value = null)
        {
            mainUI_ = _mainUI;
            mainUIValue_ = _value;
        }
    }

	public class SubUIBase : UIBase
	{
		// 이건 Root안에 있는 Sub UI항목인지 확인하기 위해 사용 됩니다.
		// 구조상 Root의 UISystemSubUIList list에 추가한 순서 대로 SubUIIndex_가 들어가게 됩니다.
		[HideInInspector]
		public int SubUIIndex_;

		public virtual eSubUI GetUIType()							{	return eSubUI.SU_NONE;			}

		public override void OnBtnClose()
		{
			UIManager.Instance.CloseSubUI(1, null);
		}

		public virtual void OnBtnCloseAll()
		{
			UIManager.Instance.CloseSubUIAll(null, null);
		}

		public override void OnKeyEscape()
		{
			if (uWaiting.activeSelf) return;

            // During a tutorial, escape goes to the empty base handler, so it does nothing.
            if (Revolt3.Library.Singleton<uTutorialMgr>.Instance.OnGoingTutorial() == true)
            {
                base.OnKeyEscape();
                return;
            }

			OnBtnClose();
		}

		public void SetPopupBg(UISprite _bg)
		{
			// Puts the background beside this UI under the same parent. ParentHasChanged lets the
			// widget pick up its new parent.
			_bg.cachedTransform.parent = trans_.parent;
			_bg.ParentHasChanged();
			if(!_bg.cachedGameObject.activeSelf)
				_bg.cachedGameObject.SetActive(true);
		}



	}
}
