/*
 * Fills one row of a race result table with the rank, the name via uUserName, and either a lap
 * time given in milliseconds or a retire marker. Each Set variant activates the row and tints the
 * background orange when the uuid matches the local user. It then zeroes the background alpha, so
 * the row stays hidden until PlayAniEF fades it in. SetIn3rd replaces the background colour with a
 * different constant.
 */
namespace Revolt3.UI.RaceResult
{
	using UnityEngine;
	using UnityEngine.UI;

	public class uPlayer : MonoBehaviour
	{
		public UISprite Sprite_BG;
		public UILabel Label_Pos;
		public uUserName UserName;
		public UILabel Label_LapTime;

		public bool IsActive
		{
			get
			{
				return this.gameObject.activeSelf;
			}
		}

		/// <summary>
		/// The lap time is split by integer division: 83456 ms gives 1 min, 83 % 60 = 23 s and 456
		/// / 10 = 45 hundredths, shown as "01:23.45".
		/// </summary>
		public void Set(ulong _uuid, int _Rank, string _PicUrl, string _NationFlag, string _Name, int _LapTime, bool _IsBoss = false)
		{
			this.gameObject.SetActive(true);
			if (this.Label_Pos)
			{
				Label_Pos.text = _Rank.ToString("0");
			}
			if (this.UserName)
			{
				UserName.Set(_PicUrl, _NationFlag, _Name, _IsBoss);
			}
			var min = _LapTime / 60000;
			var sec = (_LapTime / 1000) % 60;
			var msec = (_LapTime % 1000) / 10;

			// C# division truncates toward zero, so negative input gives negative parts, for
			// example -5000 gives -5 s. Each part is clamped to zero so the "00" format never
			// shows a minus sign.
			if(min < 0) { min = 0; }
			if(sec < 0) { sec = 0; }
			if(msec < 0) { msec = 0; }

			if(this.Label_LapTime)
			{
				this.Label_LapTime.text = string.Format("{0}:{1}.{2}", min.ToString("00"), sec.ToString("00"), msec.ToString("00"));
			}
			if ((GameManager.Instance != null) && (_uuid == GameManager.Instance.UserData.UUID))
			{
				if(this.Sprite_BG)
				{
					this.Sprite_BG.color = Constants.Col.OrangeSlotBG;
				}
			}
			// Alpha is zeroed after any tint, so the orange colour is kept but stays invisible
			// until PlayAniEF tweens alpha to 1.
			Color col = this.Sprite_BG.color;
			col.a = 0;
			this.Sprite_BG.color = col;
		}

		/// <summary>
		/// Same layout as the overload above, but it takes long values and loaded textures and does
		/// no clamping. The orange tint also needs isPlayer to be true.
		/// </summary>
		public void Set(ulong _uuid, long _Rank, Texture _PicUrl, Texture _NationFlag, string _Name, long _LapTime, bool isPlayer = true)
		{
			this.gameObject.SetActive(true);
			if (this.Label_Pos)
			{
				Label_Pos.text = _Rank.ToString("0");
			}
			if (this.UserName)
			{
				UserName.Set(_PicUrl, _NationFlag, _Name);
			}
			var min = _LapTime / 60000;
			var sec = (_LapTime / 1000) % 60;
			var msec = (_LapTime % 1000) / 10;
			if (this.Label_LapTime)
			{
				this.Label_LapTime.text = string.Format("{0}:{1}.{2}", min.ToString("00"), sec.ToString("00"), msec.ToString("00"));
			}
			if (GameManager.Instance != null)
			{
				if (GameManager.Instance.UserData.UUID.Equals(_uuid) && isPlayer)
				{
					if(this.Sprite_BG)
					{
						this.Sprite_BG.color = Constants.Col.OrangeSlotBG;
					}
				}
			}
			Color col = this.Sprite_BG.color;
			col.a = 0;
			this.Sprite_BG.color = col;
		}
		/// <summary>
		/// A retired racer shows "-" as the rank and the retire text where the lap time would be.
		/// </summary>
		public void SetReTire(ulong _uuid, long _Rank, Texture _PicUrl, Texture _NationFlag, string _Name, bool isPlayer = true)
		{
			this.gameObject.SetActive(true);
			if (this.Label_Pos)
			{
				Label_Pos.text = "-";
			}
			if (this.UserName)
			{
				UserName.Set(_PicUrl, _NationFlag, _Name);
			}
			if (this.Label_LapTime)
			{
				this.Label_LapTime.text = Revolt3.Constants.STR.RETIRE;
			}
			if (GameManager.Instance != null)
			{
				if (GameManager.Instance.UserData.UUID.Equals(_uuid) && isPlayer)
				{
					if(this.Sprite_BG)
					{
						this.Sprite_BG.color = Constants.Col.OrangeSlotBG;
					}
				}
			}
			Color col = this.Sprite_BG.color;
			col.a = 0;
			this.Sprite_BG.color = col;
		}

		public void PlayAniEF()
		{
			// Fades the background alpha from its current value to 1 over 0.2 seconds.
			TweenAlpha.Begin(Sprite_BG.gameObject, 0.2f, 1);
		}

		public void SetIn3rd()
		{
			if(this.Sprite_BG)
			{
				this.Sprite_BG.color = Constants.Col.GpIn3rdSlotBG;
			}
		}

		public void Hide()
		{
			this.gameObject.SetActive(false);
		}
	}
}
