using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Revolt3
{
    /// <summary>
    /// Background music, UI/car/item sounds and the three volumes of the options (kept in PlayerPrefs).
    /// </summary>
    public class SoundMgr : MonoBehaviour
    {
        public enum Type
        {
            UI,
            Car,
        }

        public enum eUISound
        {
            Bonus_Mission,
            End_Card,
            End_money,
            Item_Spanner,
            Nitro,
            Upgrade,
        }

        public enum eCarSound
        {
            crashhard,
            crashsoft,
            DRIFT_ASPHALT_LL,
            DRIFT_ASPHALT_L,
            DRIFT_ASPHALT_M,
            DRIFT_ASPHALT_H,
            DRIFT_OTHER_LL,
            DRIFT_OTHER_L,
            DRIFT_OTHER_M,
            DRIFT_OTHER_H,
        }

        public enum eItemSound
        {
            Butter,
            EMP_Fire,
            Firework_Fire,
            GetItem,
            Iceball_Fire,
            Roket_Down,
            Roket_Fire,
            Shield,
            Shoke_Boom,
            Shokeball_Fire,
            Star_Fire,
            TargetMarker,
            WaterBomb_Fire,
        }

        private const string UISoundBundle = "sound/ui.dat";
        private const string CarSoundBundle = "sound/car.dat";
        private const string ItemSoundBundle = "sound/item.dat";
        private const string PrefSoundVolume = "SoundVolume";
        private const string PrefBgmVolume = "BgmVolume";
        private const string PrefCarVolume = "CarVolume";

        public static SoundMgr Instance { get; private set; }

        public DelegateDefault ChangeCarVolume;

        private AudioSource bgmSource_;
        private AudioListener listener_;
        private float soundVolume_ = 1f;
        private float bgmVolume_ = 1f;
        private float carVolume_ = 1f;
        private Dictionary<string, AudioClip> clips_ = new Dictionary<string, AudioClip>();

        public static void Init()
        {
            if( Instance != null )
            {
                return;
            }
            GameObject go = new GameObject( "SoundMgr" );
            DontDestroyOnLoad( go );
            go.AddComponent<SoundMgr>();
        }

        void Awake()
        {
            Instance = this;
            listener_ = gameObject.AddComponent<AudioListener>();
            bgmSource_ = gameObject.AddComponent<AudioSource>();
            bgmSource_.playOnAwake = false;
            soundVolume_ = PlayerPrefs.GetFloat( PrefSoundVolume, 1f );
            bgmVolume_ = PlayerPrefs.GetFloat( PrefBgmVolume, 1f );
            carVolume_ = PlayerPrefs.GetFloat( PrefCarVolume, 1f );
            bgmSource_.volume = bgmVolume_;
        }

        void OnDestroy()
        {
            if( Instance == this )
            {
                Instance = null;
            }
        }

        #region volume
        public float soundVolume
        {
            get { return soundVolume_; }
            set
            {
                soundVolume_ = Mathf.Clamp01( value );
                PlayerPrefs.SetFloat( PrefSoundVolume, soundVolume_ );
            }
        }

        public float bgmVolume
        {
            get { return bgmVolume_; }
            set
            {
                bgmVolume_ = Mathf.Clamp01( value );
                bgmSource_.volume = bgmVolume_;
                PlayerPrefs.SetFloat( PrefBgmVolume, bgmVolume_ );
            }
        }

        public float carVolume
        {
            get { return carVolume_; }
            set
            {
                carVolume_ = Mathf.Clamp01( value );
                PlayerPrefs.SetFloat( PrefCarVolume, carVolume_ );
                if( ChangeCarVolume != null )
                {
                    ChangeCarVolume();
                }
            }
        }

        /// <summary>
        /// A car sound's volume scaled by the car volume option.
        /// </summary>
        public float SetVolume( float _volume )
        {
            return _volume * carVolume_;
        }

        private float VolumeOf( Type _type )
        {
            return _type == Type.Car ? carVolume_ : soundVolume_;
        }
        #endregion

        #region bgm
        public void SetBgm( AudioClip _clip, bool _play = true )
        {
            bgmSource_.clip = _clip;
            if( _play )
            {
                PlayBgm();
            }
        }

        public void PlayBgm( bool _loop = true )
        {
            if( bgmSource_.clip == null )
            {
                return;
            }
            bgmSource_.loop = _loop;
            bgmSource_.volume = bgmVolume_;
            bgmSource_.Play();
        }

        public void StopBgm( bool _release = false, bool _pause = false )
        {
            if( _pause )
            {
                bgmSource_.Pause();
            }
            else
            {
                bgmSource_.Stop();
            }
            if( _release )
            {
                bgmSource_.clip = null;
            }
        }
        #endregion

        #region clips
        // The clip _name of the bundle, loaded once.
        private AudioClip GetClip( string _bundle, string _name )
        {
            string key = _bundle + "/" + _name;
            AudioClip clip;
            if( clips_.TryGetValue( key, out clip ) == false )
            {
                clip = clips_[key] = BundleMgr.Ins.LoadAsset( _bundle, _name, typeof( AudioClip ) ) as AudioClip;
            }
            return clip;
        }

        private AudioClip GetClip( eCarSound _sound )
        {
            return GetClip( CarSoundBundle, _sound.ToString() );
        }

        private AudioClip GetClip( eItemSound _sound )
        {
            return GetClip( ItemSoundBundle, _sound.ToString() );
        }

        public IEnumerator LoadBundleUISound( eUISound _sound )
        {
            GetClip( UISoundBundle, _sound.ToString() );
            yield break;
        }

        public void LoadBundleCarSound()
        {
            foreach( eCarSound sound in System.Enum.GetValues( typeof( eCarSound ) ) )
            {
                GetClip( sound );
            }
        }

        public void LoadBundleItemSound()
        {
            foreach( eItemSound sound in System.Enum.GetValues( typeof( eItemSound ) ) )
            {
                GetClip( sound );
            }
        }
        #endregion

        #region play
        public static void PlayUISound( eUISound _sound )
        {
            if( Instance == null )
            {
                return;
            }
            Instance.PlayOnce( Instance.GetClip( UISoundBundle, _sound.ToString() ), 1f, 1f, Type.UI );
        }

        public void OnClickSound()
        {
            PlayAt( null, GetClip( UISoundBundle, "Click" ), soundVolume_, 1f, AudioRolloffMode.Logarithmic );
        }

        public void PlayOnce( AudioClip _clip, float _volume, float _pitch, Type _type, AudioRolloffMode _rolloff = AudioRolloffMode.Logarithmic )
        {
            PlayAt( null, _clip, _volume * VolumeOf( _type ), _pitch, _rolloff );
        }

        public void PlayOnce( GameObject _owner, eItemSound _sound, AudioRolloffMode _rolloff = AudioRolloffMode.Logarithmic )
        {
            PlayAt( _owner, GetClip( _sound ), soundVolume_, 1f, _rolloff );
        }

        public void PlayOnce( GameObject _owner, eCarSound _sound, float _volume, AudioRolloffMode _rolloff = AudioRolloffMode.Logarithmic )
        {
            PlayAt( _owner, GetClip( _sound ), _volume * carVolume_, 1f, _rolloff );
        }

        // A one-shot source at the owner (or the listener), destroyed when the clip is over.
        private void PlayAt( GameObject _owner, AudioClip _clip, float _volume, float _pitch, AudioRolloffMode _rolloff )
        {
            if( _clip == null )
            {
                return;
            }
            GameObject go = new GameObject( _clip.name );
            Transform parent = _owner != null ? _owner.transform : ( listener_ != null ? listener_.transform : transform );
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = _clip;
            source.volume = _volume;
            source.pitch = _pitch;
            source.rolloffMode = _rolloff;
            source.spatialBlend = _owner != null ? 1f : 0f;
            source.Play();
            Destroy( go, _clip.length );
        }

        public AudioClip Play( AudioSource _source, eCarSound _sound )
        {
            AudioClip clip = GetClip( _sound );
            _source.clip = clip;
            _source.volume = carVolume_;
            _source.Play();
            return clip;
        }

        public void Play( AudioSource _source, bool _loop )
        {
            Play( _source, 1f, _loop );
        }

        public void Play( AudioSource _source, float _volume, bool _loop )
        {
            _source.loop = _loop;
            _source.volume = _volume * soundVolume_;
            _source.Play();
        }

        public void Play( AudioSource _source, Type _type, bool _loop )
        {
            _source.loop = _loop;
            _source.volume = VolumeOf( _type );
            _source.Play();
        }

        public void Stop( AudioSource _source )
        {
            if( _source != null )
            {
                _source.Stop();
            }
        }
        #endregion

        /// <summary>
        /// The listener follows the camera of the current screen.
        /// </summary>
        public void MoveListener( Transform _target )
        {
            if( _target == null )
            {
                return;
            }
            if( listener_ != null )
            {
                listener_.enabled = false;
            }
            listener_ = _target.GetComponent<AudioListener>();
            if( listener_ == null )
            {
                listener_ = _target.gameObject.AddComponent<AudioListener>();
            }
            listener_.enabled = true;
        }
    }
}
