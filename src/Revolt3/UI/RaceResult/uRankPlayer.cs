/*
 * Fills one row of the race result ranking with a player's position, name, points, car name and
 * background colour. Set switches the row on and writes every label, and Hide switches it off, so
 * one row object can be reused by calling Set again.
 */
using UnityEngine;

namespace Revolt3.UI.RaceResult
{
    public class uRankPlayer : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField]
		private UISprite Sprite_BG;

		[SerializeField]
		private UILabel Label_Pos;

		[SerializeField]
        private uUserName UserName;

		[SerializeField]
		private UILabel Label_Point;

		[SerializeField]
		private UILabel Label_CarName;
        #endregion

        #region Local Variables
        private GameObject obj_;
        #endregion

        #region Local Functions
        public void Set(int _index, ulong _uuid, long _Rank, string _PicUrl, string _NationFlag, string _Name, int _jointID, int _Point)
        {
            gameObject.SetActive(true);

            // A player with no points shows "-" instead of a rank, so a zero-point entry never
            // displays a position.
            if (Label_Pos)
                Label_Pos.text = (_Point > 0) ? _Rank.ToString("0") : "-";

            if (UserName)
                UserName.Set(_PicUrl, _NationFlag, _Name, false);

            // The local player's row is orange. Other rows take a podium colour only when ranked 1
            // to 3 with points: rank 2 uses the dark shade, and ranks 1 and 3 use the light one.
            if (GameManager.Instance != null) {
                if (_uuid == GameManager.Instance.UserData.UUID) {
                    if (Sprite_BG)
                        Sprite_BG.color = Constants.Col.OrangeSlotBG;
                } else {
                    if ((_Rank > 0) && (_Rank <= 3) && (_Point > 0)) {
                        if (Sprite_BG)
                            Sprite_BG.color = (_Rank % 2 == 0) ? Constants.Col.DarkRankIn3rdSlotBG : Constants.Col.RankIn3rdSlotBG;
                    } else {
                        // The remaining rows alternate by list index: index 4 gets BlueSlotBG and
                        // index 5 gets BlueSlot2BG.
                        if (Sprite_BG)
                            Sprite_BG.color = ((_index % 2) == 0) ? Constants.Col.BlueSlotBG : Constants.Col.BlueSlot2BG;
                    }
                }
            }

            string carName = string.Empty;
            Car.CarTableData carTable = GameManager.Instance.UserData.GetCarTable(_jointID, false);
            // A joint ID with no car table leaves the car name empty.
            if (carTable != null)
                carName = GameManager.GetString(carTable.BodyTable.CarBodyName);

            if (Label_Point)
                Label_Point.text = (_Point > 0) ? _Point.ToString("#,0") : "-";

            if (Label_CarName)
                Label_CarName.text = carName;
        }

        public void Hide()
        {
            // 자식 오브젝트에 각각의 컴포넌트가 다 존재하는게 아니라.
            // 그냥 비활성화 하는게 편해보인다.
            if (obj_ == null)
                obj_ = gameObject;
            obj_.SetActive(false);
        }
        #endregion
    } // End of Class : uRankPlayer
} // End of Namespace : Revolt3.UI.RaceResult
