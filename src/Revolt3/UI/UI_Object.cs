/*
 * Small UI widgets built on NGUI components, each filling labels, sprites and textures from values
 * passed in by callers. uDropDown shows and hides a choice panel with a scale tween and keeps the
 * chosen index in selectType_. uList clones its first item to fit a string array, and uListItem
 * routes each click back to one callback with the item's slot. uFriendName and uTimer both turn a
 * count of remaining seconds into an end moment on the realtime clock and format it as day/hour or
 * hour/minute pairs; uTimer also refreshes itself every half second and calls onFinished when time
 * runs out. uLevel, uRank and uReward show a level fill, a placing text and a counted-up reward
 * value.
 */
using MyData.Data;
//using Revolt3.MActor;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssetBundles;
using UISystem.UserInfo;

namespace Revolt3.UI
{
    //---------------------------------------------------------------------------------
    //	uDropDown
    //---------------------------------------------------------------------------------
    public class uDropDown : MonoBehaviour
    {
        /// <summary>
        /// Sets the arrow rotation for the open and closed states; the two values give opposite
        /// rotations.
        /// </summary>
        public enum eType
        {
            Up,
            Down,
        }


        [SerializeField]
        eType Type;

        [SerializeField]
        UIPanel panelType_;

        [SerializeField]
        TweenScale twScale_;

        [SerializeField]
        MyUIButton[] btn_;

        [SerializeField]
        UILabel[] btnTitles;

        [SerializeField]
        UILabel labSelectType_;

        [SerializeField]
        GameObject ArrowIcon;

        /// <summary>
        /// Index of the chosen entry; it indexes btnTitles when a choice is made and picks the
        /// highlighted button when the panel opens.
        /// </summary>
        public int selectType_;
        /// <summary>
        /// True while the panel is shown; a second OnClick_Open while open closes the panel by
        /// reselecting the current entry.
        /// </summary>
        bool IsOpen;

        void Start()
        {
            // Puts the choice panel three depth steps above the enclosing panel so it draws on
            // top; with no UIPanel on this object or a parent, reading depth throws.
            panelType_.depth = GetComponentInParent<UIPanel>().depth + 3;
            // Starts hidden; OnClick_Open activates it before the tween plays.
            panelType_.cachedGameObject.SetActive(false);
        }

        /// <summary>
        /// Up turns the arrow 180 degrees about Z and Down leaves it unrotated.
        /// </summary>
        Quaternion Up = Quaternion.Euler(0, 0, 180);
        Quaternion Down = Quaternion.Euler(0, 0, 0);
        public void OnClick_Open()
        {
            if (!IsOpen)
            {
                IsOpen = true;

                SetButton(selectType_);

                panelType_.cachedGameObject.SetActive(true);
                // Removes the TweenFinished handler left by the last close; without this the
                // forward play would call it on completion and hide the panel right after opening.
                twScale_.onFinished.Clear();
                twScale_.PlayForward();
                // While open, the arrow takes the rotation opposite to the dropdown's type, and
                // TweenFinished turns it back on close.
                if (Type == eType.Up)
                {
                    ArrowIcon.transform.localRotation = Down;
                }
                else
                {
                    ArrowIcon.transform.localRotation = Up;
                }
            }
            else
            {
                OnClick_Selected(selectType_);
            }
        }
        /// <summary>
        /// Used by the option buttons and by OnClick_Open; _SelectType must be a valid btnTitles
        /// index or this throws. The panel stays visible until the reverse tween ends.
        /// </summary>
        public void OnClick_Selected(int _SelectType)
        {
            selectType_ = _SelectType;
            IsOpen = false;

            labSelectType_.text = btnTitles[_SelectType].text;

            // SetOnFinished replaces any handler, so TweenFinished runs once when the reverse
            // scale completes.
            twScale_.SetOnFinished(TweenFinished);
            twScale_.PlayReverse();
        }

