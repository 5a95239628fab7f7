/*
 * Countdown display made of two to four bold labels, each showing a two-digit number with a unit
 * tag after it. The number of labels fixes which unit layouts are possible. On every update
 * SetTimer picks a layout from the remaining time, and it rebuilds the labels (Init) only when
 * that layout changes. Init spaces the labels left to right using each label's end position.
 * SetValue writes the digits and can shift the whole row so it is centred on its parent.
 */
using UnityEngine;

namespace UISystem
{
    public class uTimer : MonoBehaviour
    {
        /// <summary>
        /// Each name gives the largest unit shown and the slot count: Days4 is D/H/M/S, Days3
        /// D/H/M, Hours3 H/M/S, Days2 D/H, Hours2 H/M, Min2 M/S.
        /// </summary>
        public enum eScale
        {
            Days4 = 0,
            Days3,
            Hours3,
            Days2,
            Hours2,
            Min2,
        }

        [SerializeField] private uBoldLabel[] time_;
        [SerializeField] private float spacePos_;
        [SerializeField] private float spaceFont_;
        [SerializeField] private bool centering_;

        private eScale timerScale_;
        private bool init_;

        private Transform transform_;

        void Awake()
        {
            transform_ = transform;
        }

        /// <summary>
        /// Picks the default layout from the slot count: 4 or more gives Days4, 3 gives Hours3, and
        /// 2 gives Min2. With fewer than 2 slots nothing happens and init_ stays false.
        /// </summary>
        void Init()
        {
            if ( time_.Length >= 4 )
            {
				Init( eScale.Days4 ); 
			}
            else if ( time_.Length >= 3)
            {
                Init(eScale.Hours3);
            }
            else if (time_.Length >= 2)
            {
                Init(eScale.Min2);
            }

        }

        /// <summary>
        /// Builds the unit tags for the layout and places each label. Every label is given "99"
        /// plus its tag, so its measured width matches two full digits.
        /// </summary>
        void Init(eScale _scale)
        {
            string[] tags = null;

            if (_scale == eScale.Days4)
            {
                tags = new string[] { Revolt3.Constants.STR.TimeD, Revolt3.Constants.STR.TimeH, Revolt3.Constants.STR.TimeM, Revolt3.Constants.STR.TimeS };
            }
            else if (_scale == eScale.Days3)
            {
                tags = new string[] { Revolt3.Constants.STR.TimeD, Revolt3.Constants.STR.TimeH, Revolt3.Constants.STR.TimeM };
            }
            else if (_scale == eScale.Hours3)
            {
                tags = new string[] { Revolt3.Constants.STR.TimeH, Revolt3.Constants.STR.TimeM, Revolt3.Constants.STR.TimeS };
            }
            else if (_scale == eScale.Days2)
            {
                tags = new string[] { Revolt3.Constants.STR.TimeD, Revolt3.Constants.STR.TimeH };
            }
            else if (_scale == eScale.Hours2)
            {
                tags = new string[] { Revolt3.Constants.STR.TimeH, Revolt3.Constants.STR.TimeM };
            }
            else
            {
                tags = new string[] { Revolt3.Constants.STR.TimeM, Revolt3.Constants.STR.TimeS };
            }

            Vector3 originPos = Values.vector3Zero_;
            for (int i = 0; i < tags.Length; ++i)
            {
                // Tags beyond the number of labels are dropped.
                if ( i >= time_.Length )
                    break;

                time_[i].transform.localPosition = originPos;
                time_[i].Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Small, 
                    Values.MakeString("99", tags[i]), spaceFont_);

                // The next label starts at this label's endPosX_ plus spacePos_; an end of 50 with
                // spacing 10 puts the next label at x = 60.
                originPos.x = time_[i].endPosX_ + spacePos_;
            }

            timerScale_ = _scale;
            init_ = true;
        }

        public void Set(System.TimeSpan _timer)
        {
            SetTimer(_timer.Days, _timer.Hours, _timer.Minutes, _timer.Seconds);
        }

        public void Set(float _remainTime)
        {
            // The same split into units as the TimeSpan overload, but computed from a float number
            // of seconds.
            SetTimer(DateClass.ToDay(_remainTime), DateClass.ToHour(_remainTime), 
                        DateClass.ToMinute(_remainTime), DateClass.ToSecond(_remainTime));
        }

        /// <summary>
        /// With 4 slots, D/H/M/S is always shown. With 3, days above zero give D/H/M and otherwise
        /// H/M/S. With 2, the layout is D/H, then H/M, then M/S, going by the largest non-zero
        /// unit. For example, 1 day 5 hours on 3 slots shows 01 05 and the minutes.
        /// </summary>
        void SetTimer(int _day, int _hour, int _min, int _sec)
        {
            if ( time_.Length >= 4)
            {
                SetValue( _day, _hour, _min, _sec );                
            }
            else if ( time_.Length >= 3 )
            {
                if ( _day > 0 )
                {
                    // timerScale_ starts at Days4 (0), so the first call on a 3- or 2-slot timer
                    // always runs Init.
                    if ( timerScale_ != eScale.Days3 )
                    {
                        Init( eScale.Days3 );
                    }

                    SetValue( _day, _hour, _min );
                }
                else
                {
                    if ( timerScale_ != eScale.Hours3 )
                    {
                        Init( eScale.Hours3 );
                    }

                    SetValue(_hour, _min, _sec);
                }
            }
            else if ( time_.Length >= 2 )
            {
                if ( _day > 0 )
                {
                    if ( timerScale_ != eScale.Days2 )
                    {
                        Init( eScale.Days2 );
                    }

                    SetValue( _day, _hour );
                }
                else if ( _hour > 0 )
                {
                    if ( timerScale_ != eScale.Hours2 )
                    {
                        Init( eScale.Hours2 );
                    }

                    SetValue( _hour, _min );
                }
                else
                {
                    if ( timerScale_ != eScale.Min2 )
                    {
                        Init( eScale.Min2 );
                    }

                    SetValue( _min, _sec );
                }
            }
        }

        /// <summary>
        /// Writes the numbers into the labels in order. Init runs lazily the first time, covering
        /// the 4-slot path, which never calls Init itself.
        /// </summary>
        void SetValue( params int[] _date )
        {
            if ( !init_ )
            {
                Init();
            }

			// A count that does not match the label count is ignored, and the labels keep their
			// old values.
			if ( _date.Length != time_.Length ) 
			{
				return;
			}

            for (int i = 0; i < _date.Length; ++i)
            {
                // The "00" format pads to two digits, for example 7 becomes "07". Values of 100 or
                // more still show all their digits.
                time_[i].bigText_ = _date[i].ToString("00");
            }

            if (centering_)
            {
                if (transform_ == null)
                {
                    transform_ = transform;
                }

                Vector3 pos = transform_.localPosition;
                // Moves the row left by half of the last label's end; an end of 200 gives x =
                // -100, centring the row on its parent.
                pos.x = time_[time_.Length - 1].endPosX_ * -0.5f;
                transform_.localPosition = pos;
            }
        }
    }
}
