/*
 * Singleton full-screen sprite that fades in and out to cover screen changes. Show_Coroutine moves
 * the object under the screen-out panel, activates the sprite and raises its alpha from 0 to 1;
 * Hide_Coroutine lowers the alpha back to 0 and then deactivates the sprite. Each coroutine
 * returns at once if the sprite is already in the state it would produce. Awake must run before
 * either coroutine, because it sets the instance and caches the sprite's GameObject.
 */
using UnityEngine;
using System.Collections;

namespace UISystem
{
    public class uBlind : MonoBehaviour
    {
        static uBlind instance_ = null;
        public static uBlind Instance { get { return instance_; } }

        private Transform trans_;

        [SerializeField]
        UISprite img_;
        GameObject imgGo_;

        [SerializeField]
        float defaultFadeTime_ = 0.1f;

        private void Awake()
        {
            instance_ = this;

            if (img_ != null)
            {
                imgGo_ = img_.gameObject;
            }

            trans_ = transform;
        }

        public IEnumerator Show_Coroutine(float fTime = 0)
        {
            if (imgGo_.activeSelf == true)
            {
                yield break;
            }

            float fFadeTime = defaultFadeTime_;

            // A time of 0 means the default is used, so Show_Coroutine(0) fades over
            // defaultFadeTime_, which is 0.1 s unless the inspector value differs.
            if (fTime.Equals(0) == false)
            {
                fFadeTime = fTime;
            }

            trans_.parent = UIManager.Instance.GetScreenOutPanel();

            img_.alpha = 0;
            imgGo_.SetActive(true);

            // Real time is used so the fade still runs when Time.timeScale is 0.
            float startTime = Time.realtimeSinceStartup;
            float progressTime = 0;

            do
            {
                progressTime = Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / fFadeTime);

                img_.alpha = Mathf.Lerp(0, 1, progressTime);

                yield return null;
            }
            while (progressTime < 1);
        }

        public IEnumerator Hide_Coroutine(float fTime = 0)
        {

            if (imgGo_.activeSelf == false)
            {
                yield break;
            }

            float fFadeTime = defaultFadeTime_;

            if (fTime.Equals(0) == false)
            {
                fFadeTime = fTime;
            }

            img_.alpha = 1;

            float startTime = Time.realtimeSinceStartup;
            float progressTime = 0;

            do
            {
                // Progress is not clamped here, but Mathf.Lerp clamps its t, so alpha still stops
                // at 0.
                progressTime = (Time.realtimeSinceStartup - startTime) / fFadeTime;

                img_.alpha = Mathf.Lerp(1, 0, progressTime);

                yield return null;
            }
            while (progressTime < 1);

            imgGo_.SetActive(false);
        }

        public void Hide()
        {
            if (imgGo_ != null)
            {
                imgGo_.SetActive(false);
            }            
        }
    }
}
