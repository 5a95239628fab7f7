namespace Revolt3.Projectile
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// A pool of copies of one prefab under a parent: Get hands out a free copy (growing the pool when
    /// all are out), Release takes it back.
    /// </summary>
    public class MemoryPoolForGameObject
    {
        private GameObject original_;
        private GameObject parent_;
        private int growCount_;
        private bool deactivate_;
        private List<GameObject> free_ = new List<GameObject>();
        private List<GameObject> used_ = new List<GameObject>();

        public MemoryPoolForGameObject( GameObject _original, int _count, GameObject _parent, int _growCount, bool _deactivate )
        {
            original_ = _original;
            parent_ = _parent;
            growCount_ = _growCount > 0 ? _growCount : 1;
            deactivate_ = _deactivate;
            Grow( _count );
        }

        private void Grow( int _count )
        {
            if( original_ == null )
            {
                return;
            }
            for( int i = 0; i < _count; ++i )
            {
                GameObject go = Object.Instantiate<GameObject>( original_ );
                go.name = original_.name;
                if( parent_ != null )
                {
                    go.transform.parent = parent_.transform;
                }
                if( deactivate_ )
                {
                    go.SetActive( false );
                }
                free_.Add( go );
            }
        }

        public GameObject Get()
        {
            free_.RemoveAll( g => g == null );
            if( free_.Count == 0 )
            {
                Grow( growCount_ );
            }
            if( free_.Count == 0 )
            {
                return null;
            }
            GameObject go = free_[free_.Count - 1];
            free_.RemoveAt( free_.Count - 1 );
            used_.Add( go );
            return go;
        }

        public void Release( GameObject _go )
        {
            if( _go == null || used_.Remove( _go ) == false )
            {
                return;
            }
            if( deactivate_ )
            {
                _go.SetActive( false );
            }
            if( parent_ != null )
            {
                _go.transform.parent = parent_.transform;
            }
            free_.Add( _go );
        }

        public void ReleaseAll()
        {
            for( int i = used_.Count - 1; i >= 0; --i )
            {
                Release( used_[i] );
            }
        }
    }
}
