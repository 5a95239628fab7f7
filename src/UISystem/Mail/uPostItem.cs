/*
 * Fills one row of the mail stash list from a MailItem and keeps a live countdown until it
 * expires. Set picks a layout by mail type, then draws the reward icon, then starts a one-second
 * coroutine that rewrites the remaining-time label. The title and body are shown either as raw
 * text or, when they parse as a whole number, as a localized string looked up by that number.
 * Accepting the row and expiring it both go through the static uStashMenu.Instance, which owns the
 * row and removes it by the mail's index_.
 */
using UnityEngine;
using Boomlagoon.JSON;
using System.Collections;
using System.Collections.Generic;
using System;
using Revolt3;
//using Revolt3.Network;
using static Revolt3.User.Data;
using MyData.Data;
using static Revolt3.Constants;


namespace UISystem.Mail
{
    public class uPostItem : MonoBehaviour
    {
        [SerializeField]
        private UISprite iconRace_;
        [SerializeField]
        private UISprite iconMsg_;

        [SerializeField]
        private UILabel labTitleRace_;
        [SerializeField]
        private UILabel labTitleMsg_;
        [SerializeField]
        private UILabel labRemainTime_;
        [SerializeField]
        private UILabel labValue_;

        [SerializeField]
        private UISprite iconReward_;
        [SerializeField]
        private UILabel labRewardCount_;

        [SerializeField]
        private UISprite iconVipReward_;
        [SerializeField]
        private UILabel labVipCount_;

        [SerializeField]
        private MyUITexture iconCar_;
        [SerializeField]
        private UILabel labCarCount_;


        /// <summary>
        /// Assigned only by Set; the two properties below and every layout method read it, so none
        /// of them may run before Set.
        /// </summary>
        private MailItem mailItem_;
        public int index_ { get { return mailItem_.index_; } }
        public eRewardType rewardType_ { get { return mailItem_.rewardType_; } }
        /// <summary>
        /// Written by CorRemainTimer just before each SetRemainTime call, which reads it.
        /// </summary>
        private TimeSpan remainTimer_;

        /// <summary>
        /// Entry point called by uStashMenu.MakeItem. The layout branch runs first, then the reward
        /// icon, then the timer coroutine, so the labels are filled before the first countdown
        /// tick. Any type not listed in the switch falls to the event layout.
        /// </summary>
        public void Set(MailItem _mailItem)
        {
            mailItem_ = _mailItem;
            switch (mailItem_.type_)
            {
                case MailItem.eType.WGP:
                    SetMail_WGP();
                    break;
                case MailItem.eType.MESSAGE:
                    SetMail_Message();
                    break;
                case MailItem.eType.CONTAINER:
                    SetMail_Container();
                    break;
                case MailItem.eType.BUY_PACKAGE:
                    SetMail_BuyPackage();
                    break;
                default:
                    SetMail_Event();
                    break;
            }
            SetRewardIcon();
            // The coroutine runs for as long as this component is active and stops by itself once
            // the expiry time has passed.
            StartCoroutine(CorRemainTimer(_mailItem.expireDate_));
        }

        /// <summary>
        /// WGP mails are the only ones that show the race icon; the other layouts show the message
        /// icon and use the message title label.
        /// </summary>
        private void SetMail_WGP()
        {
            iconRace_.cachedGameObject.SetActive(true);
            iconMsg_.cachedGameObject.SetActive(false);

            // MakePixelPerfect is called after the sprite is swapped so the widget takes that
            // sprite's native size.
            iconRace_.spriteName = "icon_Mode_Cup";
            iconRace_.MakePixelPerfect();
            
            labTitleRace_.text = GetTitleString();
            labValue_.text = GetValueString();
        }

        private void SetMail_Event()
        {
            iconRace_.cachedGameObject.SetActive(false);
            iconMsg_.cachedGameObject.SetActive(true);

            labTitleMsg_.text = GetTitleString();
            labValue_.text = GetValueString();
        }
        private void SetMail_Message()
        {
            iconRace_.cachedGameObject.SetActive(false);
            iconMsg_.cachedGameObject.SetActive(true);

            // Plain messages show title_ and value_ as they are, with no numeric string-key
            // lookup.
            labTitleMsg_.text = mailItem_.title_;
            labValue_.text = mailItem_.value_;
        }

