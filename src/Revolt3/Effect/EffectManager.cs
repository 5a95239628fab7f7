using System.Collections.Generic;
using UnityEngine;
using MyData.Data;

namespace Revolt3.Effect
{
    /// <summary>
    /// Plays the race effects: one pool of instances per effect, made from the effect prefabs on demand.
    /// </summary>
    public class EffectManager
    {
        private const string Path = "Effects.dat";
        private const string ParentName = "Effects";

        private GameObject parent_;
        private Dictionary<EffectType, GameObject> originals_ = new Dictionary<EffectType, GameObject>();
        private Dictionary<EffectType, List<ManagedEffect>> pools_ = new Dictionary<EffectType, List<ManagedEffect>>();

        public EffectManager( ePlayType _playType )
        {
            parent_ = new GameObject( ParentName );
        }

        /// <summary>
        /// Shows the effect at _pos/_rot (local to _parent if given), facing _target if given.
        /// Null when the effect has no prefab.
        /// </summary>
        public ManagedEffect Play( EffectType _type, Vector3 _pos, Quaternion _rot, Transform _parent, Transform _target = null )
        {
            if( _type == EffectType.None )
            {
                return null;
            }

            ManagedEffect effect = GetFree( _type );
            if( effect == null )
            {
                return null;
            }

            Transform tr = effect.transform;
            if( _parent != null )
            {
                tr.parent = _parent;
                tr.localPosition = _pos;
                tr.localRotation = _rot;
            }
            else
            {
                tr.parent = parent_.transform;
                tr.position = _pos;
                tr.rotation = _rot;
            }
            effect.Play( _target );
            return effect;
        }

        private ManagedEffect GetFree( EffectType _type )
        {
            List<ManagedEffect> pool;
            if( pools_.TryGetValue( _type, out pool ) == false )
            {
                pool = new List<ManagedEffect>();
                pools_[_type] = pool;
            }
            pool.RemoveAll( e => e == null );
            for( int i = 0; i < pool.Count; ++i )
            {
                if( pool[i].IsPlaying == false )
                {
                    return pool[i];
                }
            }

            GameObject original;
            if( originals_.TryGetValue( _type, out original ) == false )
            {
                original = BundleMgr.Ins.LoadAsset( Path, _type.ToString() ) as GameObject;
                originals_[_type] = original;
            }
            if( original == null )
            {
                return null;
            }

            GameObject go = Object.Instantiate<GameObject>( original );
            go.name = _type.ToString();
            ManagedEffect effect = go.GetComponent<ManagedEffect>();
            if( effect == null )
            {
                effect = go.AddComponent<ManagedEffect>();
            }
            effect.Type = _type;
            go.SetActive( false );
            pool.Add( effect );
            return effect;
        }

        /// <summary>
        /// Stops every effect (race restart).
        /// </summary>
        public void Reset()
        {
            foreach( List<ManagedEffect> pool in pools_.Values )
            {
                for( int i = 0; i < pool.Count; ++i )
                {
                    if( pool[i] != null )
                    {
                        pool[i].Stop();
                        pool[i].transform.parent = parent_.transform;
                    }
                }
            }
        }

        public void OnDestroy()
        {
            foreach( List<ManagedEffect> pool in pools_.Values )
            {
                for( int i = 0; i < pool.Count; ++i )
                {
                    if( pool[i] != null )
                    {
                        Object.Destroy( pool[i].gameObject );
                    }
                }
            }
            pools_.Clear();
            originals_.Clear();
            if( parent_ != null )
            {
                Object.Destroy( parent_ );
            }
        }
    }
}
