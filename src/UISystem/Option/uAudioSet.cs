/*
 * Binds three UISliders to the volumes on the SoundMgr singleton. Set pulls the current effects,
 * music and car volumes into the sliders. Each SetVolume_ method pushes one slider's value back.
 */
using Revolt3;
using UnityEngine;

namespace UISystem.Option
{
    public class uAudioSet : MonoBehaviour
    {
        [SerializeField]
        private UISlider sliderEffectsVolume_;
        [SerializeField]
        private UISlider sliderMusicVolume_;
        [SerializeField]
        private UISlider sliderCarVolume_;

        /// <summary>
        /// Reads all three volumes at once; run it when the panel opens so the sliders match
        /// SoundMgr.
        /// </summary>
        public void Set()
        {
            sliderEffectsVolume_.value = SoundMgr.Instance.soundVolume;
            sliderMusicVolume_.value = SoundMgr.Instance.bgmVolume;
            sliderCarVolume_.value = SoundMgr.Instance.carVolume;
        }

        /// <summary>
        /// Each setter writes only its own volume, so moving one slider leaves the other two
        /// volumes unchanged.
        /// </summary>
        public void SetVolume_Audio()
        {
            SoundMgr.Instance.soundVolume = sliderEffectsVolume_.value;
        }

        public void SetVolume_Music()
        {
            SoundMgr.Instance.bgmVolume = sliderMusicVolume_.value;
        }

        public void SetVolume_Car()
        {
            SoundMgr.Instance.carVolume = sliderCarVolume_.value;
        }
    }
}
