/*
 * Holds the data shared between clients and the server for multiplayer races: user and player
 * descriptions, per-car movement snapshots, lobby, ranking, reward and invitation records, and the
 * Marshaler that turns them into message fields. Each Write overload in Marshaler puts fields into
 * a Nettention.Proud.Message in a fixed order, and its matching Read overload takes them out in
 * the same order into a newly built object. Sender and receiver therefore have to agree field by
 * field. PlayerInfo also loads a player's profile picture and nation flag into textures, some of
 * them asynchronously.
 */
using UnityEngine;

// ユーザ情報
namespace Multi
{
    /// <summary>
    /// Identity part of a user. Marshaler sends hostid, uuid, nickname, picurl and nation, but not
    /// aiuuid, so aiuuid is zero on the receiving side.
    /// </summary>
    public class UserDescInfo
    {
        public Nettention.Proud.HostID hostid;
        public ulong uuid;
        public long aiuuid;
        public string nickname;
        public string picurl;
        public string nation;
    };
    /// <summary>
    /// Marshaler sends only Desc, RCPoint and selected carinfo fields. IsMoveScene, IsAccept and
    /// CheckLoadingReceiveCount stay local and come back at their defaults after a Read.
    /// </summary>
    public class UserInfo
    {
        public UserDescInfo Desc = new UserDescInfo();
        public Revolt3.Car.CarParts carinfo = new Revolt3.Car.CarParts();
        public int RCPoint;
        public bool IsMoveScene;
		
		// 招待用受け入れ情報
		public enum eAcceptState
		{
			None,
			Accept,
			Reject,
		}
		/// <summary>
		/// Starts as None, the enum's first value, until something sets it.
		/// </summary>
		public eAcceptState IsAccept;

		public int CheckLoadingReceiveCount;
    }
} // end namespace Multi

// プレイヤー情報
namespace Multi
{
    /// <summary>
    /// Per-player race state on a client: identity, textures, results and the controllers that
    /// drive the car. Being Serializable lets Unity show and save its serializable fields.
    /// </summary>
    [System.Serializable]
    public class PlayerInfo
    {
        public ulong uuid;
        public long AIuuid;
        public Nettention.Proud.HostID hostID;
		public int ping;
		public string NickName;
        private string Pic_url;
        public Texture TexPic;
        public Texture TexNation;
		/// <summary>
		/// -1 means no rank has been given yet.
		/// </summary>
		public int rank = -1;
		public float lapTime;
		public System.Collections.Generic.List<int> GoalInRank = new System.Collections.Generic.List<int>();
		public bool isSendServerUseItem;
        public float UpdateMoveTime;
        public float UpdateInputTime;

		public bool IsSendGoalIn;

		public Revolt3.Car.CarController Handler;
		public Revolt3.Car.MultiControl InputControl;
		public MoveInfo MoveInfo = new MoveInfo();

        public bool IsAI = false;

        public bool IsDisconnect = false; //まともに同期取れてないAI判定

        /// <summary>
        /// Coroutine, so it must be run with StartCoroutine. TexPic is set only after the download
        /// ends. The URL is stored even when it is null or empty.
        /// </summary>
        public System.Collections.IEnumerator LoadPicture(string _PicUrl)
        {
            Pic_url = _PicUrl;
            if (_PicUrl != null && _PicUrl.Length > 0)
            {
                WWW l_www = new WWW(_PicUrl);
                // Suspends the coroutine until the WWW request finishes, so the checks below see
                // the final result.
                yield return l_www;

                // Any download error clears the picture and does not keep a stale texture.
                if (l_www.error != null)
                {
                    TexPic = null;
                }
                else 
                {
                    // TexPic is left unchanged if the request reports no error but is not done.
                    if (l_www.isDone)
                    {
                        TexPic = l_www.texture;
                    }
                }
            }
            else
            {
                TexPic = null;
            }

        }

        /// <summary>
        /// Synchronous variant for built-in icons picked by number. For example, index 3 loads
        /// resource "UI/Icon/ai_profilehud_3". Any index not below MultiImage clears TexPic.
        /// </summary>
        public void LoadPicture(int _Index)
        {
            if (_Index < Revolt3.Constants.GlobalWeight_INT.MultiImage)
            {
                // The "0" format gives plain digits with no padding, so index 12 becomes
                // "ai_profilehud_12".
                Pic_url = "UI/Icon/ai_profilehud_" + _Index.ToString("0");
                TexPic = (ResourceManager.Instance.LoadRes(Pic_url) as Texture);
            }
            else
            {
                TexPic = null;
            }

        }