        private void SetMail_Container()
        {
            iconRace_.cachedGameObject.SetActive(false);
            iconMsg_.cachedGameObject.SetActive(true);

			// title_ is expected to hold a container number. Non-numeric or overflowing text
			// throws inside Convert and is caught, leaving 0; a null string converts to 0 without
			// throwing.
			int containerNum = 0;

			try {
				containerNum = Convert.ToInt32 (mailItem_.title_);
			}
			catch{
				containerNum = 0;
			}

			// Only numbers 1 to 5 go through the table lookups; for example "3" looks up container
			// 3 and then its item's material name, while "abc" or "7" fall back to the fixed
			// "CUBE" title.
			if ( containerNum > 0  &&  containerNum <= 5 )
			{
                RV3_MultiPlayContainerTable cubeTable = DataManager.GetRV3_MultiPlayContainerTable(containerNum);
                RV3_ItemTable itemTable = DataManager.GetRV3_ItemTable(cubeTable.StringID);
                labTitleMsg_.text = string.Format( STR.Mail_ContainerTitle , GameManager.GetString(itemTable.MaterialName));
            }
            else
            {
                labTitleMsg_.text = "CUBE";
            }

			labValue_.text = STR.Mail_ContainerMsg;
        }

        private void SetMail_BuyPackage()
        {
            iconRace_.cachedGameObject.SetActive(false);
            iconMsg_.cachedGameObject.SetActive(true);
            // title_ is parsed as a package id; 0 is used when it is not numeric.
            int stringNum = GetStringToNum(mailItem_.title_);
            RV3_PackageSET packageSET = DataManager.GetRV3_PackageSET(stringNum);

            string title = string.Empty;
            if ( packageSET != null )
            {
                title = GameManager.GetString( packageSET.String );
            }
            else
            {
                // When no package row exists, the raw title_ is kept so the mail still shows
                // something, for example "Package 42".
                title = Values.MakeString( "Package ", mailItem_.title_ );
            }
            // This title is a base that the Monthly branch below may extend.
            labTitleMsg_.text = string.Format(STR.Mail_MonthlyTitle, title);

            RV3_ItemTable itemTable = DataManager.GetRV3_ItemTable(mailItem_.itemId_);
            if ( itemTable == null )
            {
                labValue_.text = STR.Mail_BuyPackageMsg;
                return;
            }
            // Monthly items take their term from the shop goods row keyed by MaterialGrade, and
            // that term is appended to the title and used in the body. Without a goods row, the
            // localized material name is appended instead.
            if ( itemTable.MaterialType == eMaterialType.Monthly )
            {
                RV3_ShopGoodsTable goodsTable = DataManager.GetRV3_ShopGoodsTable( itemTable.MaterialGrade );
                if ( goodsTable != null )
                {
                    labTitleMsg_.text = Values.MakeString( labTitleMsg_.text, " ", string.Format(STR.MonthlyItem, goodsTable.MonthlyTerm) );
                    labValue_.text = string.Format(STR.Mail_MonthlyMsg, title, goodsTable.MonthlyTerm);
                }
                else
                {
                    labTitleMsg_.text = Values.MakeString( labTitleMsg_.text, " ", string.Format(GameManager.GetString(itemTable.MaterialName)) );
                    labValue_.text = STR.Mail_BuyPackageMsg;
                }
            }
            else
            {
                labValue_.text = STR.Mail_BuyPackageMsg;
            }
        }


        /// <summary>
        /// A title that parses to a non-zero integer is treated as a string-table key, for example
        /// "1024" becomes GameManager.GetString(1024). Text that does not parse, and the literal
        /// "0", are returned unchanged.
        /// </summary>
        private string GetTitleString()
        {
            int stringKey = GetStringToNum(mailItem_.title_);
            if (stringKey == 0)
            {
                return mailItem_.title_;
            }

            return GameManager.GetString(stringKey);
        }

        /// <summary>
        /// Same rule as GetTitleString, applied to value_.
        /// </summary>
        private string GetValueString()
        {
            int stringKey = GetStringToNum(mailItem_.value_);
            if (stringKey == 0)
            {
                return mailItem_.value_;
            }

            return GameManager.GetString(stringKey);
        }

