using UnityEngine;

namespace Revolt3.CustomizedNGUI
{
    /// <summary>
    /// Waiting spinner: turns its sprite by a fixed step so many times a second (unscaled time), while enabled.
    /// </summary>
    public class UISpriteRotationAnimation : MonoBehaviour
    {
        [SerializeField] private float step_ = 30.0f;
        [SerializeField] private int framesPerSecond_ = 12;

        private float delta_ = 0.0f;
        private bool play_ = false;

        public bool isPlaying { get { return play_; } }

        public void Play()
        {
            play_ = true;
            delta_ = 0.0f;
            transform.localRotation = Quaternion.identity;
        }

        public void Stop()
        {
            play_ = false;
        }

        private void Update()
        {
            if (!play_ || framesPerSecond_ <= 0)
            {
                return;
            }

            float rate = 1.0f / framesPerSecond_;
            delta_ += Time.unscaledDeltaTime;
            while (delta_ >= rate)
            {
                delta_ -= rate;
                transform.localRotation = Quaternion.Euler(0.0f, 0.0f, -step_) * transform.localRotation;
            }
        }
    }
}
