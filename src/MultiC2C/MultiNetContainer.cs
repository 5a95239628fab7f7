/*
 * Serializes race and lobby events into network messages and sends them through the
 * Nettention.Proud RMI layer, with one pair of send methods per message kind. Every method follows
 * the same steps: make a Message, copy the packet mode from the shared core, write the numeric RMI
 * ID, write the arguments in a fixed order, then hand the message to RmiSend together with the
 * matching name constant. Each message kind has a single-host overload and a host-array overload
 * that build the same bytes. A receiver has to read each message's fields back in the exact order
 * written here.
 */
using System;
using UnityEngine;
using Nettention.Proud;
using LitJson;

namespace MultiC2C
{
    /// <summary>
    /// Client-side sender that inherits message dispatch from RmiProxy; it keeps no state of its
    /// own beyond the name constants, and uses base.core only to read the packet mode for each new
    /// message.
    /// </summary>
    public class Proxy : RmiProxy
    {
		/// <summary>
		/// Names passed to RmiSend next to each RMI ID; each send method passes the constant whose
		/// text matches its own method name.
		/// </summary>
		private const string RmiName_SendFriendBattleChoiceObservers = "SendFriendBattleChoiceObservers";
		private const string RmiName_SendFriendBattleReady = "SendFriendBattleReady";
		private const string RmiName_SendFriendBattleChoiceCar = "SendFriendBattleChoiceCar";

		/// <summary>
		/// Names for per-player info and scene-loading messages, used by SendMyInfo and
		/// SendLoadingRaceScene.
		/// </summary>
		private const string RmiName_SendMyInfo = "SendMyInfo";
		private const string RmiName_SendLoadingRaceScene = "SendLoadingRaceScene";
		/// <summary>
		/// Names for in-race driving, nitro and item-use messages; each one pairs with exactly one
		/// RMI ID below, running from 3406 to 3415.
		/// </summary>
		private const string RmiName_SendRaceMove = "SendRaceMove";
		private const string RmiName_SendRaceFlip = "SendRaceFlip";
		private const string RmiName_SendRaceDrift = "SendRaceDrift";
		private const string RmiName_SendRaceAccel = "SendRaceAccel";
		private const string RmiName_SendRaceBrake = "SendRaceBrake";
		private const string RmiName_SendRaceUseStartBooster = "SendRaceUseStartBooster";
		private const string RmiName_SendRaceGetNitro = "SendRaceGetNitro";
		private const string RmiName_SendRaceUseNitro = "SendRaceUseNitro";
		private const string RmiName_SendRaceUseItem = "SendRaceUseItem";
		private const string RmiName_SendRaceUseItemButter = "SendRaceUseItemButter";

		/// <summary>
		/// Name for the item-hit alarm message sent with RMI ID 3416.
		/// </summary>
		private const string RmiName_SendRaceAlramItemHit = "SendRaceAlramItemHit";

		/// <summary>
		/// Names for item-hit messages, one per item kind, each sent with its own RMI ID from 3417
		/// to 3424.
		/// </summary>
		private const string RmiName_SendRaceHitItemBomb = "SendRaceHitItemBomb";
		private const string RmiName_SendRaceHitItemIceBullet = "SendRaceHitItemIceBullet";
		private const string RmiName_SendRaceHitItemIceZone = "SendRaceHitItemIceZone";
		private const string RmiName_SendRaceHitItemSlide = "SendRaceHitItemSlide";
		private const string RmiName_SendRaceHitItemWaterPrison = "SendRaceHitItemWaterPrison";
		private const string RmiName_SendRaceHitItemPowerRocket = "SendRaceHitItemPowerRocket";
		private const string RmiName_SendRaceHitItemShockWave = "SendRaceHitItemShockWave";
		private const string RmiName_SendRaceHitItemElectroPulse = "SendRaceHitItemElectroPulse";

		/// <summary>
		/// Names for the cancel and loading-check messages, sent with RMI IDs 3425 and 3426.
		/// </summary>
		private const string RmiName_SendRaceCancel = "SendRaceCancel";
		private const string RmiName_CheckLoading = "CheckLoading";

