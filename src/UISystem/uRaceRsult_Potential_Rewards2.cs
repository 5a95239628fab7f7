/*
 * Runs the post-race lottery screen where the player flips one of three reward cards for free and
 * may pay for up to two more. OnOpen shuffles which server reward each card shows, then a chain of
 * callbacks plays the reveal animation: all cards flip face up, pause, flip back, then two
 * transform tweens play. Clicks go through SendLotteryCost, which reveals the free pick directly
 * and asks for confirmation before the paid picks. Paid picks go to CampaignMgr, and
 * SetLotteryResult shows the outcome. StepCount and the selected-slot fields are shared by these
 * steps and decide which cards stay clickable and what each one costs.
 */
using UnityEngine;
using System.Collections;
using Boomlagoon.JSON;

namespace UISystem
{
    public class uRaceRsult_Potential_Rewards2 : SubUIBase
    {
        [SerializeField] private Revolt3.UI.Card.Main[] Reward = new Revolt3.UI.Card.Main[3];
        [SerializeField] private UIPanel[] Panel_RewardCard = new UIPanel[3];
        [SerializeField] private TweenTransform[] TweenTrans = new TweenTransform[2];
        [SerializeField] private GameObject ContinueBtn;

        [SerializeField] private GameObject[] OneMoreIcon = new GameObject[3];
        [SerializeField] private UILabel[] OneMoreValue = new UILabel[3];

        UIRaceRsultValue Value_;

        /// <summary>
        /// Card index of the free pick; -1 means no card has been picked yet, which sends the next
        /// click down the free path.
        /// </summary>
        int FirstSelectedSlot_ = -1;
        /// <summary>
        /// Card index of the first paid pick; -1 until the player confirms it, and reset to -1 if
        /// that purchase fails.
        /// </summary>
        int SecondSelectedSlot_ = -1;
        /// <summary>
        /// Card clicked for a paid pick, held while the confirmation box is open and the request is
        /// pending, so the reply can update that card.
        /// </summary>
        int SelectedSlot_;

        /// <summary>
        /// Counts finished card tweens so a phase moves on only after all three cards have called
        /// back.
        /// </summary>
        int FinishTweenCount;

        /// <summary>
        /// Maps card position to an index in the lottery reward list. OnOpen does not reset it, so
        /// the shuffles from earlier opens carry over.
        /// </summary>
        int[] Slot = new int[] { 0, 1, 2 };
        /// <summary>
        /// Number of picks made so far (0 to 3). It chooses the cost shown in FinishSelect and when
        /// a failed purchase resets the slot.
        /// </summary>
        int StepCount;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            if (ContinueBtn)
                ContinueBtn.SetActive(false);

            Value_ = _value as UIRaceRsultValue;
            StepCount = 0;
            FirstSelectedSlot_ = -1;
            SecondSelectedSlot_ = -1;

            bool l_Check = true;
            // Each card panel is drawn above the parent panel. With a parent depth of 10, the
            // cards get 11, 12 and 13.
            UIPanel l_Panel = GetComponentInParent<UIPanel>();
            for (int i = 0; i < 3; ++i)
            {
                Panel_RewardCard[i].depth = l_Panel.depth + 1 + i;
            }

            if (Value_.GameMode_ == eGameMode.BATTLE || Value_.GameMode_ == eGameMode.LIMIT)
            {
                if (Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result.LotteryReward.Reward.Count >= 3)
                {
                    // Five random swaps shuffle the mapping. A swap may pick the same index twice,
                    // so the order can end up unchanged.
                    for (int i = 0; i < 5; ++i)
                    {
                        int l_Slot1 = UnityEngine.Random.Range(0, 3);
                        int l_Slot2 = UnityEngine.Random.Range(0, 3);
                        int l_Temp = Slot[l_Slot1];
                        Slot[l_Slot1] = Slot[l_Slot2];
                        Slot[l_Slot2] = l_Temp;
                    }

                    for (int i = 0; i < 3; ++i)
                    {
                        var l_Reward = Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result.LotteryReward.Reward[Slot[i]];
                        Reward[i].Set(l_Reward.Type, l_Reward.Index, l_Reward.Value);
                        Reward[i].VisibleBack();
                        // Cards stay unclickable until the reveal animation ends and FinishMove
                        // enables them.
                        Reward[i].EnableBtn(false);
                        OneMoreIcon[i].SetActive(false);
                    }
                }
                else
                {
                    // With fewer than three rewards there is nothing to draw, so the screen skips
                    // straight to the next result UI and no animation starts.
                    StartCoroutine(MoveNext());

                    l_Check = false;
                }
            }