        /// <summary>
        /// Loads the flag asynchronously from an asset bundle. TexNation keeps its old value until
        /// the callback runs, and an empty or null flag clears it at once.
        /// </summary>
        public void LoadPictureNaion(string _NationFlag)
        {

            if (_NationFlag != null && _NationFlag.Length > 0)
            {
                string _Path = Revolt3.Constants.PrefabPath.NationFlag + _NationFlag;
                // The callback runs when the asset has loaded, which may be after this method has
                // returned.
                CoroutineMgr.StartCoroutine(Revolt3.BundleMgr.Ins.LoadAssetAsync(_Path,
                (AssetBundles.AssetBundleLoadAssetOperation _request) =>
                {
                    TexNation = _request.GetAsset<Texture>();

                    // The bundle is unloaded with false right after the texture is taken, so
                    // already loaded assets such as TexNation are not destroyed with it.
                    Revolt3.BundleMgr.UnloadAssetBundle(_Path, false);
                }, typeof(Texture)), true);

            }
            else
            {
                TexNation = null;
            }

        }
    }
}	// end namespace Multi

namespace Multi
{
	/// <summary>
	/// Snapshot of one car's movement. Rotation starts as identity rather than an all-zero
	/// quaternion, so an unset snapshot still gives a valid orientation.
	/// </summary>
	public class MoveInfo
	{
		public byte Slot;
		public Vector3 Position = new Vector3();
		public Quaternion Rotation = Quaternion.identity;
		public Vector3 Velocity = new Vector3();
		public float LapTime;
	}
}		//end namespace Multi

namespace Multi
{
	/// <summary>
	/// Static overloads picked by the compile-time type of the value. Every Write has a Read that
	/// must read the same fields in the same order and with the same types, or every later field in
	/// the message is misread.
	/// </summary>
	public class Marshaler : Nettention.Proud.Marshaler
	{
		// -----[ Multi.UserInfo ]-----
		public static void Write( Nettention.Proud.Message _msg , UserInfo _value )
		{
            _msg.Write( _value.Desc.hostid);
            _msg.Write( _value.Desc.uuid);
            // Null strings are written as empty strings, so a null nickname, picurl or nation
            // comes back as empty after a round trip.
            _msg.Write( (_value.Desc.nickname == null ? string.Empty : _value.Desc.nickname) );
            _msg.Write((_value.Desc.picurl == null ? string.Empty : _value.Desc.picurl));
            _msg.Write((_value.Desc.nation == null ? string.Empty : _value.Desc.nation));
            _msg.Write(_value.RCPoint);
            _msg.Write( _value.carinfo.jointid);
            _msg.Write( _value.carinfo.operationLevel);
            _msg.Write( _value.carinfo.controlLevel);
            _msg.Write( _value.carinfo.tireLevel);
            _msg.Write( _value.carinfo.upgradeLevel);
            _msg.Write( _value.carinfo.decalSlot);
            // Writes the 3 by 4 paint table row by row: [0][0] through [0][3], then [1][0], and so
            // on, for 12 values in all.
            for (int i = 0; i < 3; i++ )
            {
                for (int j = 0; j < 4; j++ )
                {
                    _msg.Write(_value.carinfo.paintInfo[i][j]);
                }
            }
		}