        /// <summary>
        /// Returns 0 for null, non-numeric or out-of-range input. Callers read 0 as "not a key", so
        /// a key of 0 can never be looked up.
        /// </summary>
        private int GetStringToNum(string _string)
        {
            int result = 0;
            try
            {
                result = Convert.ToInt32(_string);
            }
            catch
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// All three reward widgets are hidden first, so only the branch that matches the current
        /// reward type shows one.
        /// </summary>
        private void SetRewardIcon()
        {
            iconReward_.cachedGameObject.SetActive(false);
            iconVipReward_.cachedGameObject.SetActive(false);
            iconCar_.cachedGameObject.SetActive(false);

            if (rewardType_ == eRewardType.None)
                return;

            // VIP cards show no count, and their sprite name is built from the enum name, for
            // example VipCard2 gives "icon-VipCard2".
            if ( rewardType_ == eRewardType.VipCard1 || rewardType_ == eRewardType.VipCard2 || rewardType_ == eRewardType.VipCard3 )
            {
                iconVipReward_.cachedGameObject.SetActive(true);
                labVipCount_.text = string.Empty;
                iconVipReward_.spriteName = Values.MakeString( "icon-", mailItem_.rewardType_.ToString() );
                return;
            }

            // "#,0" adds group separators with no decimals, so a quantity of 12345 becomes "X
            // 12,345".
            string countStr = Values.MakeString( "X ", mailItem_.rewardQty_.ToString("#,0") );

            if ( rewardType_ == eRewardType.Item || rewardType_ == eRewardType.Monthly )
            {
                RV3_ItemTable itemTable = DataManager.GetRV3_ItemTable(mailItem_.itemId_);
                // An unknown item id leaves every reward widget hidden.
                if (itemTable == null)
                {
                    iconReward_.spriteName = string.Empty;
                    return;
                }
                // Piece items show the connected car's body icon, loaded through BundleMgr,
                // instead of a sprite.
                if (itemTable.MaterialType == eMaterialType.Piece)
                {
                    iconCar_.cachedGameObject.SetActive(true);
                    Revolt3.Car.CarTableData carTable = GameManager.Instance.UserData.GetCarTable(itemTable.CarConnect);
                    BundleMgr.Ins.LoadCarIcon(iconCar_, carTable.BodyTable.CarBodyIcon);
                    labCarCount_.text = countStr;

                }
                else
                {
                    iconReward_.cachedGameObject.SetActive(true);
                    iconReward_.spriteName = itemTable.MaterialIcon;
                    labRewardCount_.text = countStr;
                }

            }
            else if ( rewardType_ == eRewardType.None )
            {
                iconReward_.cachedGameObject.SetActive(true);
                iconReward_.spriteName = string.Empty;
                labRewardCount_.text = countStr;
            }
            else
            {
                iconReward_.cachedGameObject.SetActive(true);
				iconReward_.spriteName = Revolt3.Constants.GetRewardIconName(mailItem_.rewardType_);
                labRewardCount_.text = countStr;
            }
        }

        /// <summary>
        /// VIP card rewards use the gift path, which opens a result popup. Every other type uses
        /// the plain accept. Nothing happens if no stash menu exists.
        /// </summary>
        public void OnClick_Accept()
        {
            if (uStashMenu.Instance != null)
            {
                if (rewardType_ == eRewardType.VipCard1 || rewardType_ == eRewardType.VipCard2 || rewardType_ == eRewardType.VipCard3)
                {
                    uStashMenu.Instance.AcceptMail_Gift(index_, rewardType_);
                }
                else
                {
                    uStashMenu.Instance.AcceptMail(index_);
                }
            }
        }

        /// <summary>
        /// One day or more is shown in whole days, and less than a day in hours; "0" formatting
        /// rounds, so 1.6 days shows as 2 and 0.3 hours as 0.
        /// </summary>
        private void SetRemainTime()
        {
            if ( remainTimer_.TotalDays >= 1 )
            {
                labRemainTime_.text = string.Format( STR.Mail_Delete_Day, remainTimer_.TotalDays.ToString("0"));
            }
            else
            {
                labRemainTime_.text = string.Format(STR.Mail_Delete_Time, remainTimer_.TotalHours.ToString("0"));
            }
        }

        /// <summary>
        /// Recomputes the remaining time against DateClass.Now once per second. When it reaches
        /// zero, the coroutine asks the menu to remove this row and exits. The last label update
        /// happens on the tick before that.
        /// </summary>
        private IEnumerator CorRemainTimer(DateTime expireDate)
        {
            while (true)
            {
                remainTimer_ = expireDate - DateClass.Now;

                if ( remainTimer_.TotalSeconds <= 0 )
                {
                    if (uStashMenu.Instance != null)
                    {
                        uStashMenu.Instance.DestroyMail(index_);
                    }
                    break;
                }

                SetRemainTime();
                
                yield return new WaitForSeconds(1f);
            }
        }
    }
}
