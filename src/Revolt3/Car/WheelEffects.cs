/*
 * Drives one wheel's surface effects for a car: a ground particle object, skid-mark trails and
 * drift audio. The owning controller calls SetSetting first, then SetGroundMaterial when the
 * surface changes, and Start/End calls for skid trails, butter sliding and audio. Ground effect
 * objects are created once per name and cached, then shown or hidden by wheel rpm. Skid trails are
 * tracked per state as slots handed out by SkidMarkMgr. Audio does not loop on its own; Update
 * replays a clip each time the last one has run its length.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3.Effect;
//using Revolt3.Track;
using MyData;
using MyData.Data;

namespace Revolt3.Car
{
	[RequireComponent (typeof (AudioSource))]
    public class WheelEffects : MonoBehaviour
    {
        private Transform m_Tr;
        private AudioSource m_AudioSource;
        /// <summary>
        /// Time at which the current clip ends; Update plays the next clip once it has passed.
        /// </summary>
        private float soundLoopTime = 0.0f;
        private WheelCollider m_WheelCollider;
        /// <summary>
        /// Picks among three drift clip variants, cycling 0, 1, 2 while drifting.
        /// </summary>
        private int currentIndex;

        /// <summary>
        /// Its values index skidSlot_, so each state has one trail slot.
        /// </summary>
        public enum State
        {
            Skidding = 0,
            SlidingByButter,
            Max,
        }

        private GameObject GroundEffect_;
        private Vector3 GroundEffectPos_;
        /// <summary>
        /// Caches instantiated ground effects by name, so each named effect is created at most once
        /// per wheel.
        /// </summary>
        private Dictionary<string, GameObject> GroundEffectList_ = new Dictionary<string, GameObject>();
        private Vector3 skidLocalPos_;
        /// <summary>
        /// One SkidMarkMgr slot per State; -1 means no active trail.
        /// </summary>
        private int[] skidSlot_ = new int[] { -1, -1 };
        private float updateTime_;
        public State CurrentState { get; set; }
        public eGroundEffectType CurrentGroundEffectType { get; set; }
        private eBodyType BodyType_;
        private bool IsDrift;
        public bool IsPlayingAudio { get; private set; }
        private int slot_;
        private GroundMaterial groundMaterial_;
        private CarController m_CarController;

        private void Awake ()
        {
            m_Tr		= transform;
			m_WheelCollider		= GetComponent<WheelCollider> ();
			m_AudioSource		= GetComponent<AudioSource>();
        }


		// Use this for initialization
		void Start ()
		{
            // During replay playback the component stays disabled, so neither effects nor audio
            // update.
            if(ReplayMgr.Ins != null && ReplayMgr.Ins.State == ReplayMgr.STATE.Replay)
            {
                enabled = false;
                return;
            }
		}
        /// <summary>
        /// Must run before the other public methods act, since several of them return early while
        /// the controller is unset. Slots 0 and 1 use front-wheel effects and the rest use
        /// rear-wheel ones.
        /// </summary>
        public void SetSetting(CarController _Controller, int _slot)
        {
            m_CarController = _Controller;
            slot_ = _slot;

            // Looping is off because Update chains clips by hand.
            m_AudioSource.loop = false;
            m_AudioSource.rolloffMode = AudioRolloffMode.Linear;
            m_AudioSource.maxDistance = 110.0f;

            // Skid marks and ground effects sit at the wheel's contact point, one radius below its
            // centre.
            skidLocalPos_ = -Vector3.up * m_WheelCollider.radius;

            IsPlayingAudio = false;

            BodyType_ = _Controller.BodyType;
            GroundEffectPos_ = -Vector3.up * m_WheelCollider.radius;
        }
        public void SetGroundMaterial( GroundMaterial _groundMaterial )
        {
            if (m_CarController == null)
                return;

            groundMaterial_ = _groundMaterial;

			if( groundMaterial_ != null )
            {
                if (slot_ == 0 || slot_ == 1)
                {
                    SetGroundEffect(groundMaterial_.GetFrontWheelEffectName(BodyType_), groundMaterial_.GetFrontWheelEffect(BodyType_));
                }
				else
                {
                    SetGroundEffect(groundMaterial_.GetRearWheelEffectName(BodyType_), groundMaterial_.GetRearWheelEffect(BodyType_));
                }
			}
			else
            {
				SetGroundEffect(string.Empty, null);
			}

            // When a skid trail is active and the surface type has changed (no material counts as
            // asphalt), the trail is ended and a new one is started for the new surface.
            if (skidSlot_[(int)CurrentState] > -1)
            {
                if (groundMaterial_ == null)
                {
                    if (CurrentGroundEffectType != eGroundEffectType.ASPHALT && CurrentState == State.Skidding)
                    {
                        SkidMarkMgr.Instance.Disable(skidSlot_[(int)CurrentState], m_CarController.CurRateAtBase);
                        skidSlot_[(int)CurrentState] = -1;

                        StartSkidTrail();
                    }
                }
                else if (CurrentGroundEffectType != groundMaterial_.GroundEffectType && CurrentState == State.Skidding)
                {
                    SkidMarkMgr.Instance.Disable(skidSlot_[(int)CurrentState], m_CarController.CurRateAtBase);
                    skidSlot_[(int)CurrentState] = -1;

                    StartSkidTrail();
                }
            }
        }

        public void SetGroundEffect( string _Name, GameObject _Prefab )
        {
			// An empty name or missing prefab hides the current effect and leaves none.
			if( _Name.Length == 0 || _Prefab == null )
			{
				if( GroundEffect_ != null )
                {
                    GroundEffect_.SetActive(false);
                }
				GroundEffect_ = null;
				
				return;
			}
            
			GameObject prevEffect = GroundEffect_;
			// Looks up the cached instance by name and instantiates it only on a miss; the new
			// object is left to Update to show.
			if( GroundEffectList_.TryGetValue( _Name, out GroundEffect_ ) == false && _Prefab != null )
			{
				GroundEffect_ = GameObject.Instantiate( _Prefab ) as GameObject;
				GroundEffect_.transform.parent	= m_Tr;
				GroundEffect_.transform.rotation	= Quaternion.identity;
				GroundEffect_.transform.localPosition	= GroundEffectPos_;

				GroundEffectList_.Add( _Name, GroundEffect_ );
			}

			// The old effect is hidden only if a different one replaced it.
			if( prevEffect != null && prevEffect != GroundEffect_ )
				prevEffect.SetActive(false);
        }

        void Update()
        {
            if (m_WheelCollider == null)
                return;

            // Chains the next clip once the last one has run out; while drifting, the variant
            // index steps forward and wraps after 2.
            if (IsPlayingAudio == true && soundLoopTime < Time.time)
            {
                if (IsDrift == true)
                {
                    currentIndex++;
                    if (currentIndex > 2)
                    {
                        currentIndex = 0;
                    }
                }
                PlayAudio(IsDrift);
            }

            // The rest of Update runs at most once every 0.05 seconds.
            if (updateTime_ > Time.time)
                return;
            updateTime_ = Time.time + 0.05f;

            if ( GroundEffect_ != null ) 
            {
                // The ground effect shows only while the wheel turns forward faster than 1 rpm;
                // slower or reverse spin hides it.
                if (m_WheelCollider.rpm > 1.0f)
                {
                    if ( !GroundEffect_.activeSelf)
                        GroundEffect_.SetActive(true);
                }
                else if (GroundEffect_.activeSelf)
					GroundEffect_.SetActive(false);
            }
        }

        public void PlayAudio( bool _IsDrift)
        {
            IsDrift = _IsDrift;
            if (m_AudioSource != null)
            {
                if (IsDrift == true)
                {
                    // Drift clips are the LL base plus the variant index, with separate bases for
                    // asphalt and other surfaces. Without drift, the plain asphalt clip or the
                    // other-surface base plus 3 is used.
                    if (groundMaterial_ != null && groundMaterial_.GroundEffectType == eGroundEffectType.ASPHALT)
                    {
                        int index = (int)SoundMgr.eCarSound.DRIFT_ASPHALT_LL + currentIndex;
                        AudioClip clip = SoundMgr.Instance.Play( m_AudioSource, (SoundMgr.eCarSound)index );
                        // Records when this clip ends so Update can queue the next one.
                        soundLoopTime = Time.time + clip.length;
                    }
                    else
                    {
                        int index = (int)SoundMgr.eCarSound.DRIFT_OTHER_LL + currentIndex;
                        AudioClip clip = SoundMgr.Instance.Play(m_AudioSource, (SoundMgr.eCarSound)index);
                        soundLoopTime = Time.time + clip.length;
                    }
                }
                else
                {
                    if (groundMaterial_ != null && groundMaterial_.GroundEffectType == eGroundEffectType.ASPHALT)
                    {
                        int index = (int)SoundMgr.eCarSound.DRIFT_ASPHALT_LL;
                        AudioClip clip = SoundMgr.Instance.Play( m_AudioSource, (SoundMgr.eCarSound)index );
                        soundLoopTime = Time.time + clip.length;
                    }
                    else
                    {
                        int index = (int)SoundMgr.eCarSound.DRIFT_OTHER_LL + 3;
                        AudioClip clip = SoundMgr.Instance.Play(m_AudioSource, (SoundMgr.eCarSound)index);
                        soundLoopTime = Time.time + clip.length;
                    }
                }

                m_AudioSource.Play();
            }
            // Set even without an audio source, so Update keeps calling PlayAudio each time
            // soundLoopTime has passed.
            IsPlayingAudio = true;
        }
        public void StopAudio()
        {
            if (m_AudioSource != null)
            {
                m_AudioSource.Stop();
            }
            soundLoopTime = 0.0f;
            IsPlayingAudio = false;
        }

        public void StartSkidTrail()
        {
            // A butter-slide trail is kept as is, and an active skid trail is kept while the
            // surface type is unchanged. Otherwise a new trail is requested.
            if (CurrentState == State.SlidingByButter)
            {
                if (skidSlot_[(int)CurrentState] > -1)
                    return;
            }
            else
            {
                if (skidSlot_[(int)CurrentState] > -1)
                {
                    if (groundMaterial_ == null)
                    {
                        if (CurrentGroundEffectType == eGroundEffectType.ASPHALT)
                            return;
                    }
                    else
                    {
                        if (CurrentGroundEffectType == groundMaterial_.GroundEffectType)
                            return;
                    }
                }
            }

            // Trails are made only when the car is near the local player and in view of them.
            if (m_CarController == null || !CarManager.Instance.IsValidDistAtLocalPlayer(m_CarController.CurRateAtBase, -0.005f, 0.1f) || !CarManager.Instance.IsViewAtLocalPlayer( m_CarController.Position ) )
                return;

            CurrentGroundEffectType = eGroundEffectType.ASPHALT;

            if (groundMaterial_ != null)
                CurrentGroundEffectType = groundMaterial_.GroundEffectType;

            // SkidMarkMgr returns the slot that identifies this trail for a later Disable.
            skidSlot_[(int)CurrentState] = SkidMarkMgr.Instance.Visible(BodyType_, CurrentGroundEffectType, CurrentState, m_Tr, skidLocalPos_);
        }
        public void EndSkidTrail()
        {
            // Releases the trails of both states, not only the current one.
            for (int i = 0; i < 2; i++)
            {
                if (skidSlot_[i] > -1)
                {
                    //SkidMarkMgr 가 null 이 되는 경우가 발생 이하 조건문 구문을 추가해 보나 문제시 원본으로.
                    if(SkidMarkMgr.Instance != null)
                    {
                        SkidMarkMgr.Instance.Disable(skidSlot_[i], m_CarController.CurRateAtBase);
                    }

                    skidSlot_[i] = -1;
                }
            }
        }

        public void StartSlidingByButter()
        {
            if (m_CarController == null)
                return;

            // Repeated calls while already sliding do nothing, so the trail is not restarted.
            if (CurrentState == State.SlidingByButter)
                return;

            CurrentState = State.SlidingByButter;

            // The skid trail is ended before the butter trail starts, so only one shows.
            EndSkidTrail();
            StartSkidTrail();
        }
        public void EndSlidingByButter()
        {
            if (m_CarController == null)
                return;

            // Returns to skidding with all trails ended; a new skid trail appears only on the next
            // StartSkidTrail.
            CurrentState = State.Skidding;

            EndSkidTrail();
        }
    }
}
