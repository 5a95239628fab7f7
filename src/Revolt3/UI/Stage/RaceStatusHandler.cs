using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using MyData.Data;

namespace Revolt3.UI.Stage
{
	public class RaceStatusHandler : UIHandler
	{
		/// <summary>
		///  현재 맞게 들어가고 있는지 확인하는 역할을 한다.
		/// </summary>
		[SerializeField]
		UISprite wrongWayMarker_;

		//아이템마커는 <안전마크 - 보호감아이템사용 / 평화모드 / 낙하산사용>, <위험마크 - 경주참여불가(평화모드) / 피격됨>를 관리한다.
		[SerializeField]
		GameObject itemMarker_;

		//위험마크는 적의 공격이 다가오거나 공격을 당할 경우 표시 하며, 일정시간이 지나면 OFF 시킨다.
		[SerializeField]
		GameObject warningMarker_;

		int SelectMarker = 0;

		float displayDuration = 3.0f; // 워닝 마크 표시 시간.
		bool _warningOffDelay = false; // displayDuration 보다 강제 워닝마커 off가 들어왔을때 처리

		private void Awake()
		{
			wrongWayMarker_.gameObject.SetActive(false);

			displayDuration = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.RaceSignViewTime).Value;
		}

		public override void Reset()
		{
			gameObject.SetActive(true);
			if (wrongWayMarker_)
			{
				wrongWayMarker_.gameObject.SetActive(false);
            }
            itemMarker_.SetActive(false);
            warningMarker_.SetActive(false);
			SelectMarker = 0;
		}

		/// <summary>
		/// 아이템 마커 켬/끔
		/// </summary>
		public void DisplayItemMarker(bool _show)
		{
			if (_show == true)
			{
                // Returning early keeps repeated calls from restarting the pulse every time.
                if (itemMarker_.activeSelf == true)
                    return;

                itemMarker_.SetActive(true);

                TweenAlpha ta = itemMarker_.GetComponent<TweenAlpha>();
                ta.ResetToBeginning();
                ta.style = UITweener.Style.PingPong;
                ta.PlayForward();
			}
			else
			{
                if (itemMarker_.activeSelf == false)
                    return;

                TweenAlpha ta = itemMarker_.GetComponent<TweenAlpha>();
                // Switching PingPong to Once lets the fade end on its own. The object stays
                // active, so DisplayItemMarker(true) does nothing until DisableItemMarker is
                // called.
                ta.style = UITweener.Style.Once;
			}
		}
		public void DisableItemMarker()
		{
            itemMarker_.SetActive(false);
		}

		/// <summary>
		/// 경고 마커 켬/끔
		/// </summary>
		public void DisplayWarningMarker(bool _show)
		{
			if (_show == true)
			{
                if (warningMarker_.activeSelf == true)
                    return;

				// 판정이 offDelay 진행중이라면 원하는 시간 딜레이 판정을 취소시킨다.
				if (_warningOffDelay == true)
				{
					StopCoroutine("WarningMarkerOff");
					_warningOffDelay = false;
				}

                warningMarker_.SetActive(true);

                TweenAlpha ta = warningMarker_.GetComponent<TweenAlpha>();
                ta.ResetToBeginning();
                ta.style = UITweener.Style.Loop;
                ta.PlayForward();

				StartCoroutine("WarningMarkerOff");
            }
			else
			{
                if (warningMarker_.activeSelf == false)
                    return;

                // TweenAlpha 진행중이면 취소. 
                TweenAlpha ta = warningMarker_.GetComponent<TweenAlpha>();
                // Switching the looping tween to Once lets it finish its current pass and stop.
                // The marker stays active, so later show requests return early until
                // DisableWarningMarker deactivates it.
                ta.style = UITweener.Style.Once;
			}
		}

		/// <summary>
		/// Sets the flag so a new show request can cancel this wait. After a fixed 2 seconds it
		/// asks the marker to fade out instead of deactivating it.
		/// </summary>
		IEnumerator WarningMarkerOff()
		{
			_warningOffDelay = true;
			yield return new WaitForSeconds(2f);
			DisplayWarningMarker(false);
		}
		public void DisableWarningMarker()
		{
            warningMarker_.SetActive(false);
		}

		/// <summary>
		/// 역주행 마커 켬/끔
		/// </summary>
		public void DisplayWrongWayMarker(bool _show)
		{
			if (wrongWayMarker_)
			{
                wrongWayMarker_.gameObject.SetActive(_show);
            }
        }
	}
}