        void TweenFinished()
        {
            twScale_.onFinished.Clear();
            panelType_.cachedGameObject.SetActive(false);
            if (Type == eType.Up)
            {
                ArrowIcon.transform.localRotation = Up;
            }
            else
            {
                ArrowIcon.transform.localRotation = Down;
            }
        }

        /// <summary>
        /// Slots at or beyond the button count are ignored; a negative slot is not checked and
        /// throws.
        /// </summary>
        public void SetStateBtn(int _Slot, bool _IsEnabled)
        {
            if (_Slot < btn_.Length)
            {
                btn_[_Slot].isEnabled = _IsEnabled;
            }
        }

        /// <summary>
        /// Enables the first _Slot buttons and disables the rest; for example _Slot 2 with four
        /// buttons enables 0 and 1 and disables 2 and 3.
        /// </summary>
        public void SetDisibleBtns(int _Slot)
        {
            for (int i = 0; i < btn_.Length; i++)
            {
                if (i < _Slot)
                {
                    btn_[i].isEnabled = true;
                }
                else
                {
                    btn_[i].isEnabled = false;
                }
            }
        }

        /// <summary>
        /// Called on open so the highlight follows selectType_; every other button gets the off
        /// colour.
        /// </summary>
        void SetButton(int _index)
        {
            for (int i = 0; i < btn_.Length; i++)
            {
                if (i == _index)
                {
                    btn_[i].defaultColor = Values.menuBgOnColor_;
                }
                else
                {
                    btn_[i].defaultColor = Values.menuBgOffColor_;
                }
            }
        }
    }

    //---------------------------------------------------------------------------------
    //	uFriendName
    //---------------------------------------------------------------------------------
    public class uFriendName : MonoBehaviour
    {
        public UILabel Label_Title_M;
        public UILabel Label_Title_S;
        public UILabel Label_Name;
        [SerializeField]
        uUserPhoto Photo;

        public MyUITexture Tex_NationFlag;

        public UILabel Label_M;
        public UILabel Label_S;

        /// <summary>
        /// Realtime-clock moment, in Time.realtimeSinceStartup seconds, when the countdown reaches
        /// zero.
        /// </summary>
        public float EndTime_;
        /// <summary>
        /// True while the day/hour titles are shown; it starts false.
        /// </summary>
        bool CheckDay;
        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// A null or empty flag name hides the flag; otherwise the texture loads in a coroutine, so
        /// it appears after this method returns.
        /// </summary>
        public void Set(string _PicUrl, string _NationFlag, string _Name, float _RemainTime)
        {
            gameObject.SetActive(true);
            Label_Name.text = _Name;

            if (_NationFlag != null && _NationFlag.Length > 0)
            {
                Tex_NationFlag.gameObject.SetActive(true);

                string l_str = Constants.PrefabPath.NationFlag + _NationFlag;

                StartCoroutine(BundleMgr.Ins.LoadAssetAsync(l_str, (_request) =>
                {
                    Tex_NationFlag.mainTexture = _request.GetAsset<Texture>();
                    // Unloads the bundle for this path once the texture has been taken from the
                    // request.
                    BundleMgr.UnloadAssetBundle(l_str, false);
                }, typeof(Texture)));
            }
            else
            {
                Tex_NationFlag.gameObject.SetActive(false);
            }

            if (Photo != null)
            {
                Photo.Set(_PicUrl);
            }

            // SetTime runs only here, so the shown time stays as computed at this call until Set
            // is called again.
            EndTime_ = _RemainTime + Time.realtimeSinceStartup;
            SetTime();
        }