            if (l_Check)
            {
                StartCoroutine(StartAni());
            }

            yield return null;
        }

        public override void OnKeyEscape()
        {
            if (ContinueBtn.activeSelf)
                OnClick_Continue();
        }

        IEnumerator StartAni()
        {
            yield return new WaitForSeconds(0.5f);

            FinishTweenCount = 0;
            for (int i = 0; i < 3; ++i)
            {
                // All three cards flip face up at once. Each one reports back to
                // FinishFrontRotation.
                Reward[i].StartTweenRotation(0.3f, true, FinishFrontRotation);
            }
        }

        void FinishFrontRotation()
        {
            ++FinishTweenCount;
            // Only the third callback starts the next phase, so the cards flip back together.
            if (FinishTweenCount == 3)
            {
                StartCoroutine(StartBackRotation());
            }
        }

        IEnumerator StartBackRotation()
        {
            // Leaves the face-up rewards on screen for 1.8 seconds before they are hidden again.
            yield return new WaitForSeconds(1.8f);

            FinishTweenCount = 0;

            for (int i = 0; i < 3; ++i)
            {
                Reward[i].StartTweenRotation(0.3f, false, FinishBackRotation);
            }
        }

        void FinishBackRotation()
        {
            ++FinishTweenCount;
            if (FinishTweenCount == 3)
            {
                // Once all cards are face down, both transform tweens replay from their start over
                // 1.5 seconds.
                for (int a = 0; a < 2; ++a)
                {
                    TweenTrans[a].duration = 1.5f;
                    TweenTrans[a].ResetToBeginning();
                    TweenTrans[a].PlayForward();
                }
            }
        }

        /// <summary>
        /// Ends the reveal. It makes every card clickable and resets StepCount so the next click
        /// counts as the first pick.
        /// </summary>
        public void FinishMove()
        {
            for (int a = 0; a < 3; ++a)
            {
                Reward[a].EnableBtn(true);
            }

            StepCount = 0;
        }

        /// <summary>
        /// Called when a picked card finishes flipping. After the first or second pick, every card
        /// not yet recorded becomes clickable and shows its price. For example, after a free pick
        /// of card 1 (StepCount 1), cards 0 and 2 show SecondLotteryCost. After the third pick
        /// (StepCount 3) nothing is re-enabled. The continue button appears after every pick.
        /// </summary>
        public void FinishSelect()
        {
            if (StepCount != 3)
            {
                for (int a = 0; a < 3; ++a)
                {
                    if (FirstSelectedSlot_ != a && SecondSelectedSlot_ != a)
                    {
                        Reward[a].EnableBtn(true);
                        OneMoreIcon[a].SetActive(true);
                        if (StepCount == 1)
                        {
                            OneMoreValue[a].text = Revolt3.Constants.GlobalWeight_INT.SecondLotteryCost.ToString("N0");
                        }
                        else
                        {
                            OneMoreValue[a].text = Revolt3.Constants.GlobalWeight_INT.ThirdLotteryCost.ToString("N0");
                        }
                    }
                }
            }

            if (ContinueBtn)
                ContinueBtn.SetActive(true);
        }

        /// <summary>
        /// Tries every frame until the next UI opens. Success opens the level rewards and failure
        /// closes this screen toward the finish screen. The loop ends only when that call returns
        /// true.
        /// </summary>
        IEnumerator MoveNext()
        {
            bool l_Check = true;

            while (l_Check)
            {
                if (Value_.IsSuccess)
                {
                    if (Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.OpenRaceResult_LevelRewards(Value_))
                    {
                        l_Check = false;
                    }
                }
                else
                {
                    if (UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_)))
                    {
                        l_Check = false;
                    }
                }

