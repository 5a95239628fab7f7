/*
 * Displays one inventory container slot, bound by index to the user's ContainerItem list: its
 * name, icon, stored count and a button chosen by state. Set derives the state from the slot's
 * open flag and the seconds left until its reward time. While a timer runs, Set starts CorTimer,
 * which counts down, fills the slider and keeps the instant-open gem price current. The click
 * handlers call the network layer, and in their callbacks call Set again so the slot redraws from
 * updated user data.
 */
namespace UISystem.Inventory
{
    using MyData.Data;
    using Revolt3;
    using UnityEngine;
    using System;
    using System.Collections;

    public class uContainerItem : MonoBehaviour
    {
        [SerializeField] private UILabel labTitle_ = default;
        [SerializeField] private UILabel labTimer_ = default;
        [SerializeField] private UISprite timerSlider_ = default;
        [SerializeField] private UISprite icon_ = default;
        [SerializeField] private UILabel labCount_ = default;
        /// <summary>
        /// Buttons are indexed by eSTATE value: 0 lift, 1 instant open, 2 open.
        /// </summary>
        [SerializeField] private Btn_NGUIEvent[] btn_ = default;
        [SerializeField] private UILabel labOpenPrice_ = default;
        [SerializeField] private UIPanel panelOpenEff_ = default;
        [SerializeField] private UISprite openEfIcon_ = default;
        private RV3_ItemTable itemTable_ = null;
        private DateTime openTime_ = default;
        private TimeSpan remainTime_ = default;
        private string timerFormat_ = "{0:00}:{1:00}";
        private Coroutine corTimer_ = null;
        private eSTATE BtnState_ = eSTATE.LiftItem;
        private int myIndex_ = 0;
        /// <summary>
        /// Gem cost of opening now; CorTimer refreshes it each second, and it keeps its last value
        /// when no timer runs.
        /// </summary>
        private int openPrice_ = 0;
        
        /// <summary>
        /// Grey tint laid over the icon while a timer is running.
        /// </summary>
        private Color timerCubeColor_ = new Color32(83,83,83,255);


        public void Set(int _index)
        {
            myIndex_ = _index;
            itemTable_ = DataManager.GetRV3_ItemTable(GameManager.Instance.UserData.ContainerItem[myIndex_].ItemID);
            // One above the parent panel's depth, so the open effect draws on top of the slot.
            panelOpenEff_.depth = GetComponentInParent<UIPanel>().depth + 1;

            labTitle_.text = GameManager.GetString(itemTable_.MaterialName);
            icon_.spriteName = itemTable_.MaterialIcon;
            openEfIcon_.spriteName = string.Concat(itemTable_.MaterialIcon, "_Door");

            // Stopping the previous countdown keeps repeated Set calls from running two timers on
            // the same labels.
            if (corTimer_ != null)
            {
                CoroutineMgr.StopCoroutine(corTimer_);
                corTimer_ = null;
            }

            int _Count = GameManager.Instance.UserData.ContainerItem[myIndex_].Count;
            TimeSpan _remainTime = GameManager.Instance.UserData.ContainerItem[myIndex_].RewardTime - DateClass.Now;
            // Remaining time is truncated to whole seconds; zero or negative means the reward time
            // has passed.
            int time = (int)_remainTime.TotalSeconds;
            labCount_.text = _Count.ToString("#,0");
            labTimer_.cachedGameObject.SetActive(false);
            bool _open = GameManager.Instance.UserData.ContainerItem[myIndex_].IsOpen;
            // Open with time left shows the instant-open button and the timer. Open with time
            // passed shows the open button and effect. Closed shows the lift button when the count
            // is above zero, and a disabled lift button otherwise.
            if (_open)
            {
                if (time > 0)
                {
                    BtnState_ = eSTATE.Instantly;
                    panelOpenEff_.cachedGameObject.SetActive(false);
                    SetActive_Timer(true);
                    corTimer_ = CoroutineMgr.StartCoroutine(CorTimer(time));
                }
                else
                {
                    BtnState_ = eSTATE.Open;
                    panelOpenEff_.cachedGameObject.SetActive(true);
                    SetActive_Timer(false);
                }
            }
            else
            {
                panelOpenEff_.cachedGameObject.SetActive(false);
                SetActive_Timer(false);

                if (_Count > 0)
                {
                    BtnState_ = eSTATE.LiftItem;
                }
                else
                {
                    BtnState_ = eSTATE.None;
                }
            }
            SetBtn();
        }

