/*
 * Message box with three variants, chosen by the value passed on open: a 30-second prompt to enter
 * a ranking race, a confirmation to cancel matching, and a timed invitation to a friend's race.
 * The timed variants store a real-time deadline and a half-second refresh time; Update redraws the
 * countdown and answers No by itself once the countdown goes negative. Yes and No close the box
 * first and make the manager call in the close callback, except for the No paths that just close.
 */
using System.Collections;
using Multi;
using static Revolt3.Constants;
using Revolt3.Mode;
using Revolt3;
using UnityEngine;

namespace UISystem
{
    public class uMsgBox_EnterMultiRace : SubUIBase
    {
        [SerializeField]
        UILabel labTitle;

        [SerializeField]
        UILabel labMsg;

        /// <summary>
        /// Deadline on realtimeSinceStartup for the timed variants; MatchingCancel leaves it
        /// unchanged.
        /// </summary>
        float endTime = 0.0f;
        eTYPE Type;
        /// <summary>
        /// Next moment the countdown text is redrawn, which limits redraws to one every 0.5
        /// seconds.
        /// </summary>
        float updateTime;

        public class Value : UIValueBase
        {
            public eTYPE Type;
            public Value( eTYPE _Type ) { Type = _Type; }
        }
        public enum eTYPE
        {
            RankingRace,
            MatchingCancel,
            InvitedFriendRace
        }

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_ENTERMULTIRACE;
        }

        public override IEnumerator OnOpen( UIValueBase _value )
        {
            // The cast needs a Value: any other UIValueBase type throws InvalidCastException, and
            // a null leaves value null, so reading Type throws.
            Value value = (Value)_value;
            Type = value.Type;
            if ( Type == eTYPE.RankingRace ) {
                endTime = Time.realtimeSinceStartup + 30f;
                updateTime = Time.realtimeSinceStartup + 0.5f;
                labTitle.text = STR.Title_Multi_EnterRace;
                labMsg.text = string.Format( STR.Msg_Multi_EnterRace, 30);
            } else if ( Type == eTYPE.MatchingCancel ) {
                labTitle.text = STR.Title_Multi_Matching_Cancel;
                labMsg.text = STR.Msg_Multi_Matching_Cancel;
            } else if(Type == eTYPE.InvitedFriendRace) {
                // The deadline comes from the remaining time stored in the user data when the box
                // opens; 12 seconds at 50.0 gives 62.0.
                endTime = Time.realtimeSinceStartup + GameManager.Instance.UserData.MultiFriendRaceInfo.remainTime;
                updateTime = Time.realtimeSinceStartup + 0.5f;
                labTitle.text = STR.InvitedMultiFriendRaceTitle;
                labMsg.text = string.Format( STR.InvitedMultiFriendRaceDesc, GameManager.Instance.UserData.MultiFriendRaceInfo.nickName, GameManager.Instance.UserData.MultiFriendRaceInfo.remainTime);
            }
            return base.OnOpen( _value );
        }

        void Update()
        {
            if ( Type == eTYPE.RankingRace ) {
                if ( updateTime <= Time.realtimeSinceStartup ) {
                    updateTime = Time.realtimeSinceStartup + 0.5f;
                    // Truncation keeps sec at 0 until the deadline is a full second past, so the
                    // box shows 0 for about a second before declining on its own.
                    int sec = (int)(endTime - Time.realtimeSinceStartup);
                    labMsg.text = string.Format( STR.Msg_Multi_EnterRace, sec );
                    if ( sec < 0 ) {
                        OnClick_No();
                    }
                }
            } else if(Type == eTYPE.InvitedFriendRace) {
                if(updateTime <= Time.realtimeSinceStartup) {
                    updateTime = Time.realtimeSinceStartup + 0.5f;
                    int sec = (int)(endTime - Time.realtimeSinceStartup);
                    labMsg.text = string.Format( STR.InvitedMultiFriendRaceDesc, GameManager.Instance.UserData.MultiFriendRaceInfo.nickName, sec );
                    if ( sec < 0 ) {
                        OnClick_No();
                    }
                }
            }
        }

        public void OnClick_Yes()
        {
            if ( Type == eTYPE.RankingRace ) {
                // The answer is sent only after the close has finished, from the close callback.
                UIManager.Instance.CloseSubUI( delegate()
                {
                    Revolt3.Library.Singleton<MultiMgr>.Instance.SendPKPlayPvpRaceYesNo( true );
                } );
            } else if ( Type == eTYPE.MatchingCancel ) {
                UIManager.Instance.CloseSubUI( delegate()
                {
                    Revolt3.Library.Singleton<MultiMgr>.Instance.MatchingCancel();
                } );
            } else if(Type == eTYPE.InvitedFriendRace ) {
                UIManager.Instance.CloseSubUI( delegate()
                {
                    // Accepting the invitation connects to the server as a FriendUser rather than
                    // as host.
                    Revolt3.Library.Singleton<MultiMgr>.Instance.ConnectServer( MultiMgr.eMODETYPE.FriendUser );
                } );
            }
        }

        public void OnClick_No()
        {
            if ( Type == eTYPE.RankingRace ) {
                UIManager.Instance.CloseSubUI( delegate()
                {
                    Revolt3.Library.Singleton<MultiMgr>.Instance.SendPKPlayPvpRaceYesNo( false );
                } );
            } else if ( Type == eTYPE.InvitedFriendRace ) {
                // Declining an invitation, like cancelling the matching-cancel prompt, just closes
                // the box without telling the manager.
                OnBtnClose();
            } else {
                OnBtnClose();
            }
        }
    }

}
