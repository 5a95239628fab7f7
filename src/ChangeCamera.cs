/*
 * Cycles curId_ through 1 to 9 on each C key press, wrapping from 9 back to 1.
 */
using UnityEngine;

public class ChangeCamera : MonoBehaviour {

    [SerializeField] private CameraPlatform platform_ = null;
    [SerializeField] private LookAtCamera cam_ = null;

    /// <summary>
    /// Starts at 2, so the first press gives 3.
    /// </summary>
    private int curId_ = 2;

    private void Awake()
    {
        
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            curId_++;

            if (curId_ > 9)
                curId_ = 1;
        }
    }
}