		/// <summary>
		/// Reads fields in exactly the order the Write above uses. The paint loop writes into the
		/// arrays of the newly built CarParts, so those arrays must already exist with at least 3
		/// rows of 4.
		/// </summary>
		public static void Read( Nettention.Proud.Message _msg , out UserInfo _value )
		{
            _value = new UserInfo();
            _value.carinfo = new Revolt3.Car.CarParts();
			_msg.Read( out _value.Desc.hostid);
			_msg.Read( out _value.Desc.uuid);
            _msg.Read( out _value.Desc.nickname);
            _msg.Read( out _value.Desc.picurl);
            _msg.Read( out _value.Desc.nation);
            _msg.Read( out _value.RCPoint);
            _msg.Read( out _value.carinfo.jointid);
            _msg.Read( out _value.carinfo.operationLevel);
            _msg.Read( out _value.carinfo.controlLevel);
            _msg.Read( out _value.carinfo.tireLevel);
            _msg.Read( out _value.carinfo.upgradeLevel);
            _msg.Read( out _value.carinfo.decalSlot);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    _msg.Read(out _value.carinfo.paintInfo[i][j]);
                }
            }
		}

		/// <summary>
		/// Layout x, y, z, the same layout MoveInfo uses for its Position and Velocity.
		/// </summary>
		public static void Write( Nettention.Proud.Message msg , Vector3 b )
		{
			msg.Write( b.x );
			msg.Write( b.y );
			msg.Write( b.z );
		}

		public static void Read( Nettention.Proud.Message msg , out Vector3 b )
		{
			b = new Vector3();
			msg.Read( out b.x );
			msg.Read( out b.y );
			msg.Read( out b.z );
		}


		// -----[ Multi.MoveInfo ]-----
		public static void Write( Nettention.Proud.Message _msg , MoveInfo _value )
		{
			// Wire layout: one byte Slot, then 11 values: Position x y z, Rotation x y z w,
			// Velocity x y z, and LapTime.
			_msg.Write( _value.Slot );
			_msg.Write( _value.Position.x ); _msg.Write( _value.Position.y ); _msg.Write( _value.Position.z );
			_msg.Write( _value.Rotation.x ); _msg.Write( _value.Rotation.y ); _msg.Write( _value.Rotation.z );_msg.Write( _value.Rotation.w );
			_msg.Write( _value.Velocity.x ); _msg.Write( _value.Velocity.y ); _msg.Write( _value.Velocity.z );
			_msg.Write( _value.LapTime );
		}

		public static void Read( Nettention.Proud.Message _msg , out MoveInfo _value )
		{
			_value = new MoveInfo();
			_msg.Read( out _value.Slot );
			_msg.Read( out _value.Position.x ); _msg.Read( out _value.Position.y ); _msg.Read( out _value.Position.z );
			// The four quaternion parts are read into locals in the written order x, y, z, w, and
			// then combined into one Quaternion.
			float x,y,z,w;
			_msg.Read( out x ); _msg.Read( out y ); _msg.Read( out z ) ;_msg.Read( out w );
			_value.Rotation = new Quaternion(x,y,z,w);
			_msg.Read( out _value.Velocity.x ); _msg.Read( out _value.Velocity.y ); _msg.Read( out _value.Velocity.z );
			_msg.Read( out _value.LapTime );
		}

        // -----[ Multi.FriendRoomInfo ]-----
        public static void Write( Nettention.Proud.Message _msg , FriendRoomInfo _value )
        {
            _msg.Write(_value.uuid);
            _msg.Write((_value.nickname == null ? string.Empty : _value.nickname));
            _msg.Write(_value.endtime);
        }

        public static bool Read( Nettention.Proud.Message _msg , out FriendRoomInfo _value )
        {
            _value = new FriendRoomInfo();
            // The only Read here that reports failure. The && stops at the first failed read,
            // which leaves the later fields at their defaults, and the method returns false.
            if(_msg.Read(out _value.uuid) &&
                _msg.Read(out _value.nickname) &&
                _msg.Read(out _value.endtime))
            {
                return true;
            }
            return false;
        }


		// -----[ List<Multi.ResultRank> ]-----
		public static void Write( Nettention.Proud.Message _msg , System.Collections.Generic.List<ResultRank> _value )
		{
			// Every list is prefixed with its count as a scalar. The matching Read uses that count
			// to know how many elements follow.
			_msg.WriteScalar(  _value.Count ) ;
			 
			for(int i = 0; i < _value.Count; i++)
			{
				_msg.Write( _value[i].Slot);
				_msg.Write( _value[i].pos);
				_msg.Write( _value[i].laptime);
			}
		}

		public static void Read( Nettention.Proud.Message _msg , out System.Collections.Generic.List<ResultRank> _value )
		{
			_value = new System.Collections.Generic.List<ResultRank>() ;
			int _value_count = 0 ;
			// If the count cannot be read, the caller gets an empty list rather than null. Element
			// reads inside the loop are not checked.
			if( !_msg.ReadScalar(ref _value_count) )
				return  ;

			for( int i=0; i<_value_count; i++)
			{
				ResultRank _value_inner;
				_value_inner = new ResultRank();
				_msg.Read( out _value_inner.Slot);
				_msg.Read( out _value_inner.pos);
				_msg.Read( out _value_inner.laptime);
				_value.Add( _value_inner );
			}
					
		}


		// -----[ Multi.ResultReward ]-----
		public static void Write( Nettention.Proud.Message _msg , ResultReward _value )
		{
            // Order LPoint then ContainerID. Read must follow it.
            _msg.Write(_value.LPoint);
			_msg.Write( _value.ContainerID);
		}

		public static void Read( Nettention.Proud.Message _msg , out ResultReward _value )
		{
			_value = new ResultReward();
            _msg.Read(out _value.LPoint);
			_msg.Read( out _value.ContainerID);
		}
        // -----[ List<CheckRCPoint> ]-----
        public static void Write(Nettention.Proud.Message _msg, System.Collections.Generic.List<CheckRCPoint> _value)
        {
            _msg.WriteScalar(_value.Count);

            for (int i = 0; i < _value.Count; i++)
            {
				// Each element is hostid, uuid, rcpoint, in this order.
				_msg.Write( _value[i].hostid);
				_msg.Write( _value[i].uuid);
				_msg.Write(_value[i].rcpoint);
            }
        }

        public static void Read(Nettention.Proud.Message _msg, out System.Collections.Generic.List<CheckRCPoint> _value)
        {
            _value = new System.Collections.Generic.List<CheckRCPoint>();
            int _value_count = 0;
            if (!_msg.ReadScalar(ref _value_count))
                return;

            for (int i = 0; i < _value_count; i++)
            {
                CheckRCPoint _value_inner;
				_value_inner = new CheckRCPoint();
				_msg.Read( out _value_inner.hostid);
				_msg.Read( out _value_inner.uuid);
				_msg.Read(out _value_inner.rcpoint);
                _value.Add(_value_inner);
            }
        }
		
        // -----[ Multi.ErrorResult ]-----
        public static void Write(Nettention.Proud.Message _msg, ErrorResult _value)
        {
            // Enums travel as their int value.
            _msg.Write((int)_value);
        }

        public static void Read(Nettention.Proud.Message _msg, out ErrorResult _value)
        {
            int _value_inner = 0;
            _msg.Read(out _value_inner);
            // Any int read is cast without a range check, so a value the enum does not define
            // comes through as an unnamed enum value.
            _value = (ErrorResult)_value_inner;
        }
		// -----[ Multi.RankType ]-----
        public static void Write(Nettention.Proud.Message _msg, RankType _value)
        {
            _msg.Write((int)_value);
        }

        public static void Read(Nettention.Proud.Message _msg, out RankType _value)
        {
            int _value_inner = 0;
            _msg.Read(out _value_inner);
            _value = (RankType)_value_inner;
        }
        // -----[ Multi.RaceType ]-----
        public static void Write(Nettention.Proud.Message _msg, RaceType _value)
        {
            _msg.Write((int)_value);
        }

        public static void Read(Nettention.Proud.Message _msg, out RaceType _value)
        {
            int _value_inner = 0;
            _msg.Read(out _value_inner);
            _value = (RaceType)_value_inner;
        }

        // -----[ Multi.WelcomeRaceDesc ]-----
        public static void Write( Nettention.Proud.Message _msg , WelcomeRaceDesc _value )
		{
			// Order weekIOS, trackid, lap.
			_msg.Write( _value.weekIOS);
            _msg.Write(_value.trackid);
            _msg.Write(_value.lap);
		}

		public static void Read( Nettention.Proud.Message _msg , out WelcomeRaceDesc _value )
		{
			_value = new WelcomeRaceDesc();
			_msg.Read( out _value.weekIOS);
            _msg.Read(out _value.trackid);
            _msg.Read(out _value.lap);
        }

		// -----[ List<Multi.RankDesc> ]-----
		public static void Write( Nettention.Proud.Message _msg , System.Collections.Generic.List<RankDesc> _value )
		{
			_msg.WriteScalar(  _value.Count ) ;
			 
			for(int i = 0; i < _value.Count; i++)
			{
				_msg.Write( _value[i].uuid);
				// The type is sent as an int here and turned back into RankType in Read, inline,
				// without the RankType overload.
				_msg.Write( (int)_value[i].type);
                _msg.Write(_value[i].ranking);
                // Null profileUrl, nickName and contry become empty strings. carName is an int and
                // point a short, so Read must use the same widths.
                _msg.Write((_value[i].profileUrl == null ? string.Empty : _value[i].profileUrl));
                _msg.Write((_value[i].nickName == null ? string.Empty : _value[i].nickName));
                _msg.Write((_value[i].contry == null ? string.Empty : _value[i].contry));
                _msg.Write(_value[i].carName);
                _msg.Write(_value[i].point);
			}
		}

		public static void Read( Nettention.Proud.Message _msg , out System.Collections.Generic.List<RankDesc> _value )
		{
			_value = new System.Collections.Generic.List<RankDesc>() ;
			int _value_count = 0 ;
			if( !_msg.ReadScalar(ref _value_count) )
				return  ;

			for( int i=0; i<_value_count; i++)
			{
				RankDesc _value_inner;
				_value_inner = new RankDesc();
				_msg.Read( out _value_inner.uuid);
				int _value_inner_type = 0;
				_msg.Read(out _value_inner_type);
				_value_inner.type = (RankType)_value_inner_type;
                _msg.Read(out _value_inner.ranking);
                _msg.Read(out _value_inner.profileUrl);
                _msg.Read(out _value_inner.nickName);
                _msg.Read(out _value_inner.contry);
                _msg.Read(out _value_inner.carName);
                _msg.Read(out _value_inner.point);
				_value.Add( _value_inner );
			}
					
		}

        // -----[ Multi.RoomPlayer ]-----
        public static void Write( Nettention.Proud.Message _msg , RoomPlayer _value )
        {
            // Same field order as each element of the List<RoomPlayer> overload. Unlike that
            // overload, strings are written as given.
            _msg.Write(_value.uuid);
            _msg.Write(_value.aiuuid);
            _msg.Write(_value.nickName);
            _msg.Write(_value.profileUrl);
            _msg.Write(_value.country);
            _msg.Write(_value.observer);
        }

        public static void Read( Nettention.Proud.Message _msg , out RoomPlayer _value )
        {
            _value = new RoomPlayer();
            _msg.Read(out _value.uuid);
            _msg.Read(out _value.aiuuid);
            _msg.Read(out _value.nickName);
            _msg.Read(out _value.profileUrl);
            _msg.Read(out _value.country);
            _msg.Read(out _value.observer);
        }

        // -----[ List<Multi.RoomPlayer> ]-----
        public static void Write(Nettention.Proud.Message _msg, System.Collections.Generic.List<RoomPlayer> _value)
        {
            _msg.WriteScalar(_value.Count);

            for (int i = 0; i < _value.Count; i++)
            {
                _msg.Write(_value[i].uuid);
                _msg.Write(_value[i].aiuuid);
                // Null strings are sent as empty, so a missing name arrives as "".
                _msg.Write((_value[i].nickName == null ? string.Empty : _value[i].nickName));
                _msg.Write((_value[i].profileUrl == null ? string.Empty : _value[i].profileUrl));
                _msg.Write((_value[i].country == null ? string.Empty : _value[i].country));
                _msg.Write(_value[i].observer);
            }
        }

        public static void Read(Nettention.Proud.Message _msg, out System.Collections.Generic.List<RoomPlayer> _value)
        {
            _value = new System.Collections.Generic.List<RoomPlayer>();
            int _value_count = 0;
            if (!_msg.ReadScalar(ref _value_count))
                return;

            for (int i = 0; i < _value_count; i++)
            {
                RoomPlayer _value_inner;
                _value_inner = new RoomPlayer();
                _msg.Read(out _value_inner.uuid);
                _msg.Read(out _value_inner.aiuuid);
                _msg.Read(out _value_inner.nickName);
                _msg.Read(out _value_inner.profileUrl);
                _msg.Read(out _value_inner.country);
                _msg.Read(out _value_inner.observer);
                _value.Add(_value_inner);
            }

        }
        // -----[ Multi.AiPlayer ]-----
        public static void Write( Nettention.Proud.Message _msg , AiPlayer _value )
        {
            // Field order uuid, aiuuid, carPartsJointID, carSetting, nickMame, contry, hudIcon,
            // shared with the list overload below.
            _msg.Write(_value.uuid);
            _msg.Write(_value.aiuuid);
            _msg.Write(_value.carPartsJointID);
            _msg.Write(_value.carSetting);
            _msg.Write((_value.nickMame == null ? string.Empty : _value.nickMame));
            _msg.Write((_value.contry == null ? string.Empty : _value.contry));
            _msg.Write(_value.hudIcon);
        }

        public static void Read( Nettention.Proud.Message _msg , out AiPlayer _value )
        {
            _value = new AiPlayer();
            _msg.Read(out _value.uuid);
            _msg.Read(out _value.aiuuid);
            _msg.Read(out _value.carPartsJointID);
            _msg.Read(out _value.carSetting);
            _msg.Read(out _value.nickMame);
            _msg.Read(out _value.contry);
            _msg.Read(out _value.hudIcon);
		}

		// -----[ List<Multi.AiPlayer> ]-----
		public static void Write( Nettention.Proud.Message _msg , System.Collections.Generic.List<AiPlayer> _value )
		{
			_msg.WriteScalar(  _value.Count ) ;
			 
			for(int i = 0; i < _value.Count; i++)
			{
				// Same per-element layout as the single AiPlayer overload, with null names and
				// countries sent as empty.
				_msg.Write( _value[i].uuid);
				_msg.Write( _value[i].aiuuid);
				_msg.Write( _value[i].carPartsJointID);
				_msg.Write( _value[i].carSetting);
				_msg.Write( (_value[i].nickMame == null ? string.Empty : _value[i].nickMame) );
				_msg.Write( (_value[i].contry == null ? string.Empty : _value[i].contry) );
                _msg.Write(_value[i].hudIcon);
			}
		}

		public static void Read( Nettention.Proud.Message _msg , out System.Collections.Generic.List<AiPlayer> _value )
		{
			_value = new System.Collections.Generic.List<AiPlayer>() ;
			int _value_count = 0 ;
			if( !_msg.ReadScalar(ref _value_count) )
				return  ;

			for( int i=0; i<_value_count; i++)
			{
				AiPlayer _value_inner;
				_value_inner = new AiPlayer();
				_msg.Read( out _value_inner.uuid);
				_msg.Read( out _value_inner.aiuuid);
				_msg.Read( out _value_inner.carPartsJointID);
				_msg.Read( out _value_inner.carSetting);
				_msg.Read( out _value_inner.nickMame);
				_msg.Read( out _value_inner.contry);
                _msg.Read( out _value_inner.hudIcon);
				_value.Add( _value_inner );
			}		
		}

		// -----[ List<Multi.RecordReward> ]-----
		public static void Write( Nettention.Proud.Message _msg , System.Collections.Generic.List<RecordReward> _value )
		{
			_msg.WriteScalar(  _value.Count ) ;
			 
			for(int i = 0; i < _value.Count; i++)
			{
				// Seven fields per element. ranking, laptime and bestlaptime are longs,
				// rewardPoint a short and rewardContainerID an int, and Read depends on these
				// widths.
				_msg.Write( _value[i].uuid);
				_msg.Write( _value[i].ai);
				_msg.Write( _value[i].ranking);
				_msg.Write( _value[i].laptime);
				_msg.Write( _value[i].bestlaptime);
				_msg.Write( _value[i].rewardPoint);
				_msg.Write( _value[i].rewardContainerID);
			}
		}

		public static void Read( Nettention.Proud.Message _msg , out System.Collections.Generic.List<RecordReward> _value )
		{
			_value = new System.Collections.Generic.List<RecordReward>() ;
			int _value_count = 0 ;
			if( !_msg.ReadScalar(ref _value_count) )
				return  ;

			for( int i=0; i<_value_count; i++)
			{
				RecordReward _value_inner;
				_value_inner = new RecordReward();
				_msg.Read( out _value_inner.uuid);
				_msg.Read( out _value_inner.ai);
				_msg.Read( out _value_inner.ranking);
				_msg.Read( out _value_inner.laptime);
				_msg.Read( out _value_inner.bestlaptime);
                _msg.Read(out _value_inner.rewardPoint);
				_msg.Read( out _value_inner.rewardContainerID);
				_value.Add( _value_inner );
			}
					
		}

        // -----[ List<Multi.RaceInvitation> ]-----
        public static void Write(Nettention.Proud.Message _msg, System.Collections.Generic.List<RaceInvitation> _value)
        {
            _msg.WriteScalar(_value.Count);

            for (int i = 0; i < _value.Count; i++)
            {
                // Only uuid, nickName and remainTime are sent. ip and port of RaceInvitation stay
                // local.
                _msg.Write(_value[i].uuid);
                _msg.Write(_value[i].nickName == null ? string.Empty : _value[i].nickName);
				_msg.Write(_value[i].remainTime);
            }
        }

        public static void Read(Nettention.Proud.Message _msg, out System.Collections.Generic.List<RaceInvitation> _value)
        {
            _value = new System.Collections.Generic.List<RaceInvitation>();
            int _value_count = 0;
            if (!_msg.ReadScalar(ref _value_count))
                return;

            for (int i = 0; i < _value_count; i++)
            {
                RaceInvitation _value_inner;
                _value_inner = new RaceInvitation();
                _msg.Read(out _value_inner.uuid);
                _msg.Read(out _value_inner.nickName);
				_msg.Read(out _value_inner.remainTime);
                _value.Add(_value_inner);
            }

        }
        // -----[ List<ulong> ]-----
        public static void Write(Nettention.Proud.Message _msg, System.Collections.Generic.List<ulong> _value)
        {
            _msg.WriteScalar(_value.Count);

            for (int i = 0; i < _value.Count; i++)
            {
                _msg.Write(_value[i]);
            }
        }

        public static void Read(Nettention.Proud.Message _msg, out System.Collections.Generic.List<ulong> _value)
        {
            _value = new System.Collections.Generic.List<ulong>();
            int _value_count = 0;
            if (!_msg.ReadScalar(ref _value_count))
                return;

            for (int i = 0; i < _value_count; i++)
            {
                ulong _value_inner = 0;
                _msg.Read(out _value_inner);
                _value.Add(_value_inner);
            }

        }
        // -----[ List<string> ]-----
        public static void Write(Nettention.Proud.Message _msg, System.Collections.Generic.List<string> _value)
        {
            _msg.WriteScalar(_value.Count);

            for (int i = 0; i < _value.Count; i++)
            {
                // Null entries are sent as empty strings, so the list keeps its length and
                // position of each entry.
                _msg.Write((_value[i] == null ? string.Empty : _value[i]));
            }
        }

        public static void Read(Nettention.Proud.Message _msg, out System.Collections.Generic.List<string> _value)
        {
            _value = new System.Collections.Generic.List<string>();
            int _value_count = 0;
            if (!_msg.ReadScalar(ref _value_count))
                return;

            for (int i = 0; i < _value_count; i++)
            {
                string _value_inner = string.Empty;
                _msg.Read(out _value_inner);
                _value.Add(_value_inner);
            }

        }
        // -----[ List<Nettention.Proud.HostID> ]-----
        public static void Write(Nettention.Proud.Message _msg, System.Collections.Generic.List<Nettention.Proud.HostID> _value)
        {
            _msg.WriteScalar(_value.Count);

            for (int i = 0; i < _value.Count; i++)
            {
                // HostID values are written as themselves. The Read below starts each element at
                // HostID 0 before reading into it.
                _msg.Write(_value[i]);
            }
        }

        public static void Read(Nettention.Proud.Message _msg, out System.Collections.Generic.List<Nettention.Proud.HostID> _value)
        {
            _value = new System.Collections.Generic.List<Nettention.Proud.HostID>();
            int _value_count = 0;
            if (!_msg.ReadScalar(ref _value_count))
                return;

            for (int i = 0; i < _value_count; i++)
            {
                Nettention.Proud.HostID _value_inner = (Nettention.Proud.HostID)0;
                _msg.Read(out _value_inner);
                _value.Add(_value_inner);
            }

        }
        // -----[ Nettention.Proud.RmiID ]-----
        public static void Write(Nettention.Proud.Message _msg, Nettention.Proud.RmiID _value)
        {
            // Pass-through so an RmiID can be marshaled like the other types.
            _msg.Write(_value);
        }

        public static void Read(Nettention.Proud.Message _msg, out Nettention.Proud.RmiID _value)
        {
            _msg.Read(out _value);
        }

        // -----[ List<Multi.NoticeMsg> ]-----
        public static void Write(Nettention.Proud.Message _msg, System.Collections.Generic.List<NoticeMsg> _value)
        {
            _msg.WriteScalar(_value.Count);

            for (int i = 0; i < _value.Count; i++)
            {
                // Each notice is region, idx, notice text. The text is written as given, with no
                // null substitution.
                _msg.Write(_value[i].region);
                _msg.Write(_value[i].idx);
                _msg.Write(_value[i].notice);
            }
        }

        public static void Read(Nettention.Proud.Message _msg, out System.Collections.Generic.List<NoticeMsg> _value)
        {
            _value = new System.Collections.Generic.List<NoticeMsg>();
            int _value_count = 0;
            if (!_msg.ReadScalar(ref _value_count))
                return;

            for (int i = 0; i < _value_count; i++)
            {
                NoticeMsg _value_inner;
                _value_inner = new NoticeMsg();
                _msg.Read(out _value_inner.region);
                _msg.Read(out _value_inner.idx);
                _msg.Read(out _value_inner.notice);
                _value.Add(_value_inner);
            }
        }
	}
}		//end namespace Multi

