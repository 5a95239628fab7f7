/*
 * Runs the account form used either to create an account or, when bind_ is set, to bind one.
 * OnOpen casts the value to Value, loads the name filter table and calls Init. Init fills the
 * inputs and turns the field colliders on or off based on whether pid contains the facebook
 * constant and on bind mode. OnClick_Yes blocks repeat taps with IsClick_Done, validates through
 * CheckItem and then calls BindUser or CreateUser. Each validation failure or request error clears
 * IsClick_Done so the user can try again.
 */
namespace UISystem
{
	public class uPopupProfileRegistration : SubUIBase
	{
		public class Value : UIValueBase
		{
			public string pid;
			
			public string id_;
			
			public string email;
			
			public string nickname;
			
			/// <summary>
			/// Also makes IsHideParentUI return false, so the parent stays visible in bind mode.
			/// </summary>
			public bool bind_;
			
			public Value(string _pid, string _id, string _email, string _nickname, bool _bind = false)
			{
				pid = _pid;
				id_ = _id;
				email = _email;
				nickname = _nickname;
				bind_ = _bind;
			}
		}
		[UnityEngine.SerializeField]	private UIInput userName_;
		[UnityEngine.SerializeField]	private UIInput userEmail_;
		[UnityEngine.SerializeField]	private UIInput userPassword_;
		[UnityEngine.SerializeField]	private UISystem.ProfileRegistration.uNationInfo nationInfo_;
		[UnityEngine.SerializeField]	private UISystem.ProfileRegistration.uLanguageInfo languageInfo_;
		[UnityEngine.SerializeField]	private UnityEngine.GameObject goPassword_;
		[UnityEngine.SerializeField]	private UnityEngine.BoxCollider coll_userName_;
		[UnityEngine.SerializeField]	private UnityEngine.BoxCollider coll_userEmail_;
		/// <summary>
		/// Set in OnOpen from the opening value, which must be a Value instance; Init and the
		/// submit paths read it directly.
		/// </summary>
		private Value myValue_;
		
		private MyData.Data.RV3_FilterLanguage[] nameFilter_;
		
		/// <summary>
		/// Set by the first Yes tap. While it is set, both Yes and No do nothing.
		/// </summary>
		private bool IsClick_Done;
		
		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_PROFILE_REGISTRATION;
		}
		
		public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
		{
			myValue_ = (Value)_value;
			nameFilter_ = MyData.Data.DataManager.GetRV3_FilterLanguages();
			Init();
			return base.OnOpen(_value);
		}
		
		public override bool IsHideParentUI()
		{
			if(myValue_ != null && myValue_.bind_)
			{
				return false;
			}
			return true;
		}
		
		private void Init()
		{
			// Spaces are stripped because CheckItem rejects names containing them, e.g. "Road
			// Runner" becomes "RoadRunner".
			if(myValue_.nickname != null && myValue_.nickname.Contains(" "))
			{
				userName_.value = myValue_.nickname.Replace(" ", string.Empty);
			}
			else
			{
				userName_.value = myValue_.nickname;
			}
			userEmail_.value = myValue_.email;
			nationInfo_.Init();
			languageInfo_.Init();
			// For facebook accounts the password row is hidden and filled with the email. The
			// email field is locked only when the email has more than one character.
			if(myValue_.pid.Contains(Revolt3.Constants.facebook))
			{
				userPassword_.value = myValue_.email;
				userName_.isSelected = true;
				coll_userName_.enabled = true;
				if(myValue_.email != null && myValue_.email.Length > 1)
				{
					coll_userEmail_.enabled = false;
				}
				goPassword_.SetActive(false);
			}
			else
			{
				// When binding, fields that already hold a value are locked and empty ones stay
				// editable.
				if(myValue_.bind_)
				{
					if(myValue_.nickname == null || myValue_.nickname.Length == 0)
					{
						coll_userName_.enabled = true;
					}
					else
					{
						coll_userName_.enabled = false;
					}
					if(myValue_.email == null || myValue_.email.Length == 0)
					{
						coll_userEmail_.enabled = true;
					}
					else
					{
						coll_userEmail_.enabled = false;
					}
				}
				else
				{
					coll_userName_.enabled = true;
					coll_userEmail_.enabled = true;
				}
				// Focus goes to the email field when it is empty, otherwise to the password field.
				if(userEmail_.value.Equals(string.Empty))
				{
					userEmail_.isSelected = true;
				}
				else
				{
					userPassword_.isSelected = true;
				}
				goPassword_.SetActive(true);
			}
		}
		
