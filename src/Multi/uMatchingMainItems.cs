/*
 * Fills one ranking row from a RankDesc and shows or hides it. Position and points show "-" unless
 * points are above zero. The background takes the local user's colour when the uuid matches,
 * otherwise a colour chosen by ranking parity.
 */
using UISystem.Mode;
using static Revolt3.Constants;
using Revolt3.Mode;
using Revolt3.UI;
using UnityEngine;

namespace Multi {
	internal class uRank : MonoBehaviour {
		public UISprite Sprite_BG;
		public UILabel Label_Pos;
		public uUserName UserName;
		public UILabel Point;

		public void Set(RankDesc _Info) {
			gameObject.SetActive(true);

			if (Label_Pos) { Label_Pos.text = (_Info.point > 0) ? _Info.ranking.ToString("N0") : "-"; }
			if (UserName) { UserName.Set(string.Empty, _Info.contry, _Info.nickName); }
			if (Point) { Point.text = (_Info.point > 0) ? _Info.point.ToString("N0") : "-"; }
			// With no GameManager instance the background colour is left as it was.
			if (Revolt3.GameManager.Instance != null) {
				if ((ulong)_Info.uuid == Revolt3.GameManager.Instance.UserData.UUID) {
					if (Sprite_BG) { Sprite_BG.color = Col.RankMeSlotBG; }
				}
				else {
					// Ranking 3 leaves remainder 1 and gets RankIn3rdSlotBG; ranking 4 gets the
					// dark variant, as does a negative odd ranking, whose remainder is -1.
					var modulus = _Info.ranking % 2;
					if (modulus == 1) {
						if (Sprite_BG) { Sprite_BG.color = Col.RankIn3rdSlotBG; }
					}
					else {
						if (Sprite_BG) { Sprite_BG.color = Col.DarkRankIn3rdSlotBG; }
					}
				}
			}
		}

		public void Hide() {
			gameObject.SetActive(false);
		}
	}
}