namespace Multi
{
	/// <summary>
	/// Race settings: week value, track id and lap count. The Set and Get methods only store and
	/// return the fields, which are also public.
	/// </summary>
	public class WelcomeRaceDesc
    {
		public int weekIOS;
		public int trackid;
        public int lap;

		public void SetWeekIOS(int weekios)
		{
			weekIOS = weekios;
		}
		public void SetTrack(int track)
		{
			trackid = track;
		}
        public void SetLap(int lapcount)
        {
            lap = lapcount;
        }
        public int GetWeekIOS()
		{
			return weekIOS;
		}
		public int GetTrack()
		{
			return trackid;
		}
        public int GetLap()
        {

            return lap;

        }
	}
}	// end namespace Multi

namespace Multi
{
    /// <summary>
    /// Lobby room member. observer marks a member sent as a watcher.
    /// </summary>
    public class RoomPlayer
    {
        public long uuid;
        public long aiuuid;
        public string nickName;
        public string profileUrl;
        public string country;
        public bool observer;
    }

    /// <summary>
    /// AI racer description. Its fields travel through the Multi.Marshaler overloads for AiPlayer.
    /// </summary>
    public class AiPlayer : Nettention.Proud.Marshaler
    {
        public long uuid;
        public long aiuuid;
        public int carPartsJointID;
        public int carSetting;
        public string nickMame;
        public string contry;
        public int hudIcon;
    }
    /// <summary>
    /// One ranking row. Marshaler sends type as an int.
    /// </summary>
    public class RankDesc
    {
        public long uuid;
        public RankType type;
        public long ranking;
        public string profileUrl;
        public string nickName;
        public string contry;
        public int carName;
        public short point;
    }
    public class RecordReward
    {
        public long uuid;
        public long ai;
        public long ranking;
        public long laptime;
        public long bestlaptime;
        public short rewardPoint;
        public int rewardContainerID;
    }
    /// <summary>
    /// Invitation to a friend race. ip and port are set by Set and are not part of the marshaled
    /// form.
    /// </summary>
    public class RaceInvitation
    {
        public long uuid;
        public string nickName;
        public long remainTime;

