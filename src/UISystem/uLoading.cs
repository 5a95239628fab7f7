/*
 * Singleton loading screen whose image is switched behind uBlind. Show fades the blind in,
 * activates the loading image under the screen-out panel, then fades the blind out. Hide does the
 * reverse to deactivate the image. isLoading_ is true from the start of Show_Coroutine until
 * Hide_Coroutine finishes its last fade. The progress bar is reset when the screen is shown and is
 * driven afterwards through SetGauge.
 */
using UnityEngine;
using System.Collections;

using Revolt3;

namespace UISystem
{
    public class uLoading : MonoBehaviour
    {
        static uLoading instance_ = null;
        public static uLoading Instance { get { return instance_; } }

        private Transform trans_;

        [SerializeField]
        UITexture img_;
        GameObject imgGo_;

        [SerializeField]
        uLoadingBar bar_;
        
        [SerializeField]
        AudioClip acBGM;
        bool isLoading_ = false;

        private void Awake()
        {
            instance_ = this;

            if (img_ != null)
            {
                imgGo_ = img_.gameObject;
            }

            trans_ = transform;
        }

        public bool GetIsLoading()
        {
            return isLoading_;
        }

        public void Show()
        {
            if (acBGM != null)
            {
                SoundMgr.Instance.SetBgm(acBGM, false);

                // The clip is cleared after it is set, so the loading music starts only on the
                // first Show.
                acBGM = null;

                SoundMgr.Instance.PlayBgm(false);
            }
            StartCoroutine("Show_Coroutine");
        }

        public IEnumerator Show_Coroutine()
        {
            isLoading_ = true;

            if (bar_ != null)
            {
                bar_.Init(eLoadingBarType.LOAD);
            }
            bar_.SetPercent(0.01f);

            // Each step waits for uBlind's coroutine, which runs on this component, so the image
            // is switched only while the screen is fully covered.
            yield return StartCoroutine(uBlind.Instance.Show_Coroutine(0));

            trans_.parent = UIManager.Instance.GetScreenOutPanel();

            imgGo_.SetActive(true);

            yield return StartCoroutine(uBlind.Instance.Hide_Coroutine(0));

            yield return null;
        }

        public void Hide()
        {
            StartCoroutine(Hide_Coroutine());
        }

        public IEnumerator Hide_Coroutine()
        {
            yield return StartCoroutine(uBlind.Instance.Show_Coroutine(0));

            imgGo_.SetActive(false);

            yield return StartCoroutine(uBlind.Instance.Hide_Coroutine(0));

            isLoading_ = false;

            yield return null;
        }

        public void SetGauge(float _rate)
        {
            bar_.SetPercent(_rate);
        }
    }
}
