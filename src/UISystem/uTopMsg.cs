/*
 * Slides in a panel with up to three stacked message boxes, holds it for 4 seconds, then slides it
 * back and hides the boxes. The tween target depth and its duration grow with the number of
 * messages. A new SetMsg while the panel is open restarts the hold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace UISystem
{
    public class uTopMsg : MonoBehaviour
    {
        static public uTopMsg Instance;
        void Awake() { Instance = this; }
        void OnDestroy() { Instance = null; }

        [SerializeField] TweenPosition twPos_;
        [SerializeField] List<uTopMsgBox> msgBox_;
        [SerializeField] GameObject objPrefab_;

        
        bool open_;

        public void SetMsg( List<string> _msg )
        {
            int msgCount = _msg.Count;
            for (int i=0; i<_msg.Count; ++i)
            {
                // Only the first three messages are shown; msgCount is capped at 3.
                if ( i >= 3 )
                {
                    msgCount = i;
                    break;
                }

                if ( i >= msgBox_.Count )
                {
                    // Boxes are pooled; a new one is made from the prefab only when the pool is
                    // smaller than the message index.
                    Transform temp = Instantiate( objPrefab_ ).transform;
                    temp.parent = twPos_.cachedTransform;
                    temp.localScale = Values.vector3One_;

                    msgBox_.Add( temp.GetComponent<uTopMsgBox>() );
                }

                msgBox_[i].Set( i, _msg[i] );
                msgBox_[i].SetActive( true );
            }

            int boxCount = msgCount - 1;
            // Each extra box moves the slide 60 lower; 3 messages give y = -75 - 120 = -195, and a
            // duration of 1.2 seconds.
            twPos_.to = new Vector3(0f, -75 + -60 * boxCount);
            twPos_.duration = 0.40f * msgCount;

            if ( open_ )
            {
                // The coroutine was started by name, so stopping it by name works. Restarting it
                // replays the slide-in and resets the 4 second hold.
                StopCoroutine( "CorClose" );
                StartCoroutine( "CorClose" );
            }
            else
            {
                StartCoroutine( "CorClose" );   
            }
        }

        IEnumerator CorClose()
        {
            twPos_.ResetToBeginning();
            twPos_.PlayForward();
            
            open_ = true;
            yield return new WaitForSeconds(4f);
            open_ = false;

            twPos_.PlayReverse();
            
            // Waits for the reverse slide to end before hiding every pooled box, including ones
            // not used by this message.
            yield return new WaitForSeconds( twPos_.duration );
            for (int i=0; i<msgBox_.Count; ++i)
            {
                msgBox_[i].SetActive(false);
            }
        }
    }
}