        void SetTime()
        {
            // The cast truncates toward zero, so a remainder of -0.5 s becomes 0 and is shown as
            // 00/00 through the normal path instead of the early return.
            int l_RemainTime = (int)(EndTime_ - Time.realtimeSinceStartup);
            if (l_RemainTime < 0)
            {
                SetTimeTitle(false);
                if (Label_M) { Label_M.text = "00"; }
                if (Label_S) { Label_S.text = "00"; }
                return;
            }

            // Example: 90061 s gives Day 1, Hour 25 % 24 = 1 and Minutes 1501 % 60 = 1, shown as
            // "01" "01" under day/hour titles.
            int Day = (l_RemainTime / 86400);
            int Hour = (l_RemainTime / 3600) % 24;
            int Minutes = (l_RemainTime / 60) % 60;
            // Under a day shows hours and minutes and drops seconds, so 59 s left shows 00 00.
            if (Day > 0)
            {
                SetTimeTitle(true);
                if (Label_M) { Label_M.text = Day.ToString("00"); }
                if (Label_S) { Label_S.text = Hour.ToString("00"); }
            }
            else
            {
                SetTimeTitle(false);
                if (Label_M) { Label_M.text = Hour.ToString("00"); }
                if (Label_S) { Label_S.text = Minutes.ToString("00"); }
            }
        }
        void SetTimeTitle(bool _Check)
        {
            // Skips unchanged states; since CheckDay starts false, a first call with false writes
            // nothing and the titles keep their existing text.
            if (CheckDay == _Check)
            {
                return;
            }
            CheckDay = _Check;
            if (CheckDay)
            {
                if (Label_Title_M) { Label_Title_M.text = Constants.STR.TimeD; }
                if (Label_Title_S) { Label_Title_S.text = Constants.STR.TimeH; }
            }
            else
            {
                if (Label_Title_M) { Label_Title_M.text = Constants.STR.TimeH; }
                if (Label_Title_S) { Label_Title_S.text = Constants.STR.TimeM; }
            }
        }
    }

    //---------------------------------------------------------------------------------
    //	uLevel
    //---------------------------------------------------------------------------------
    public class uLevel : MonoBehaviour
    {
        public UITexture Tex_Level;
        public UILabel Label_Level;

        float Exp_;
        int NextEXP_;

        /// <summary>
        /// -1 makes the first Set load the level table whatever level is passed.
        /// </summary>
        int Level_ = -1;

        public void SetActive(bool _IsActive)
        {
            gameObject.SetActive(_IsActive);
        }

        public void Set(int _Level, float _Exp)
        {
            // NextEXP_ is cached and looked up again only when the level changes.
            if (Level_ != _Level)
            {
                Level_ = _Level;
                RV3_UserLevelUpTable Table = DataManager.GetRV3_UserLevelUpTable(_Level);
                NextEXP_ = Table.NextEXP;
            }
            Exp_ = _Exp;

            Label_Level.text = _Level.ToString("0");
            // Fill is the share of this level's experience, for example 150 of 600 gives 0.25;
            // float divided by int gives a float result.
            if (Tex_Level != null) { Tex_Level.fillAmount = _Exp / NextEXP_; }
        }
    }
}

//---------------------------------------------------------------------------------
//	uList
//---------------------------------------------------------------------------------
public class uList : MonoBehaviour
{


    /// <summary>
    /// Item pool; at least one item must be assigned, since List[0] is the clone template and its
    /// collider or position sets the spacing.
    /// </summary>
    public List<uListItem> List = new List<uListItem>();

    DelegateInt CallBackInt;

    public void Set(string[] _List, DelegateInt _CallBackInt)
    {
        CallBackInt = _CallBackInt;
        // One item: spacing is the negative collider height, so clones stack downward; two or
        // more: spacing is the gap between the first two items.
        float length = -List[0].GetComponent<BoxCollider>().size.y;
        if (List.Count > 1)
        {
            length = List[1].transform.localPosition.y - List[0].transform.localPosition.y;
        }
        // Existing items are reused for the first entries and extras are cloned; items beyond
        // _List.Length keep their old slot and title.
        for (int i = 0; i < _List.Length; i++)
        {
            if (i < List.Count)
            {
                List[i].Set(i, _List[i], this);
            }
            else
            {
                Transform myT = null;
                myT = Instantiate(List[0]).transform;
                myT.parent = List[0].transform.parent;
                // Clone y is length * i measured from zero, not from the first item's y; spacing
                // -60 at i 3 gives -180.
                myT.localPosition = new Vector3(List[0].transform.localPosition.x, length * i, 0);
                // Scale is reset after reparenting because setting Transform.parent keeps the
                // world transform, which can leave a non-unit local scale.
                myT.localScale = Values.vector3One_;

                var item = myT.GetComponent<uListItem>();
                item.Set(i, _List[i], this);
                List.Add(item);
            }
        }
    }

