/*
 * Waiting indicator made of ring sprites. Each has a TweenColor that fades it on in turn, after
 * which all of them fade back together. The loop runs while the object is enabled, and disabling
 * stops it and sets every sprite to the dark off color.
 */
using UnityEngine;
using System.Collections;

public class uWaitRing : MonoBehaviour
{    
    /// <summary>
    /// Each sprite must carry a TweenColor, because Awake reads one per sprite and the loop uses
    /// them without checking.
    /// </summary>
    [SerializeField] private UISprite[] objRing_ = new UISprite[8];
    [SerializeField] private int depth_;
    [SerializeField] private float waitTime_ = 0.05f;

    private Color off_ = new Color32(33, 33, 33, 255);

    private TweenColor[] twColor_;

    void Awake()
    {
        twColor_ = new TweenColor[objRing_.Length];

        for (int i = 0; i < objRing_.Length; ++i)
        {
            twColor_[i] = objRing_[i].GetComponent<TweenColor>();
        }
    }

    void OnEnable()
    {
        // Depth is rewritten on all sprites only when the first one differs from depth_.
        bool setDepth = objRing_[0].depth != depth_ ? true : false;
        for ( int i = 0; i < objRing_.Length; ++i )
        {
            if (setDepth)
            {
                objRing_[i].depth = depth_;
            }
            
            // Each fade lasts as long as the gap between sprites, so one fade ends as the next
            // starts.
            twColor_[i].duration = waitTime_;
            
        }
        
        StartCoroutine( CorWait() );
    }

    void OnDisable()
    {
        StopAllCoroutines();

    	for ( int i = 0; i < objRing_.Length; ++i )
    	{
    		twColor_[i].enabled = false;
    		objRing_[i].color = off_;
    	}
    }

    /// <summary>
    /// One cycle starts each fade from its beginning, one sprite after another waitTime_ apart,
    /// then reverses all of them at once. With 8 sprites at 0.05 seconds a sweep takes 0.4 seconds
    /// plus a 0.05 pause.
    /// </summary>
    IEnumerator CorWait()
    {
        while(true)
        {
            for (int i = 0; i < objRing_.Length; ++i)
            {
                twColor_[i].Sample(0f, false);
                twColor_[i].PlayForward();
                yield return new WaitForSeconds(waitTime_);
            }

            for (int i = 0; i < objRing_.Length; ++i)
            {
                twColor_[i].PlayReverse();
            }

            yield return new WaitForSeconds(waitTime_);
        } 
    }


}
