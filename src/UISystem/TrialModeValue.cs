/*
 * Carries the car joint ID to preselect on entering the trial showroom, whether to skip the first
 * assemble animation, and an optional callback, all set through the constructor.
 */
using UnityEngine;

namespace UISystem
{
    /// <summary>
    /// 트라이얼에서 카 쇼룸 넘어갈때 사용하는 밸류
    /// </summary>
    public class TrialModeValue : UIValueBase
    {
        public int selectedCarJointID = 0;
        public bool bSkipFirstAssembleAni = false;

        public DelegateDefault callback_;

        public TrialModeValue( int _jointID, bool _bSkipFirstAssembleAni = false, DelegateDefault _callback = null )
        {
            selectedCarJointID = _jointID;
            bSkipFirstAssembleAni = _bSkipFirstAssembleAni;
            callback_ = _callback;
        }
    }
}
