/*
 * Averages the frame rate over about one second of frames and writes it to a UILabel with one
 * decimal. It then waits half a second before measuring again. Totals live in fields and are reset
 * after each display. curColor_ is picked from the result: red below 10, yellow below 30, green
 * otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fps : MonoBehaviour
{
    private float           accum_          = 0;
    private int             frames_         = 0;
    private float           progressTime_   = 0f;

    private WaitForSeconds  interval_       = new WaitForSeconds(0.5f);
    
    private Color           red_            = Color.red;
    private Color           yellow_         = Color.yellow;
    private Color           green_          = Color.green;
    private Color           curColor_       = Color.white;

    [SerializeField] private UILabel        label_          = null;

    private void OnEnable()
    {
    }

    private IEnumerator UpdateFps_Coroutine()
    {
        float fps = 0.0f;

        while(true)
        {
            //! 유니티 fps체크 방식
            while (progressTime_ < 1.0f)
            {
                progressTime_ += Time.deltaTime;
                // Adds each frame's instantaneous rate scaled by timeScale. For example, a 0.02 s
                // frame at timeScale 1 adds 50; the average is the sum over frames_.
                accum_ += Time.timeScale / Time.deltaTime;
                ++frames_;    
                yield return null;
            }

            //! 평균 fps를 구한다.
            fps = accum_ / frames_;

            //! fps에 따른 숫자 색상 변경
            if (fps < 10.0f)
                curColor_ = red_;
            else if (fps < 30.0f)
                curColor_ = yellow_;
            else
                curColor_ = green_;

            //! 각종 변수 초기화
            progressTime_ = 0.0f;
            // Resetting before the half-second wait means frames during the wait are not counted
            // in the next average.
            accum_ = 0.0f;
            frames_ = 0;

            //! 표시
            label_.text = fps.ToString("0.0");

            //! 다시 0.5초 후에
            yield return interval_;
        }
    }
}
