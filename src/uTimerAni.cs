/*
 * Shows a countdown label with a spinning animation and calls a callback when time runs out. Set
 * records an end time on the real-time clock and restarts the polling coroutine. Hide ends the
 * loop by clearing IsUpdate.
 */
#define NO_DEBUG

using Revolt3.CustomizedNGUI;
using System.Collections;
using UISystem;
using UnityEngine;

public class uTimerAni : MonoBehaviour
{
    [SerializeField] private UISpriteRotationAnimation Ani;
    [SerializeField] private UIPanel panelCountDown;
    [SerializeField] private UILabel labCount;

    private DelegateDefault CallBack;
    private bool IsUpdate;
    private float EndTime;

    private void OnDestroy()
    {
        CallBack = null;
    }

    public void Hide()
    {
        IsUpdate = false;
        gameObject.SetActive(false);
    }

    public void Set(float _Sec, DelegateDefault _CallBack = null)
    {
        gameObject.SetActive(true);

        // The panel is placed twenty above the current sub-UI panel depth, so the countdown is
        // drawn over that panel.
        panelCountDown.depth = UIManager.Instance.GetCurSubUIPanelDepth + 20;
        EndTime = Time.realtimeSinceStartup + _Sec;
        labCount.text = _Sec.ToString("00");
        CallBack = _CallBack;

        // Stopping all coroutines first keeps an earlier Set call from leaving a second countdown
        // loop running.
        StopAllCoroutines();
        StartCoroutine(UpdateTime());
    }

    private IEnumerator UpdateTime()
    {
        IsUpdate = true;
        Ani.enabled = true;
        Ani.Play();

        while (IsUpdate)
        {
            yield return new WaitForSeconds(0.1f);

            // The cast truncates, so with 2.9 s left the label shows 02, and the callback fires
            // once less than 1 s remains.
            int l_Count = (int)(EndTime - Time.realtimeSinceStartup);
            labCount.text = l_Count.ToString("00");
            if (l_Count <= 0)
            {
                IsUpdate = false;

                if (CallBack != null) CallBack();
            }
        }
    }
}