                yield return new WaitForEndOfFrame();
            }
        }

        public void OnClick_Continue()
        {
            // Uses the same branch as MoveNext but tries once, without retrying.
            if(Value_.IsSuccess)
            {
                Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.OpenRaceResult_LevelRewards(Value_);
            }
            else
            {
                UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
            }
        }

        public void OnClick_RewardCard1()
        {
            SendLotteryCost(0);
        }

        public void OnClick_RewardCard2()
        {
            SendLotteryCost(1);
        }

        public void OnClick_RewardCard3()
        {
            SendLotteryCost(2);
        }

        /// <summary>
        /// Routes a card click by how many picks are done. The first pick is free and resolves
        /// right away. The second and third open a yes/no box whose yes handler sends the purchase.
        /// </summary>
        void SendLotteryCost(int _Slot)
        {
            if (FirstSelectedSlot_ == -1)
            {
                FirstSelectedSlot_ = _Slot;

                // The free pick always shows reward 0 of the server list, whichever card was
                // clicked. The shuffle only affects what the face-up preview showed.
                var _Reward = Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result.LotteryReward.Reward[0];
                Reward[_Slot].Set(_Reward.Type, _Reward.Index, _Reward.Value);
                Reward[_Slot].StartTweenRotation(0.3f, true, FinishSelect);
                Reward[_Slot].OnClick_Select();
 
                // Locks every card while the chosen card flips. FinishSelect unlocks the rest when
                // the flip ends.
                for (int i = 0; i < 3; ++i)
                {
                    Reward[i].EnableBtn(false);
                    OneMoreIcon[i].SetActive(false);
                }

                ++StepCount;

                Reward[_Slot].OnClick_Select();
            }
            else if (SecondSelectedSlot_ == -1)
            {
                SelectedSlot_ = _Slot;

                string _msg = Revolt3.GameManager.GetString(11298);
                uMsgBox_YesNo.Value msgBoxValue = new uMsgBox_YesNo.Value(_msg, eCautionButtonType.YES_NO, SendLotteryCost_2nd, null);
                // The confirmation message includes the price text already shown on that card.
                msgBoxValue.msg_ = string.Format(Revolt3.GameManager.GetString(11299), OneMoreValue[_Slot].text);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, msgBoxValue);
            }
            else
            {
                SelectedSlot_ = _Slot;

                string _msg = Revolt3.GameManager.GetString(11298);
                uMsgBox_YesNo.Value msgBoxValue = new uMsgBox_YesNo.Value(_msg, eCautionButtonType.YES_NO, SendLotteryCost_3rd, null);
                msgBoxValue.msg_ = string.Format(Revolt3.GameManager.GetString(11299), OneMoreValue[_Slot].text);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, msgBoxValue);
            }
        }

        void SendLotteryCost_2nd()
        {
            // The slot is recorded only after the player confirms, so closing the box without
            // confirming leaves the second pick open.
            SecondSelectedSlot_ = SelectedSlot_;

            // The boolean passed to SendLotteryCost tells the second purchase apart from the
            // third.
            Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.SendLotteryCost(true, ReceiveLotteryCost);
        }
        void SendLotteryCost_3rd()
        {
            Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.SendLotteryCost(false, ReceiveLotteryCost);
        }


        private void ReceiveLotteryCost(Revolt3.NetworkManager.HttpResult _err, JSONObject _json)
        {
            SetLotteryResult(SelectedSlot_, _err, _json);
        }

        /// <summary>
        /// Applies a purchase reply to the given card. On success it updates money and inventory,
        /// shows the rewarded item, flips the card and advances StepCount.
        /// </summary>
        void SetLotteryResult(int _Slot, Revolt3.NetworkManager.HttpResult _err, JSONObject _json)
        {
            if (_err == Revolt3.NetworkManager.HttpResult.OK)
            {
                AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.RACE_REWARD, MyData.Data.eCostType.Gem, -1, Revolt3.Constants.GlobalWeight_INT.SecondLotteryCost);

                Revolt3.GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
                if (Revolt3.GameManager.Instance.UserData.FromJsonObjectInven(_json))
                {
                    Revolt3.GameManager.Instance.UserData.InitCargoList();
                }

                // The card shows the item from "rnditem" when the reply has one. Otherwise it
                // shows reward 1 of the stored lottery list.
                if (_json.ContainsKey("rnditem"))
                {
                    JSONObject jItem = _json.GetObject("rnditem");

                    var Type = (MyData.Data.eRewardType)System.Enum.Parse(typeof(MyData.Data.eRewardType), jItem.GetString("RewardType"));
                    Reward[_Slot].Set(Type, (int)jItem.GetNumber("RewardID"), (int)jItem.GetNumber("RewardValue"));
                }
                else
                {
                    var _Reward = Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result.LotteryReward.Reward[1];
                    Reward[_Slot].Set(_Reward.Type, _Reward.Index, _Reward.Value);
                }

                Reward[_Slot].OnClick_Select();
                Reward[_Slot].StartTweenRotation(0.3f, true, FinishSelect);

                for (int i = 0; i < 3; ++i)
                {
                    Reward[i].EnableBtn(false);
                    OneMoreIcon[i].SetActive(false);
                }

                ++StepCount;
            }
            else
            {
                // If the second pick fails, the slot is cleared so the player can try it again.
                if (StepCount == 1)
                    SecondSelectedSlot_ = -1;

                UIManager.OpenErrorPopup(_err);
            }
        }
    }
}