		public string ip;
		public int port;

		/// <summary>
		/// Stores the inviting host and the target address, then shows the invitation box only if
		/// the host uuid is nonzero and time is left. For example, remainTime 0 stores the data
		/// without showing anything.
		/// </summary>
		public void Set(string _ip, int _port,long _hostuuid, string _hostName, int _remainTime)
		{
			uuid = _hostuuid;
			nickName = _hostName;
			remainTime = _remainTime;
			
			this.ip = _ip;
			this.port = _port;

			if (uuid != 0 && remainTime > 0)
			{
				UISystem.uMsgBox_EnterMultiRace.Value _value = new UISystem.uMsgBox_EnterMultiRace.Value(UISystem.uMsgBox_EnterMultiRace.eTYPE.InvitedFriendRace);
				UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_ENTERMULTIRACE, _value);
			}
		}
		/// <summary>
		/// Nothing changes if the object has no "invitation" key. If the array is empty, the check
		/// below still runs on whatever values the fields already held.
		/// </summary>
		public void FromJsonObject(Boomlagoon.JSON.JSONObject _json)
		{
            if (_json.ContainsKey("invitation"))
            {
                Boomlagoon.JSON.JSONArray _invitationJson = _json.GetArray("invitation");
                if (_invitationJson != null && _invitationJson.Length > 0)
                {
                    // Each pass overwrites the same fields, so with three entries only the third
                    // one stays. The numbers are cast to long.
                    for (int i = 0; i < _invitationJson.Length; i++)
                    {
						uuid = (long)_invitationJson[i].Obj.GetNumber("uuid");
						nickName = _invitationJson[i].Obj.GetString("nickname");
						remainTime = (long)_invitationJson[i].Obj.GetNumber("remainTime");
                    }
                }
                
                // Same rule as Set: a nonzero uuid and a positive remainTime open the invited-race
                // message box.
                if (uuid != 0 && remainTime > 0)
                {
                    UISystem.uMsgBox_EnterMultiRace.Value _value = new UISystem.uMsgBox_EnterMultiRace.Value(UISystem.uMsgBox_EnterMultiRace.eTYPE.InvitedFriendRace);
                    UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_ENTERMULTIRACE, _value);
                }
            }
		}
    }

    /// <summary>
    /// Notice text with its region and index. Marshaler sends it in the order region, idx, notice.
    /// </summary>
    public class NoticeMsg
    {
        public int region;
        public int idx;
        public string notice;
    }
}		// end namespace Multi