        void SetBtn()
        {
            // None shows only the first button and disables it, leaving no action available.
            if (BtnState_ == eSTATE.None)
            {
                for (int i = 0; i < btn_.Length; i++)
                {
                    btn_[i].BtnActive((i == 0));
                }
                btn_[0].Disable();
            }
            else
            {
                for (int i = 0; i < btn_.Length; i++)
                {
                    // Relies on btn_ being ordered to match eSTATE, so state 2 shows btn_[2].
                    btn_[i].BtnActive((i == (int)BtnState_));
                }
            }
        }

        public void Reset()
        {
            Set(myIndex_);
        }

        public void OnClick_LiftItem()
        {
            // The slot is redrawn and the inventory notice refreshed only after the server reply;
            // the event label joins the lift tag with the item ID.
            NetworkManager.Instance.Container_Open(GameManager.Instance.UserData.ContainerItem[myIndex_].ID, delegate
            {
                Set(myIndex_);
                LobbyManager.Instance.SetNewInventory();
                AnalyticsManager.Instance.SendEvent(
                    eANAL_CATEGORY.LOBBY.ToString(),
                    eANAL_ACTION.CUBE.ToString(),
                    string.Concat(eANAL_LABEL.BREAKUP.ToString(), "_", GameManager.Instance.UserData.ContainerItem[myIndex_].ItemID.ToString()),
                    1);
            });
        }

        public void OnClick_Instantly()
        {
            // The gem check happens before the confirm box and uses the price from the last timer
            // tick.
            if (openPrice_ > GameManager.Instance.UserData.Gem)
            {
                UISystem.UIManager.OpenErrorPopup(Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM, null);
                return;
            }
            uMsgBox_BuyIt.Value _value = new uMsgBox_BuyIt.Value(openPrice_.ToString("#,0"), eCostType.Gem, uMsgBox_BuyIt.Value.eType.Container,
                delegate
                {
                    NetworkManager.Instance.Container_GetReward(GameManager.Instance.UserData.ContainerItem[myIndex_].ID, delegate 
                    {
                        Set(myIndex_);
                        AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.CUBE, eCostType.Gem, GameManager.Instance.UserData.ContainerItem[myIndex_].ID, openPrice_);
                    });
                });
            UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, _value);
        }

        public void OnClick_Open()
        {
            NetworkManager.Instance.Container_GetReward(GameManager.Instance.UserData.ContainerItem[myIndex_].ID, delegate
            {                
                LobbyManager.Instance.SetNewInventory();
                Set(myIndex_);

                AnalyticsManager.Instance.SendEvent(
                    eANAL_CATEGORY.LOBBY.ToString(),
                    eANAL_ACTION.CUBE.ToString(),
                    string.Concat(eANAL_LABEL.OPEN.ToString(), "_", GameManager.Instance.UserData.ContainerItem[myIndex_].ItemID.ToString()),
                    1);
            });
        }

        private IEnumerator CorTimer(int _remainTime)
        {
            // OpenTime is treated as minutes and converted to seconds for the slider.
            int _totalTime = GameManager.Instance.UserData.ContainerItem[myIndex_].OpenTime * 60;
            while (_remainTime > 0)
            {
                int _min = _remainTime / 60;
                int _sec = _remainTime % 60;

                labTimer_.text = string.Format(timerFormat_, _min, _sec);
                // The fill rises from 0 at the full time to 1 at zero; for example, 150 seconds
                // left of 600 gives 0.75.
                timerSlider_.fillAmount = Mathf.InverseLerp(_totalTime, 0, _remainTime);
                
                // The price counts whole minutes only: 150 seconds shows as 02:30 and costs twice
                // ContainerTimePrice, and anything under a minute costs nothing.
                openPrice_ = Constants.GlobalWeight_INT.ContainerTimePrice * _min;
                labOpenPrice_.text = openPrice_.ToString("#,0");

                yield return new WaitForSeconds(1.0f);
                // The count drops by one per one-second wait rather than being reread from the
                // clock.
                _remainTime--;
            }
            // Reaching zero switches the slot to the open state without calling Set.
            BtnState_ = eSTATE.Open;
            panelOpenEff_.cachedGameObject.SetActive(true);
            SetActive_Timer(false);
            SetBtn();
        }

        private void SetActive_Timer(bool _active)
        {
            labTimer_.cachedGameObject.SetActive(_active);
            icon_.color = _active ? timerCubeColor_ : Values.white_;
        }

        private enum eSTATE
        {
            LiftItem = 0,
            Instantly,
            Open,
            None
        }
    }

}
