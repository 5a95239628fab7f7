using System.Collections.Generic;
using UnityEngine;
using Revolt3.Car;
using MyData.Data;

namespace Revolt3.Effect
{
    /// <summary>
    /// The skid trails of the wheels: a trail follows its wheel while shown and stays on the track
    /// (SkidTrail fades it out) once disabled.
    /// </summary>
    public class SkidMarkMgr
    {
        private const string Path = "Effects.dat";

        private static SkidMarkMgr instance_;
        public static SkidMarkMgr Instance
        {
            get
            {
                if( instance_ == null )
                {
                    instance_ = new SkidMarkMgr();
                }
                return instance_;
            }
        }

        private GameObject root_;
        private List<GameObject> slots_ = new List<GameObject>();

        public void Init()
        {
            Rel();
            root_ = new GameObject( "SkidMarks" );
        }

        public void Rel()
        {
            for( int i = 0; i < slots_.Count; ++i )
            {
                if( slots_[i] != null )
                {
                    Object.Destroy( slots_[i] );
                }
            }
            slots_.Clear();
            if( root_ != null )
            {
                Object.Destroy( root_ );
                root_ = null;
            }
        }

        /// <summary>
        /// Starts a trail under the wheel; returns its slot, -1 if none could be made.
        /// </summary>
        public int Visible( eBodyType _bodyType, eGroundEffectType _ground, WheelEffects.State _state, Transform _wheel, Vector3 _localPos )
        {
            if( root_ == null )
            {
                return -1;
            }

            string name = "Skid_" + _state.ToString() + "_" + _ground.ToString();
            GameObject original = BundleMgr.Ins.LoadAsset( Path, name ) as GameObject;
            GameObject trail = original != null ? Object.Instantiate<GameObject>( original ) : new GameObject( name );

            GameObject holder = new GameObject( name );
            holder.transform.parent = _wheel;
            holder.transform.localPosition = _localPos;
            trail.transform.parent = holder.transform;
            trail.transform.localPosition = Vector3.zero;

            for( int i = 0; i < slots_.Count; ++i )
            {
                if( slots_[i] == null )
                {
                    slots_[i] = holder;
                    return i;
                }
            }
            slots_.Add( holder );
            return slots_.Count - 1;
        }

        /// <summary>
        /// The trail of the slot stops following its wheel and stays where it is.
        /// </summary>
        public void Disable( int _slot, float _cursorRate )
        {
            if( _slot < 0 || _slot >= slots_.Count || slots_[_slot] == null )
            {
                return;
            }
            GameObject holder = slots_[_slot];
            holder.transform.parent = null;
            slots_[_slot] = null;
            Object.Destroy( holder, 10f );
        }
    }
}