		private const string RmiName_First = "SendFriendBattleChoiceObservers";

		/// <summary>
		/// Takes no arguments and sets nothing; the base.core that every send method reads comes
		/// from RmiProxy.
		/// </summary>
		public Proxy()
        {
        }
        
		/// <summary>
		/// Sends a single bool to one host under RMI ID 3401; the message body is just the ID
		/// followed by _isObserver.
		/// </summary>
		public bool SendFriendBattleChoiceObservers(HostID remote, RmiContext rmiContext, bool _isObserver)
		{
			// A fresh Message is built on every call, so two sends never share a buffer.
			Message netMessage = new Message();
			// The packet mode is copied from the core before anything is written, so the message
			// uses the same mode as the core that sends it.
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			// The RMI ID goes first in every message so the receiver can pick the handler before
			// it reads any arguments.
			RmiID netRmiID = (RmiID)3401;
			netMessage.Write(netRmiID);
			// Plain values use the library Marshaler; this is the only field, so the receiver
			// reads one bool after the ID.
			Marshaler.Write(netMessage, _isObserver);
			
			// The single-host overload wraps the target in a one-element array, because RmiSend
			// only accepts an array of hosts.
			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			// The bool from RmiSend is returned unchanged; these methods do not retry or log when
			// a send fails.
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendFriendBattleChoiceObservers, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3401; it writes the same bytes as the single-host form and passes the
		/// caller's array straight to RmiSend.
		/// </summary>
		public bool SendFriendBattleChoiceObservers(HostID[] remotes, RmiContext rmiContext, bool _isObserver)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3401;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _isObserver);
			
