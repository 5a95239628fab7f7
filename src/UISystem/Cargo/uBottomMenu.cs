/*
 * Drives the race-start area of the bottom menu. SetMode shows the campaign or GP sub-menu and
 * picks the start label for the game mode. The other methods let callers override the label,
 * switch between the start and ready-cancel buttons, enable the start button together with its
 * effect object, and set the cost icon with a padded count.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.Cargo
{
	public class uBottomMenu : MonoBehaviour
	{
		[SerializeField] UILabel labRaceStart;

		[SerializeField] UISprite iconAsset_;
		[SerializeField] uWidgetWithLabel wwlStart_;
        [SerializeField] public MyUIButton btnStartRace;

        [SerializeField] GameObject objStartBtn_;
        [SerializeField] GameObject objReadyCancelBtn_;

        [SerializeField] GameObject BtnEffect;

        public UISystem.Mode.Campaign.uBottomMenu campaignMenu_;
		public UISystem.Mode.GP.uBottomMenu gpMenu_;

		/// <summary>
		/// Modes other than the four handled here leave both sub-menus and the label unchanged.
		/// </summary>
		public void SetMode(eGameMode _mode)
		{
            // CAMPAIGN and LIMIT both use the campaign sub-menu.
            if (_mode == eGameMode.CAMPAIGN || _mode == eGameMode.LIMIT)
            {
                campaignMenu_.gameObject.SetActive(true);
				gpMenu_.gameObject.SetActive(false);
                labRaceStart.text = Revolt3.Constants.STR.RACE_START;
            }
            else if (_mode == eGameMode.WGP)
            {
				campaignMenu_.gameObject.SetActive(false);
                gpMenu_.gameObject.SetActive(true);
                labRaceStart.text = Revolt3.Constants.STR.RACE_START;
            }
            else if(_mode == eGameMode.MULTIPLAY)
            {
                // Multiplay hides both sub-menus. RankRace and FriendHost show the race-start
                // text, and any other multiplayer mode type shows the ready text.
                campaignMenu_.gameObject.SetActive(false);
				gpMenu_.gameObject.SetActive(false);
                if (Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.RankRace)
                {
                    labRaceStart.text = Revolt3.Constants.STR.RACE_START;
                }
                else if (Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.FriendHost)
                {
                    labRaceStart.text = Revolt3.Constants.STR.RACE_START;
                }
                else
                {
                    labRaceStart.text = Revolt3.Constants.STR.RACE_READY;
                }
            }
		}

        public void SetStartBtnText(string _str)
        {
            labRaceStart.text = _str;
        }

        /// <summary>
        /// Exactly one of the two buttons is active: true shows ready-cancel and false shows start.
        /// </summary>
        public void SetStartBtnMulti(bool _IsReady)
        {
            objStartBtn_       .SetActive(!_IsReady);
            objReadyCancelBtn_ .SetActive(_IsReady);
        }

        public void SetBtnEnable(bool _isEnable)
        {
            btnStartRace.isEnabled = _isEnable;
            // The effect object is switched on and off together with the button's enabled state.
            BtnEffect.SetActive(_isEnable);
        }

        public void SetStartButton(eTicketType _type, int _value = 1)
        {
            // Thunder and Ticket have their own icons, and any other ticket type falls back to the
            // token icon.
            if (_type == eTicketType.Thunder)
                iconAsset_.spriteName = "icon_thunder_white";
            else if (_type == eTicketType.Ticket)
                iconAsset_.spriteName = "ticket_white";
            else
                iconAsset_.spriteName = "token_white";

            // Resizes the sprite to match the newly assigned sprite.
            iconAsset_.MakePixelPerfect();

            // The count is padded to at least two digits: 5 becomes "05", 123 stays "123", and the
            // default of 1 shows "01".
            wwlStart_.text_ = _value.ToString("00");
        }
	}
}
