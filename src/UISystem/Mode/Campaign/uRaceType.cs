/*
 * Keeps the speed and item race buttons in step with the chosen play type. Two static fields are
 * shared by all instances: PlayType is the type currently shown, and selectedPlayType_ is the type
 * the player picked, which stays until Reset clears it. SetType and OnEnable apply a requested
 * type unless a remembered pick overrides it. The click handlers set both fields, except that a
 * friend-race host asks MultiMgr to change the type and updates the buttons only in the callback.
 */
using MyData.Data;
using Revolt3;
using Revolt3.Library;
using Revolt3.Mode;
using UnityEngine;

namespace UISystem.Mode.Campaign
{
    public class uRaceType : MonoBehaviour
    {
        [SerializeField]
        private uRaceModeBtn btnSpeedRace_;
        [SerializeField]
        private uRaceModeBtn btnItemRace_;

        public static ePlayType PlayType = ePlayType.None;
        private static ePlayType selectedPlayType_;

        /// <summary>
        /// Redraws the buttons from the shared PlayType whenever the object is enabled.
        /// </summary>
        void OnEnable()
        {
            SetType(PlayType);
        }

        public static void Reset()
        {
            selectedPlayType_ = ePlayType.None;
        }

        /// <summary>
        /// A remembered pick wins over _type, except in multiplayer as FriendUser, where _type
        /// always applies. Passing None with no pick leaves the buttons unchanged.
        /// </summary>
        public void SetType(ePlayType _type)
        {
            if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
            {
                if (Singleton<MultiMgr>.Instance.ModeType != MultiMgr.eMODETYPE.FriendUser &&
                    selectedPlayType_ != ePlayType.None)
                {
                    SetPlayType(selectedPlayType_);
                }
                else
                {
                    SetPlayType(_type);
                }
            }
            else
            {
                if (selectedPlayType_ != ePlayType.None)
                {
                    SetPlayType(selectedPlayType_);
                }
                else
                {
                    SetPlayType(_type);
                }
            }
        }

        /// <summary>
        /// Types other than Speed and Item, such as None, change nothing.
        /// </summary>
        private void SetPlayType(ePlayType _type)
        {
            if (_type == ePlayType.Speed)
            {
                SetSpeedRace();
            }
            else if (_type == ePlayType.Item)
            {
                SetItemRace();
            }
        }

        public void OnClick_SpeedRace()
        {
            if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
            {
                if (Singleton<MultiMgr>.Instance.ModeType == MultiMgr.eMODETYPE.FriendHost)
                {
                    // Only a host choosing a different type goes through MultiMgr. Choosing the
                    // type already shown just redraws the buttons and records the pick.
                    if (PlayType != ePlayType.Speed)
                    {
                        Singleton<MultiMgr>.Instance.SendChangeRaceType(ePlayType.Speed, onChangeRaceTypeInFriendRace);
                    }
                    else
                    {
                        SetSpeedRace();
                        selectedPlayType_ = ePlayType.Speed;
                    }
                }
                else
                {
                    SetSpeedRace();
                    selectedPlayType_ = ePlayType.Speed;
                }
            }
            else
            {
                SetSpeedRace();
                selectedPlayType_ = ePlayType.Speed;
            }
        }

        public void OnClick_ItemRace()
        {
            if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
            {
                if (Singleton<MultiMgr>.Instance.ModeType == MultiMgr.eMODETYPE.FriendHost)
                {
                    if (PlayType != ePlayType.Item)
                    {
                        Singleton<MultiMgr>.Instance.SendChangeRaceType(ePlayType.Item, onChangeRaceTypeInFriendRace);
                    }
                    else
                    {
                        SetItemRace();
                        selectedPlayType_ = ePlayType.Item;
                    }
                }
                else
                {
                    SetItemRace();
                    selectedPlayType_ = ePlayType.Item;
                }
            }
            else
            {
                SetItemRace();
                selectedPlayType_ = ePlayType.Item;
            }
        }


        /// <summary>
        /// Runs after the change request and reads PlayType at that time, so any value other than
        /// Item ends as Speed.
        /// </summary>
        void onChangeRaceTypeInFriendRace()
        {
            if (PlayType == ePlayType.Item)
            {
                SetItemRace();
                selectedPlayType_ = ePlayType.Item;
            }
            else
            {
                SetSpeedRace();
                selectedPlayType_ = ePlayType.Speed;
            }
        }

        /// <summary>
        /// Selects one button, deselects the other and updates PlayType. Recording
        /// selectedPlayType_ is left to the callers.
        /// </summary>
        void SetSpeedRace()
        {
            btnSpeedRace_.Select(true);
            btnItemRace_.Select(false);
            PlayType = ePlayType.Speed;
        }

        void SetItemRace()
        {
            btnItemRace_.Select(true);
            btnSpeedRace_.Select(false);
            PlayType = ePlayType.Item;
        }
    }
}
