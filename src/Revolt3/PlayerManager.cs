using System.Collections.Generic;
using UnityEngine;
using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Mode;
using Revolt3.Effect;
using Revolt3.Race;
using Revolt3.UI.Stage;

namespace Revolt3
{
    /// <summary>
    /// The cars of the current race: the local player's car and the others, in start-line order.
    /// </summary>
    public class PlayerManager : Singleton<PlayerManager>
    {
        public enum eRace
        {
        }

        private List<CarController> m_Players = new List<CarController>();

        public CarController LocalPlayer { get; private set; }

        public void Add( GameObject _car )
        {
            CarController car = _car.GetComponent<CarController>();
            if( car != null && m_Players.Contains( car ) == false )
            {
                m_Players.Add( car );
            }
        }

        public void SetLocalPlayer( GameObject _car )
        {
            LocalPlayer = _car.GetComponent<CarController>();
        }

        public bool IsLocalPlayer( GameObject _car )
        {
            return LocalPlayer != null && _car != null && LocalPlayer.gameObject == _car;
        }

        public int GetPlayerCount()
        {
            return m_Players.Count;
        }

        /// <summary>
        /// The car at the given ranking (1 = leader), null if none.
        /// </summary>
        public CarController GetPlayer( int _ranking )
        {
            for( int i = 0; i < m_Players.Count; ++i )
            {
                RaceInfo info = m_Players[i].RaceInfo;
                if( info != null && info.Ranking == _ranking )
                {
                    return m_Players[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The car on the given start line (the slot replays and the server use).
        /// </summary>
        private CarController GetPlayerBySlot( int _slot )
        {
            for( int i = 0; i < m_Players.Count; ++i )
            {
                if( m_Players[i].StartLineID == _slot )
                {
                    return m_Players[i];
                }
            }
            return null;
        }

        public GameObject GetPlayerObj( int _slot )
        {
            CarController car = GetPlayerBySlot( _slot );
            return car != null ? car.gameObject : null;
        }

        public Transform GetPlayerTransform( int _slot )
        {
            CarController car = GetPlayerBySlot( _slot );
            return car != null ? car.transform : null;
        }

        /// <summary>
        /// Makes the car on the given start line the one the camera follows (observer).
        /// 1 = switched, 0 = that car is out of the race, -1 = no such car.
        /// </summary>
        public int SetMultiLocalPlayerFromStartLineID( int _startLineID )
        {
            CarController car = GetPlayerBySlot( _startLineID );
            if( car == null )
            {
                return -1;
            }
            if( car.gameObject.activeSelf == false )
            {
                return 0;
            }
            LocalPlayer = car;
            return 1;
        }

        public void ChangeLocalPlayerControllerToAI( bool _toAI )
        {
            if( LocalPlayer != null )
            {
                LocalPlayer.ChangeController( _toAI );
            }
        }

        public void ActivateAll( bool _active )
        {
            for( int i = 0; i < m_Players.Count; ++i )
            {
                m_Players[i].Activate( _active );
            }
        }

        public void Restart()
        {
            for( int i = 0; i < m_Players.Count; ++i )
            {
                m_Players[i].Restart();
            }
        }

        /// <summary>
        /// The component T of every car (added where missing), in player order.
        /// </summary>
        public List<T> AddComponentToPlayers_List<T>() where T : Component
        {
            List<T> list = new List<T>();
            for( int i = 0; i < m_Players.Count; ++i )
            {
                T comp = m_Players[i].GetComponent<T>();
                if( comp == null )
                {
                    comp = m_Players[i].gameObject.AddComponent<T>();
                }
                list.Add( comp );
            }
            return list;
        }

        /// <summary>
        /// The cars (but _except) within _range of _pos, in player order.
        /// </summary>
        public List<CarController> GetCarsInRange( Vector3 _pos, float _range, CarController _except )
        {
            List<CarController> cars = new List<CarController>();
            for( int i = 0; i < m_Players.Count; ++i )
            {
                CarController car = m_Players[i];
                if( car != null && car != _except && ( car.Position - _pos ).sqrMagnitude <= _range * _range )
                {
                    cars.Add( car );
                }
            }
            return cars;
        }

        public void GetPlayersPosition( ref HudIconHandler.INFO[] _list )
        {
            for( int i = 0; i < _list.Length; ++i )
            {
                _list[i].IsUse = i < m_Players.Count && m_Players[i].gameObject.activeInHierarchy;
                if( i < m_Players.Count )
                {
                    _list[i].IsLocalPlayer = m_Players[i] == LocalPlayer;
                    _list[i].CarCtrl = m_Players[i];
                }
            }
        }

        public void GetPlayersPosition( ref MinimapHandler.Info[] _list )
        {
            for( int i = 0; i < _list.Length; ++i )
            {
                _list[i].IsVisible = i < m_Players.Count && m_Players[i].gameObject.activeInHierarchy;
                _list[i].IsLocalPlayer = i < m_Players.Count && m_Players[i] == LocalPlayer;
                _list[i].Tran = i < m_Players.Count ? m_Players[i].transform : null;
            }
        }

        /// <summary>
        /// True when the local player's car is within _range of _pos.
        /// </summary>
        public bool ExplosionRangeCheck( Vector3 _pos, float _range )
        {
            if( LocalPlayer == null )
            {
                return false;
            }
            return ( LocalPlayer.Position - _pos ).sqrMagnitude <= _range * _range;
        }

        /// <summary>
        /// A power rocket blows up at _pos: every car in range is thrown (or, in a multi race, the hit is sent).
        /// </summary>
        public void ExplosionPowerRocket( CarController _owner, Vector3 _pos, Revolt3.Race.Item.PowerRocket.TableData _data, byte _Lv, bool _multi )
        {
            foreach( CarController car in GetCarsInRange( _pos, _data.explosionRange, _owner ) )
            {
                if( _multi )
                {
                    MultiMgr.Instance.SendRaceHitItemPowerRocket( car.StartLineID, _pos - car.Position, _Lv );
                }
                else if( car.UseShield == false )
                {
                    car.Explosion( _data.explosionPower, _pos, _data.explosionRange, _data.explosionUpward );
                }
                else
                {
                    GameManager.Instance.RaceManager.EffectManager.Play( EffectType.ShieldExplosion, Vector3.up, Quaternion.identity, car.transform, null );
                }
            }
        }

        /// <summary>
        /// Destroys the cars of the race.
        /// </summary>
        public void ReleaseAll()
        {
            for( int i = 0; i < m_Players.Count; ++i )
            {
                if( m_Players[i] != null )
                {
                    Object.Destroy( m_Players[i].gameObject );
                }
            }
            Clear();
        }

        public void Clear()
        {
            m_Players.Clear();
            LocalPlayer = null;
        }
    }
}