    /// <summary>
    /// Forwards the item's slot to the callback from the last Set; before any Set nothing happens.
    /// </summary>
    public void OnClick(int _Slot)
    {
        if (CallBackInt != null)
        {
            CallBackInt(_Slot);
        }
    }
}
//---------------------------------------------------------------------------------
//	uListItem
//---------------------------------------------------------------------------------
public class uListItem : MonoBehaviour
{
    [SerializeField]
    UILabel Title;

    public int Slot;

    uList Parent;

    /// <summary>
    /// Without a parent argument the item looks upward through its own hierarchy for a uList.
    /// </summary>
    public void Set(int _Slot, string _Title, uList _Parent = null)
    {
        Slot = _Slot;
        if (_Parent != null)
        {
            Parent = _Parent;
        }
        else
        {
            Parent = gameObject.GetComponentInParent<uList>();
        }

        if (Title != null)
        {
            Title.text = _Title;
        }
    }

    public void OnClick_Btn()
    {
        if (Parent != null)
        {
            Parent.OnClick(Slot);
        }
    }
}

namespace Revolt3.UI
{
    //---------------------------------------------------------------------------------
    //	uRank
    //---------------------------------------------------------------------------------
    public class uRank : MonoBehaviour
    {
        public UILabel Rank1_3;
        public UILabel Rank1_3_String;

        public UILabel Rank4_8;

        public void SetActive(bool _IsActive)
        {
            gameObject.SetActive(_IsActive);
        }

