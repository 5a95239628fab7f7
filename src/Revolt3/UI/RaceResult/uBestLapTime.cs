using UnityEngine;

namespace Revolt3.UI.RaceResult
{
	/// <summary>
	/// Best Lap time.
	/// </summary>
	public class uBestLapTime : MonoBehaviour 
	{
		public UILabel Label_Title_YourBestTime;
		public UILabel BestTime;
		public UILabel BestTimeCompare;

		/// <summary>
		/// Hide this instance.
		/// </summary>
		public void Hide()
		{
			gameObject.SetActive(false);
		}

		/// <summary>
		/// 게임오브젝트 On
		/// </summary>
		void OnEnable()
		{
			SetTitle();
		}

		void SetTitle()
		{
			if (Label_Title_YourBestTime)
			{
				Label_Title_YourBestTime.text = Constants.STR.YOUR_BEST_TIME;
			}
		}

		/// <summary>
		/// Set the specified _BestTime and _Compare.
		/// </summary>
		/// <param name="_BestTime">Best time.</param>
		/// <param name="_Compare">Compare.</param>
		public void Set(int _BestTime, int _Compare)
		{
			int min = _BestTime / 60000;
			int sec = (_BestTime / 1000) % 60;
			int msc = (_BestTime % 1000) / 10;

			if (BestTime)
			{
				BestTime.text = string.Format("{0:00}:{1:00}.{2:00}", min, sec, msc);
			}

			int calc = Mathf.Abs(_BestTime - _Compare);
			min = calc / 60000;
			sec = (calc/1000)%60;
			msc = (calc%1000)/10;

			if (BestTimeCompare)
			{
				BestTimeCompare.text = string.Format("-{0:00}:{1:00}.{2:00}", min, sec, msc);
			}

			// 게임오브젝트 On
			gameObject.SetActive(true);
		}
	}
}
