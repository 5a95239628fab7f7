/*
 * Animates a chapter path by playing its color tweens one after another in a loop. PathPlay starts
 * a self-rescheduling chain through Invoke, and PathStop clears the play flag so the next
 * scheduled call returns early. With more than one tween, each plays for 0.5 s and the next starts
 * after 0.375 s, so neighbours overlap. A single tween replays every second.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.ChapterSelect
{
    public class uPathItem : MonoBehaviour
    {
        [SerializeField] private TweenColor[] tween_ = null;
        private int index_ = 0;
        private float duration_;
        private bool isPlay_ = false;

        void Awake()
        {
            // An empty array needs no setup; Play also checks for it and returns.
            if(tween_.Length == 0)
            {
                return;
            }
            else if(tween_.Length > 1)
            {
                for(int i = 0; i < tween_.Length; i++)
                {
					tween_[i].duration = 0.5f;
                }
				// The next tween starts at three quarters of one tween's length, e.g. 0.5 × 0.75 =
				// 0.375 s, so the color runs along the path before the earlier segment finishes.
				duration_ = tween_[0].duration * 0.75f;
            }
            else
            {
                tween_[0].duration = 1f;
                duration_ = 1f;
            }
            index_ = 0;
            Reset();
        }

        private void Play()
        {
            if(tween_.Length == 0 || isPlay_ == false)
            {
                return;
            }

            // Wraps back to the first tween after the last, which makes the sequence repeat.
            if(index_ >= tween_.Length)
            {
                index_ = 0;
            }

            if(tween_[index_].enabled == false)
            {
                tween_[index_].enabled = true;
            }
            tween_[index_].ResetToBeginning();
            tween_[index_++].PlayForward();
            // Schedules the next step by method name; the chain ends only when isPlay_ is false at
            // the next call.
            Invoke("Play", duration_);
        }

        private void Reset()
        {
            for(int i =0; i < tween_.Length; i++)
            {
                // Rewinding and disabling every tween returns the path to its start color, so the
                // next PathPlay begins from the beginning.
                tween_[i].ResetToBeginning();
                tween_[i].enabled = false;
            }
        }

        public void PathPlay()
        {
            isPlay_ = true;
            Reset();
            Play();
        }

        public void PathStop()
        {
            isPlay_ = false;
            Reset();
        }
    }
}