        /// <summary>
        /// Ranks 1 to 3 get their own ordinal suffixes; every other value, including 0 and
        /// negatives, gets TH. Rank4_8 is cleared in every case.
        /// </summary>
        public void Set(long _Rank)
        {
            switch (_Rank)
            {
                case 1:
                    Rank1_3.text = "1";
                    Rank1_3_String.text = Constants.STR.ST;
                    Rank4_8.text = string.Empty;
                    break;
                case 2:
                    Rank1_3.text = "2";
                    Rank1_3_String.text = Constants.STR.ND;
                    Rank4_8.text = string.Empty;
                    break;
                case 3:
                    Rank1_3.text = "3";
                    Rank1_3_String.text = Constants.STR.RD;
                    Rank4_8.text = string.Empty;
                    break;
                default:
                    Rank1_3.text = _Rank.ToString("0");
                    Rank1_3_String.text = Constants.STR.TH;
                    Rank4_8.text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Win or lose text goes in Rank4_8, with the rank number and suffix cleared.
        /// </summary>
        public void Set(bool _isWin)
        {
            Rank1_3.text = Rank1_3_String.text = string.Empty;
            Debug.Log("Win? : " + _isWin);
            if (_isWin)
                Rank4_8.text = Constants.STR.GameResult_Win;
            else
                Rank4_8.text = Constants.STR.GameResult_Lose;
        }

        // Retire
        public void SetRetire()
        {
            // The retire text replaces both rank labels, as in the win/lose overload.
            Rank1_3.text = Rank1_3_String.text = string.Empty;
            Rank4_8.text = GameManager.GetString(10726);
        }
    }
    //---------------------------------------------------------------------------------
    //	uReward
    //---------------------------------------------------------------------------------
    public class uReward : MonoBehaviour
    {
        const float MAX_COUNTING_TIME = 0.8f;
        /// <summary>
        /// Target number of steps for the count-up; the step size is the value divided by this.
        /// </summary>
        const int MAX_UPDATE_COUNTING = 40;

        public UILabel Label_Value;
        public UISprite Sprite_Icon;

        /// <summary>
        /// Call after Set, which stores nowValue and leaves the label at "0" unless animation was
        /// skipped.
        /// </summary>
        public void PlayAniEF()
        {
            gameObject.SetActive(true);
            StartCoroutine( StartEFAni() );
        }

        /// <summary>
        /// Counts up from 0 in steps of nowValue / 40 every 0.02 s. Example: 1010 gives step 25,
        /// labels 0, 25 … 1000, then the exact 1,010. Values under 40 step by 1, so 10 takes ten
        /// steps. Zero or negative values skip the loop.
        /// </summary>
        IEnumerator StartEFAni()
        {
            if( null == Label_Value ) yield break;

            SoundMgr.PlayUISound( SoundMgr.eUISound.End_money );
            // Waits one fixed update after the sound before the first label change.
            yield return new WaitForFixedUpdate();
        	
            int iCurValue = 0;

            float fUpdateTime = 0.02f;

            int iUpdateCount = nowValue / MAX_UPDATE_COUNTING;
            if (iUpdateCount.Equals(0))
                iUpdateCount = 1;
	        while( iCurValue < nowValue )
	        {
		        Label_Value.text = iCurValue.ToString("#,0");

                yield return new WaitForSeconds(fUpdateTime);
		        iCurValue += iUpdateCount;
	        }

	        // Writes the exact value, since the stepped count can stop short of it.
	        Label_Value.text = nowValue.ToString("#,0");
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Value saved by Set and counted toward by StartEFAni.
        /// </summary>
        int nowValue;

        /// <summary>
        /// With _isNotPlayAni the final value shows at once; otherwise the label reads "0" until
        /// PlayAniEF runs. Types not listed get an empty sprite name.
        /// </summary>
        public void Set(eRewardType _Type, int _Value, bool _isNotPlayAni = false)
        {
            gameObject.SetActive(true);

            if (_Type == eRewardType.Coin)
            {
                Sprite_Icon.spriteName = "icon_big-coins";
            }
            else if (_Type == eRewardType.Gem)
            { 
                Sprite_Icon.spriteName = "icon_gems";
            }
            else if (_Type == eRewardType.Item)
            {
                Sprite_Icon.spriteName = "icon_parts_white";
            }
            else if (_Type == eRewardType.BP)
            {
                Sprite_Icon.spriteName = "icon_bp";
            }
            else if (_Type == eRewardType.LP)
            {
                Sprite_Icon.spriteName = "icon_lp_big";
            }
            else if (_Type == eRewardType.XP)
            {
                Sprite_Icon.spriteName = "icon_xp";
            }
            else
            {
                Sprite_Icon.spriteName = "";
            }

            if( _isNotPlayAni )
                Label_Value.text = _Value.ToString ("#,0");
            else
                Label_Value.text = "0";

            nowValue = _Value;
        }
    }
    //---------------------------------------------------------------------------------
    //	Timer
    //---------------------------------------------------------------------------------
    public class uTimer : MonoBehaviour
    {
        public enum eTYPE
        {
            Remain,
        }

        public eTYPE Type;

        public UILabel Label_H_Title;
        public UILabel Label_M_Title;
        public UILabel Label_S_Title;

        public UILabel Label_H;
        public UILabel Label_M;
        public UILabel Label_S;

        /// <summary>
        /// Time.time at which Update next refreshes; 0, the default before SetEndTime and the value
        /// set on finishing, stops refreshing.
        /// </summary>
        float UpdateTime_;
        float EndTime_;
        DateTime EndDateTime_;

        /// <summary>
        /// Called whenever SetTime finds the time over; as that also zeroes UpdateTime_, Update
        /// stops calling it after the first time.
        /// </summary>
        public DelegateDefault onFinished;
        /// <summary>
        /// Makes the first SetTimeTitle call write the titles whatever CheckDay holds.
        /// </summary>
        bool IsFirst = true;
        void OnDestroy()
        {
            onFinished = null;
        }

        /// <summary>
        /// _EndTime is seconds remaining, not a clock time; the label updates immediately and
        /// Update continues every half second.
        /// </summary>
        public void SetEndTime(float _EndTime)
        {
            EndTime_ = _EndTime + Time.realtimeSinceStartup;
            // Refresh pacing uses scaled Time.time while the remaining time uses the realtime
            // clock, so a timeScale of 0 freezes the display but not the countdown.
            UpdateTime_ = Time.time + 0.5f;
            SetTime();
        }

        bool CheckDay;

        void SetTimeTitle(bool _Check)
        {
            if (IsFirst)
            {
                IsFirst = false;
            }
            else if (CheckDay == _Check)
            {
                return;
            }

            // True selects day/hour/minute titles and colours; false selects hour/minute/second.
            CheckDay = _Check;
            if (CheckDay)
            {

                if (Label_H_Title != null)
                {
                    Label_H_Title.text = Constants.STR.TimeD;
                    Label_H_Title.color = Constants.Col.StringTimeD;
                }
                if (Label_M_Title != null)
                {
                    Label_M_Title.text = Constants.STR.TimeH;
                    Label_M_Title.color = Constants.Col.StringTimeH;
                }
                if (Label_S_Title != null)
                {
                    Label_S_Title.text = Constants.STR.TimeM;
                    Label_S_Title.color = Constants.Col.StringTimeM;
                }
            }
            else
            {
                if (Label_H_Title != null)
                {
                    Label_H_Title.text = Constants.STR.TimeH;
                    Label_H_Title.color = Constants.Col.StringTimeH;
                }
                if (Label_M_Title != null)
                {
                    Label_M_Title.text = Constants.STR.TimeM;
                    Label_M_Title.color = Constants.Col.StringTimeM;
                }
                if (Label_S_Title != null)
                {
                    Label_S_Title.text = Constants.STR.TimeS;
                    Label_S_Title.color = Constants.Col.StringTimeS;
                }
            }
        }

        void SetTime()
        {
            // A remainder below 0 ends the timer: all digits read 00 and onFinished runs.
            int l_RemainTime = (int)(EndTime_ - Time.realtimeSinceStartup);
            if (l_RemainTime < 0)
            {
                UpdateTime_ = 0;
                SetTimeTitle(false);
                if (Label_H != null) { Label_H.text = "00"; }
                if (Label_M != null) { Label_M.text = "00"; }
                if (Label_S != null) { Label_S.text = "00"; }

                if (onFinished != null)
                    onFinished();

                return;
            }

            int Day = (l_RemainTime / 86400);
            int Hour = (l_RemainTime / 3600) % 24;
            int Minutes = (l_RemainTime / 60) % 60;
            int Sec = l_RemainTime % 60;

            // With no seconds label, under a minute left rounds the minute up so the display
            // doesn't read zero too early; 30 s shows 00 01, and 3630 s shows 01 01.
            if (Minutes < 1 && Sec > 0 && Label_S == null)
            {
                Minutes = 1;
            }

            // With a day or more the three labels shift to day, hour and minute, and seconds are
            // not shown.
            if (Day > 0)
            {
                SetTimeTitle(true);

                if (Label_H != null) { Label_H.text = Day.ToString("00"); }
                if (Label_M != null) { Label_M.text = Hour.ToString("00"); }

                if (Label_S != null) { Label_S.text = Minutes.ToString("00"); }
            }
            else
            {
                SetTimeTitle(false);
                if (Label_H != null) { Label_H.text = Hour.ToString("00"); }
                if (Label_M != null) { Label_M.text = Minutes.ToString("00"); }
                if (Label_S != null) { Label_S.text = Sec.ToString("00"); }
            }
        }

        void Update()
        {
            // Runs SetTime only once the half-second mark passes, and never once UpdateTime_ is 0.
            if (UpdateTime_ == 0 || UpdateTime_ > Time.time)
            {
                return;
            }

            UpdateTime_ = Time.time + 0.5f;
            SetTime();
        }
    }
}
