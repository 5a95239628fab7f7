/*
 * Queues notice strings and scrolls them one at a time across a panel that fades in and out. Play
 * fades the panel in when it is idle and has queued text. PlayMsg runs after each message
 * finishes. It takes the next notice and scrolls it, or fades the panel out and clears bPlaying
 * once the queue is empty.
 */
using UnityEngine;
using System.Collections.Generic;

//***********************************************
// 전역 공지사항 관리
//***********************************************
namespace UISystem
{
	public class NoticeMgr : MonoBehaviour
	{
		[SerializeField] GameObject 			obj_;

		[SerializeField] TweenAlpha				openNotice_;
		[SerializeField] UILabel				labNotice_;
		[SerializeField] TweenPosition			playMsg_;

		public static NoticeMgr					Instance;
		List<string> 							noticeList_ = new List<string>();
		bool 									bPlaying;

		public void SetNotice( string _notice )
		{
			// Null and empty strings are ignored.
			if( _notice != null && _notice.Length > 0 )
			{
				noticeList_.Add( _notice );
			}
		}

		public void Play()
		{
			if( bPlaying ) return;
			if( noticeList_.Count < 1 ) return;

			obj_.SetActive( true );
			openNotice_.ResetToBeginning();
			openNotice_.PlayForward();

			bPlaying = true;
		}

		public void Play( string _notice )
		{
			SetNotice( _notice );
			Play();
		}

		public void Reset()
		{
			obj_.SetActive( false );
			labNotice_.cachedTransform.localPosition = new Vector3( 340.0f, 0.0f, 0.0f );
			playMsg_.ResetToBeginning();
		}

		void Off()
		{
			openNotice_.PlayReverse();
		}

		//*********************************
		// Callback
		//*********************************
		
		// 메세지 재생이 끝나면 호출
		// 1. 공지 사항 순차 재생
		public void PlayMsg()
		{

			if( noticeList_.Count < 1 )
			{
				 Off();
				 bPlaying = false;
				 return;
			}

			labNotice_.text = noticeList_[0];
			noticeList_.RemoveAt(0);

			labNotice_.MakePixelPerfect();

			// Integer arithmetic: a label 450 wide gets 6 + 4 = 10 seconds, so longer text scrolls
			// for longer.
			int duration = 6 + (int)labNotice_.width/100;

			playMsg_.duration = duration;
			// The end position is the label's own width past the left edge, so the whole text
			// leaves view; Reset places it at 340 on the right.
			playMsg_.to = new Vector3( (-340 - labNotice_.width), 0.0f, 0.0f );
			playMsg_.ResetToBeginning();
			playMsg_.PlayForward();

		}

		void Awake()
		{
			Instance = this;
		}

		void OnDestroy()
		{
			Instance = null;
		}
	}
}