			// No copy is made of remotes; the caller's array goes to RmiSend as given.
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendFriendBattleChoiceObservers, netRmiID);
		}
		
		/// <summary>
		/// Sends two lists of UInt64 under RMI ID 3402, _players first and _observers second; the
		/// receiver must read them in that order.
		/// </summary>
		public bool SendFriendBattleReady(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<UInt64> _players, System.Collections.Generic.List<UInt64> _observers)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3402;
			netMessage.Write(netRmiID);
			// Lists are written with the Multi.Marshaler overload rather than the library
			// Marshaler used for plain values.
			Multi.Marshaler.Write(netMessage, _players);
			Multi.Marshaler.Write(netMessage, _observers);
			
			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendFriendBattleReady, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3402; the list write order must stay the same as in the single-host
		/// form.
		/// </summary>
		public bool SendFriendBattleReady(HostID[] remotes, RmiContext rmiContext, System.Collections.Generic.List<UInt64> _players, System.Collections.Generic.List<UInt64> _observers)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3402;
			netMessage.Write(netRmiID);
			Multi.Marshaler.Write(netMessage, _players);
			Multi.Marshaler.Write(netMessage, _observers);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendFriendBattleReady, netRmiID);
		}
		
		/// <summary>
		/// Sends one Multi.UserInfo under RMI ID 3403, written through Multi.Marshaler.
		/// </summary>
		public bool SendFriendBattleChoiceCar(HostID remote, RmiContext rmiContext, Multi.UserInfo _choiceCar)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3403;
			netMessage.Write(netRmiID);
			Multi.Marshaler.Write(netMessage, _choiceCar);
			
			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendFriendBattleChoiceCar, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3403 with an identical body.
		/// </summary>
		public bool SendFriendBattleChoiceCar(HostID[] remotes, RmiContext rmiContext, Multi.UserInfo _choiceCar)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3403;
			netMessage.Write(netRmiID);
			Multi.Marshaler.Write(netMessage, _choiceCar);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendFriendBattleChoiceCar, netRmiID);
		}

		/// <summary>
		/// Sends a Multi.UserInfo under RMI ID 3404; the body has the same shape as 3403 and
		/// differs only in ID and name, so receivers tell the two apart by ID alone.
		/// </summary>
		public bool SendMyInfo(HostID remote, RmiContext rmiContext, Multi.UserInfo _MyInfo)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3404;
			netMessage.Write(netRmiID);
			Multi.Marshaler.Write(netMessage, _MyInfo);
			
			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendMyInfo, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3404.
		/// </summary>
		public bool SendMyInfo(HostID[] remotes, RmiContext rmiContext, Multi.UserInfo _MyInfo)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3404;
			netMessage.Write(netRmiID);
			Multi.Marshaler.Write(netMessage, _MyInfo);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendMyInfo, netRmiID);
		}
		
		/// <summary>
		/// Sends _uuid then _Percent under RMI ID 3405; for example _uuid 7 and _Percent 0.5f
		/// produce the ID, then an 8-byte value, then a float.
		/// </summary>
		public bool SendLoadingRaceScene(HostID remote, RmiContext rmiContext, UInt64 _uuid, float _Percent)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3405;
			netMessage.Write(netRmiID);
			// Both fields use the library Marshaler, so swapping these two lines would change the
			// layout the receiver reads.
			Marshaler.Write(netMessage, _uuid);
			Marshaler.Write(netMessage, _Percent);
			
			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendLoadingRaceScene, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3405, writing _uuid before _Percent like the single-host form.
		/// </summary>
		public bool SendLoadingRaceScene(HostID[] remotes, RmiContext rmiContext, UInt64 _uuid, float _Percent)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3405;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _uuid);
			Marshaler.Write(netMessage, _Percent);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendLoadingRaceScene, netRmiID);
		}


		/// <summary>
		/// Sends one Multi.MoveInfo under RMI ID 3406.
		/// </summary>
		public bool SendRaceMove(HostID remote, RmiContext rmiContext, Multi.MoveInfo _info)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3406;
			netMessage.Write(netRmiID);
			Multi.Marshaler.Write(netMessage, _info);
			
			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceMove, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3406.
		/// </summary>
		public bool SendRaceMove(HostID[] remotes, RmiContext rmiContext, Multi.MoveInfo _info)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3406;
			netMessage.Write(netRmiID);
			Multi.Marshaler.Write(netMessage, _info);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceMove, netRmiID);
		}

		/// <summary>
		/// Sends a Multi.MoveInfo under RMI ID 3407; the body has the same shape as 3406, so only
		/// the ID separates flip from move on the receiving side.
		/// </summary>
		public bool SendRaceFlip(HostID remote, RmiContext rmiContext, Multi.MoveInfo _info)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3407;
			netMessage.Write(netRmiID);
			Multi.Marshaler.Write(netMessage, _info);
			
			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceFlip, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3407.
		/// </summary>
		public bool SendRaceFlip(HostID[] remotes, RmiContext rmiContext, Multi.MoveInfo _info)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3407;
			netMessage.Write(netRmiID);
			Multi.Marshaler.Write(netMessage, _info);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceFlip, netRmiID);
		}

		/// <summary>
		/// Sends _Slot as a byte and then _IsDrift as an int under RMI ID 3408; the drift flag goes
		/// out as an int here, while brake below uses a bool.
		/// </summary>
		public bool SendRaceDrift(HostID remote, RmiContext rmiContext, byte _Slot, int _IsDrift)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3408;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			// Because _IsDrift is an int, the receiver must read an int after the slot byte, not a
			// bool.
			Marshaler.Write(netMessage, _IsDrift);
			
			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceDrift, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3408, with the same byte-then-int layout.
		/// </summary>
		public bool SendRaceDrift(HostID[] remotes, RmiContext rmiContext, byte _Slot, int _IsDrift)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3408;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _IsDrift);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceDrift, netRmiID);
		}

		/// <summary>
		/// Sends _Slot and then the float _Accel under RMI ID 3409.
		/// </summary>
		public bool SendRaceAccel(HostID remote, RmiContext rmiContext, byte _Slot, float _Accel)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3409;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _Accel);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceAccel, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3409.
		/// </summary>
		public bool SendRaceAccel(HostID[] remotes, RmiContext rmiContext, byte _Slot, float _Accel)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3409;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _Accel);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceAccel, netRmiID);
		}

		/// <summary>
		/// Sends _Slot and then the bool _IsBrake under RMI ID 3410.
		/// </summary>
		public bool SendRaceBrake(HostID remote, RmiContext rmiContext, byte _Slot, bool _IsBrake)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3410;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _IsBrake);
			
			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceBrake, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3410.
		/// </summary>
		public bool SendRaceBrake(HostID[] remotes, RmiContext rmiContext, byte _Slot, bool _IsBrake)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3410;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _IsBrake);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceBrake, netRmiID);
		}

		//시작부스터 사용 알림
		public bool SendRaceUseStartBooster(HostID remote, RmiContext rmiContext, byte _Slot)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			// RMI ID 3411 carries only the slot byte, so the event itself is the payload.
			RmiID netRmiID = (RmiID)3411;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceUseStartBooster, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3411; the body is the ID and one byte.
		/// </summary>
		public bool SendRaceUseStartBooster(HostID[] remotes, RmiContext rmiContext, byte _Slot)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3411;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceUseStartBooster, netRmiID);
		}

		/// <summary>
		/// Sends _Slot and _CurrentCapacity under RMI ID 3412; the sender passes the capacity value
		/// itself, not a change in it.
		/// </summary>
		public bool SendRaceGetNitro(HostID remote, RmiContext rmiContext, byte _Slot, float _CurrentCapacity)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3412;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _CurrentCapacity);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceGetNitro, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3412.
		/// </summary>
		public bool SendRaceGetNitro(HostID[] remotes, RmiContext rmiContext, byte _Slot, float _CurrentCapacity)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3412;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _CurrentCapacity);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceGetNitro, netRmiID);
		}

		/// <summary>
		/// Sends _Slot and _CurrentCapacity under RMI ID 3413, the same layout as 3412, so only the
		/// ID tells use from get.
		/// </summary>
		public bool SendRaceUseNitro(HostID remote, RmiContext rmiContext, byte _Slot, float _CurrentCapacity)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3413;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _CurrentCapacity);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceUseNitro, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3413.
		/// </summary>
		public bool SendRaceUseNitro(HostID[] remotes, RmiContext rmiContext, byte _Slot, float _CurrentCapacity)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3413;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _CurrentCapacity);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceUseNitro, netRmiID);
		}

		/// <summary>
		/// Sends four fields under RMI ID 3414: _Slot (byte), _ItemID (int), _ItemLv (byte) and
		/// _TargetSlot (int).
		/// </summary>
		public bool SendRaceUseItem(HostID remote, RmiContext rmiContext, byte _Slot, int _ItemID, byte _ItemLv, int _TargetSlot)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3414;
			netMessage.Write(netRmiID);
			// The order is byte, int, byte, int; the target slot is an int here even though _Slot
			// is a byte, so the receiver must read the widths in this order.
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _ItemID);
			Marshaler.Write(netMessage, _ItemLv);
			Marshaler.Write(netMessage, _TargetSlot);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceUseItem, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3414 with the same four-field order.
		/// </summary>
		public bool SendRaceUseItem(HostID[] remotes, RmiContext rmiContext, byte _Slot, int _ItemID, byte _ItemLv, int _TargetSlot)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3414;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _ItemID);
			Marshaler.Write(netMessage, _ItemLv);
			Marshaler.Write(netMessage, _TargetSlot);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceUseItem, netRmiID);
		}

		/// <summary>
		/// Sends _Slot, _ItemLv and a Vector3 position under RMI ID 3415.
		/// </summary>
		public bool SendRaceUseItemButter(HostID remote, RmiContext rmiContext, byte _Slot, byte _ItemLv, Vector3 _pos)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3415;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _ItemLv);
			// The Vector3 goes through Multi.Marshaler after the two bytes, which come from the
			// library Marshaler.
			Multi.Marshaler.Write(netMessage, _pos);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceUseItemButter, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3415.
		/// </summary>
		public bool SendRaceUseItemButter(HostID[] remotes, RmiContext rmiContext, byte _Slot, byte _ItemLv, Vector3 _pos)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3415;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _ItemLv);
			Multi.Marshaler.Write(netMessage, _pos);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceUseItemButter, netRmiID);
		}

		/// <summary>
		/// Sends only the slot byte under RMI ID 3416.
		/// </summary>
		public bool SendRaceAlramItemHit(HostID remote, RmiContext rmiContext, byte _Slot)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3416;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceAlramItemHit, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3416.
		/// </summary>
		public bool SendRaceAlramItemHit(HostID[] remotes, RmiContext rmiContext, byte _Slot)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3416;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceAlramItemHit, netRmiID);
		}

		/// <summary>
		/// Sends _Slot, a Vector3 and _Lv under RMI ID 3417; the position sits between the two
		/// bytes.
		/// </summary>
		public bool SendRaceHitItemBomb(HostID remote, RmiContext rmiContext, byte _Slot, Vector3 _pos, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3417;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			// The position is written second here; in 3415 it comes last, so each receiver has to
			// follow its own message's order.
			Multi.Marshaler.Write(netMessage, _pos);
			Marshaler.Write(netMessage, _Lv);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceHitItemBomb, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3417.
		/// </summary>
		public bool SendRaceHitItemBomb(HostID[] remotes, RmiContext rmiContext, byte _Slot, Vector3 _pos, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3417;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Multi.Marshaler.Write(netMessage, _pos);
			Marshaler.Write(netMessage, _Lv);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceHitItemBomb, netRmiID);
		}

		/// <summary>
		/// Sends three bytes under RMI ID 3418: the hit slot, _OwnerSlot, then _Lv.
		/// </summary>
		public bool SendRaceHitItemIceBullet(HostID remote, RmiContext rmiContext, byte _Slot, byte _OwnerSlot, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3418;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			// The owner slot is a byte in this message; ElectroPulse sends its owner as an int.
			Marshaler.Write(netMessage, _OwnerSlot);
			Marshaler.Write(netMessage, _Lv);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceHitItemIceBullet, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3418.
		/// </summary>
		public bool SendRaceHitItemIceBullet(HostID[] remotes, RmiContext rmiContext, byte _Slot, byte _OwnerSlot, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3418;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _OwnerSlot);
			Marshaler.Write(netMessage, _Lv);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceHitItemIceBullet, netRmiID);
		}

		/// <summary>
		/// Sends _Slot and _Lv under RMI ID 3419.
		/// </summary>
		public bool SendRaceHitItemIceZone(HostID remote, RmiContext rmiContext, byte _Slot, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3419;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _Lv);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceHitItemIceZone, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3419.
		/// </summary>
		public bool SendRaceHitItemIceZone(HostID[] remotes, RmiContext rmiContext, byte _Slot, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3419;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _Lv);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceHitItemIceZone, netRmiID);
		}

		/// <summary>
		/// Sends _Slot and _Lv under RMI ID 3420, the same two-byte layout as 3419 and 3421.
		/// </summary>
		public bool SendRaceHitItemSlide(HostID remote, RmiContext rmiContext, byte _Slot, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3420;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _Lv);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceHitItemSlide, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3420.
		/// </summary>
		public bool SendRaceHitItemSlide(HostID[] remotes, RmiContext rmiContext, byte _Slot, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3420;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _Lv);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceHitItemSlide, netRmiID);
		}

		/// <summary>
		/// Sends _Slot and _Lv under RMI ID 3421.
		/// </summary>
		public bool SendRaceHitItemWaterPrison(HostID remote, RmiContext rmiContext, byte _Slot, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3421;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _Lv);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceHitItemWaterPrison, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3421.
		/// </summary>
		public bool SendRaceHitItemWaterPrison(HostID[] remotes, RmiContext rmiContext, byte _Slot, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3421;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _Lv);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceHitItemWaterPrison, netRmiID);
		}

		/// <summary>
		/// Sends _Slot, a Vector3 and _Lv under RMI ID 3422, the same layout as the bomb message
		/// 3417.
		/// </summary>
		public bool SendRaceHitItemPowerRocket(HostID remote, RmiContext rmiContext, byte _Slot, Vector3 pos, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3422;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Multi.Marshaler.Write(netMessage, pos);
			Marshaler.Write(netMessage, _Lv);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceHitItemPowerRocket, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3422.
		/// </summary>
		public bool SendRaceHitItemPowerRocket(HostID[] remotes, RmiContext rmiContext, byte _Slot, Vector3 pos, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3422;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Multi.Marshaler.Write(netMessage, pos);
			Marshaler.Write(netMessage, _Lv);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceHitItemPowerRocket, netRmiID);
		}

		/// <summary>
		/// Sends _Slot, a Vector3 and _Lv under RMI ID 3423, again the slot-position-level layout.
		/// </summary>
		public bool SendRaceHitItemShockWave(HostID remote, RmiContext rmiContext, byte _Slot, Vector3 pos, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3423;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Multi.Marshaler.Write(netMessage, pos);
			Marshaler.Write(netMessage, _Lv);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceHitItemShockWave, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3423.
		/// </summary>
		public bool SendRaceHitItemShockWave(HostID[] remotes, RmiContext rmiContext, byte _Slot, Vector3 pos, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3423;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Multi.Marshaler.Write(netMessage, pos);
			Marshaler.Write(netMessage, _Lv);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceHitItemShockWave, netRmiID);
		}

		/// <summary>
		/// Sends _Slot (byte), _Onwer (int) and _Lv (byte) under RMI ID 3424.
		/// </summary>
		public bool SendRaceHitItemElectroPulse(HostID remote, RmiContext rmiContext, byte _Slot, int _Onwer, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3424;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			// The owner is written as an int between two bytes, so the receiver reads 1, 4 and
			// then 1 byte of fields if the marshaler writes fixed widths.
			Marshaler.Write(netMessage, _Onwer);
			Marshaler.Write(netMessage, _Lv);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceHitItemElectroPulse, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3424.
		/// </summary>
		public bool SendRaceHitItemElectroPulse(HostID[] remotes, RmiContext rmiContext, byte _Slot, int _Onwer, byte _Lv)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3424;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _Slot);
			Marshaler.Write(netMessage, _Onwer);
			Marshaler.Write(netMessage, _Lv);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceHitItemElectroPulse, netRmiID);
		}

		/// <summary>
		/// Sends only the UInt64 _uuid under RMI ID 3425.
		/// </summary>
		public bool SendRaceCancel(HostID remote, RmiContext rmiContext, UInt64 _uuid)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3425;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _uuid);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_SendRaceCancel, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3425.
		/// </summary>
		public bool SendRaceCancel(HostID[] remotes, RmiContext rmiContext, UInt64 _uuid)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3425;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _uuid);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_SendRaceCancel, netRmiID);
		}

		/// <summary>
		/// Sends only the UInt64 _uuid under RMI ID 3426, the highest ID used in this class.
		/// </summary>
		public bool CheckLoading(HostID remote, RmiContext rmiContext, UInt64 _uuid)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3426;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _uuid);

			HostID[] netRemotes = new HostID[1];
			netRemotes[0] = remote;
			return RmiSend(netRemotes, rmiContext, netMessage, RmiName_CheckLoading, netRmiID);
		}
		/// <summary>
		/// Host-array form of 3426.
		/// </summary>
		public bool CheckLoading(HostID[] remotes, RmiContext rmiContext, UInt64 _uuid)
		{
			Message netMessage = new Message();
			netMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			
			RmiID netRmiID = (RmiID)3426;
			netMessage.Write(netRmiID);
			Marshaler.Write(netMessage, _uuid);
			
			return RmiSend(remotes, rmiContext, netMessage, RmiName_CheckLoading, netRmiID);
		}
		



        /// <summary>
        /// RmiProxy calls this override to get the IDs this proxy covers; it returns the shared
        /// Common.RmiIDList rather than a list built from the IDs in this class.
        /// </summary>
        public override RmiID[] GetRmiIDList()
        {
            // The array is returned as is, without a copy, so any change to Common.RmiIDList is
            // seen by every caller of this method.
            return Common.RmiIDList;
        }
    }
}