		private bool CheckItem()
		{
			// Every account's email is checked; the password and name checks below apply only to
			// accounts that are not facebook.
			if(!Revolt3.Constants.CheckEmail(userEmail_.value))
			{
				uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error,Revolt3.Constants.STR.Invalid_Email,null);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK,value);
				IsClick_Done = false;
				return false;
			}
			if(!myValue_.pid.Contains(Revolt3.Constants.facebook))
			{
				if(!Revolt3.Constants.CheckPassword(userPassword_.value))
				{
					uMsgBox_Ok.Value value2 = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error,Revolt3.Constants.STR.Invalid_Password,null);
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK,value2);
					IsClick_Done = false;
					return false;
				}
				// Rejects an empty name.
				if(1 > userName_.value.Length)
				{
					uMsgBox_Ok.Value value3 = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error,Revolt3.Constants.STR.Invalid_Character,null);
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK,value3);
					IsClick_Done = false;
					return false;
				}
				if(userName_.value.Contains(" "))
				{
					uMsgBox_Ok.Value value4 = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error,Revolt3.Constants.STR.Invalid_Character,null);
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK,value4);
					IsClick_Done = false;
					return false;
				}
				// Each filter entry is compared to the whole name with string.Equals; the first
				// match rejects it.
				string nameLower = userName_.value;
				for(int i=0; i<nameFilter_.Length; ++i)
				{
					if(nameLower.Equals(nameFilter_[i].FilterLanguage))
					{
						uMsgBox_Ok.Value value5 = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error,Revolt3.Constants.STR.Invalid_Character,null);
						UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK,value5);
						IsClick_Done = false;
						return false;
					}
				}
			}
			return true;
		}
		
		private void CreateUser()
		{
			// The login name is the email, or id_ for facebook accounts.
			string username = userEmail_.value;
			if(myValue_.pid.Contains(Revolt3.Constants.facebook))
			{
				username = myValue_.id_;
			}
			Revolt3.NetworkManager.Instance.CreateUser(username, userPassword_.value, myValue_.pid, userName_.value, nationInfo_.MyNation.ToString(), userEmail_.value, delegate(Revolt3.NetworkManager.HttpResult _err)
			{
				if(_err == Revolt3.NetworkManager.HttpResult.Ok)
				{
					AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.LOGIN.ToString(), eANAL_LABEL.RALVANEX.ToString(), 1f);
					// On success it stores FirstLogin and the chosen language, closes every sub UI
					// and then loads the lobby objects. IsClick_Done stays set on this path.
					UnityEngine.PlayerPrefs.SetInt("FirstLogin", 1);
					MyData.Data.DataManager.SetMyLanguage(languageInfo_.myLanguage_);
					UIManager.Instance.CloseSubUIAll(null,null);
					uLoadLobby.Instance.LoadObjects();
				}
				else
				{
					UIManager.OpenErrorPopup(_err);
					IsClick_Done = false;
				}
			});
		}
		
		private void BindUser()
		{
			// Sends the email, password, name and nation to PlatformBind.
			Revolt3.NetworkManager.Instance.PlatformBind(Revolt3.Constants.dorsaren, 1, userEmail_.value, userPassword_.value, userName_.value, nationInfo_.MyNation.ToString(), delegate(Revolt3.NetworkManager.HttpResult _err, string _errMsg)
			{
				if(_err == Revolt3.NetworkManager.HttpResult.Ok)
				{
					// On success it stores the language and calls CloseSubUI with a count of 2 and
					// a request to open the my-info popup.
					IsClick_Done = false;
					MyData.Data.DataManager.SetMyLanguage(languageInfo_.myLanguage_);
					OpenSubUIValue openSubUIValue = new OpenSubUIValue(eSubUI.SU_POPUP_MYINFO,null);
					UIManager.Instance.CloseSubUI(2,openSubUIValue);
				}
				else
				{
					UIManager.OpenErrorPopup(_err);
					IsClick_Done = false;
				}
			});
		}
		
		public void OnClick_Yes()
		{
			if(IsClick_Done)
			{
				return;
			}
			// Set before validation so a second tap is ignored while a request is pending.
			// CheckItem clears it again when validation fails.
			IsClick_Done = true;
			if(CheckItem())
			{
				if(myValue_.bind_)
				{
					BindUser();
				}
				else
				{
					CreateUser();
				}
			}
		}
		
		public void OnClick_No()
		{
			// Closing is blocked while a submit is in progress.
			if(IsClick_Done)
			{
				return;
			}
			OnBtnClose();
		}
	}
}
