/*
 * Decodes incoming remote calls for friend battles and races, and hands each one to a replaceable
 * callback. ProcessReceivedMessage reads a leading RMI ID from the message and picks the matching
 * case. That case builds an RmiContext from the received message, reads the call's arguments in a
 * fixed order and invokes the public delegate field of the same name. Every delegate starts as a
 * placeholder that returns false, which makes core print a not-implemented warning, so a caller
 * replaces the fields it cares about before messages arrive. Around each call, notification text
 * and before/after profiling summaries are produced only while the inherited
 * enableNotifyCallFromStub and enableStubProfiling flags are set.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Multi;
using UnityEngine;
using Marshaler = Nettention.Proud.Marshaler;

namespace MultiC2C
{
	/// <summary>
	/// Stub extends RmiStub and overrides two of its members: ProcessReceivedMessage for dispatch
	/// and GetRmiIDList for the ID table. Its own state is only the public delegate fields. The
	/// enable flags, core, NotifyCallFromStub and ShowUnknownHostIDWarning are inherited from the
	/// base type and are used as-is.
	/// </summary>
	public class Stub : RmiStub
	{
		/// <summary>
		/// The RmiName_ strings label each call when it is passed to core, to NotifyCallFromStub
		/// and to the profiling summaries. Dispatch itself depends only on the numeric IDs from
		/// Common, never on these strings, so the name and the ID of a call are kept in step by
		/// hand.
		/// </summary>
		const string RmiName_SendFriendBattleChoiceObservers = "SendFriendBattleChoiceObservers";
		const string RmiName_SendFriendBattleReady = "SendFriendBattleReady";
		const string RmiName_SendFriendBattleChoiceCar = "SendFriendBattleChoiceCar";
		const string RmiName_SendMyInfo = "SendMyInfo";
		const string RmiName_SendLoadingRaceScene = "SendLoadingRaceScene";
		const string RmiName_SendRaceMove = "SendRaceMove";
		const string RmiName_SendRaceFlip = "SendRaceFlip";
		const string RmiName_SendRaceDrift = "SendRaceDrift";
		const string RmiName_SendRaceAccel = "SendRaceAccel";
		const string RmiName_SendRaceBrake = "SendRaceBrake";
		const string RmiName_SendRaceUseStartBooster = "SendRaceUseStartBooster";
		const string RmiName_SendRaceGetNitro = "SendRaceGetNitro";
		const string RmiName_SendRaceUseNitro = "SendRaceUseNitro";
		const string RmiName_SendRaceUseItem = "SendRaceUseItem";
		const string RmiName_SendRaceUseItemButter = "SendRaceUseItemButter";
		const string RmiName_SendRaceAlramItemHit = "SendRaceAlramItemHit";
		const string RmiName_SendRaceHitItemBomb = "SendRaceHitItemBomb";
		const string RmiName_SendRaceHitItemIceBullet = "SendRaceHitItemIceBullet";
		const string RmiName_SendRaceHitItemIceZone = "SendRaceHitItemIceZone";
		const string RmiName_SendRaceHitItemSlide = "SendRaceHitItemSlide";
		const string RmiName_SendRaceHitItemWaterPrison = "SendRaceHitItemWaterPrison";
		const string RmiName_SendRaceHitItemPowerRocket = "SendRaceHitItemPowerRocket";
		const string RmiName_SendRaceHitItemShockWave = "SendRaceHitItemShockWave";
		const string RmiName_SendRaceHitItemElectroPulse = "SendRaceHitItemElectroPulse";
		const string RmiName_SendRaceCancel = "SendRaceCancel";
		const string RmiName_CheckLoading = "CheckLoading";
		/// <summary>
		/// RmiName_First is a compile-time copy of the first declared name,
		/// SendFriendBattleChoiceObservers, so changing that constant's text changes both values
		/// together.
		/// </summary>
		const string RmiName_First = RmiName_SendFriendBattleChoiceObservers;
		/// <summary>
		/// Every handler delegate type has the same shape: the sender's HostID, the RmiContext
		/// built for this message, then the decoded arguments in the order they are read off the
		/// message. The bool result only decides whether a not-implemented warning is shown.
		/// ProcessReceivedMessage still returns true for a matched ID.
		/// </summary>
		public delegate bool SendFriendBattleChoiceObserversDelegate(HostID remote,RmiContext rmiContext,bool _isObserver);
		/// <summary>
		/// Invoked just before a handler when enableStubProfiling is true. It starts as an empty
		/// anonymous method, so the invocation, which has no null check, has a target. Assigning
		/// null to this public field would make that invocation throw NullReferenceException the
		/// next time profiling runs.
		/// </summary>
		public RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(BeforeRmiSummary summary) {};
		/// <summary>
		/// Follows the same pattern as BeforeRmiInvocation, but runs after the handler returns and
		/// carries the elapsed milliseconds. It fires even when the handler returned false.
		/// </summary>
		public RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate(AfterRmiSummary summary) {};
		/// <summary>
		/// Placeholder handler whose false result makes the dispatch call
		/// core.ShowNotImplementedRmiWarning. Because this is a plain delegate field, assigning
		/// with = replaces the placeholder. With +=, both methods run and the combined delegate
		/// returns the last one's result.
		/// </summary>
		public SendFriendBattleChoiceObserversDelegate SendFriendBattleChoiceObservers = delegate(HostID remote,RmiContext rmiContext,bool _isObserver) { return false; };
		public delegate bool SendFriendBattleReadyDelegate(HostID remote,RmiContext rmiContext,List<ulong> _players,List<ulong> _observers);
		/// <summary>
		/// Both lists are decoded and passed straight through. The stub checks neither their
		/// contents nor their lengths, nor whether an ID appears in both players and observers.
		/// </summary>
		public SendFriendBattleReadyDelegate SendFriendBattleReady = delegate(HostID remote,RmiContext rmiContext,List<ulong> _players,List<ulong> _observers) { return false; };
		public delegate bool SendFriendBattleChoiceCarDelegate(HostID remote,RmiContext rmiContext,UserInfo _choiceCar);
		/// <summary>
		/// A UserInfo also arrives through SendMyInfo with the same argument type. A handler can
		/// tell the two calls apart only by the field it was assigned to, not by the data.
		/// </summary>
		public SendFriendBattleChoiceCarDelegate SendFriendBattleChoiceCar = delegate(HostID remote,RmiContext rmiContext,UserInfo _choiceCar) { return false; };
		public delegate bool SendMyInfoDelegate(HostID remote,RmiContext rmiContext,UserInfo _MyInfo);
		public SendMyInfoDelegate SendMyInfo = delegate(HostID remote,RmiContext rmiContext,UserInfo _MyInfo) { return false; };
		public delegate bool SendLoadingRaceSceneDelegate(HostID remote,RmiContext rmiContext,ulong _uuid,float _Percent);
		/// <summary>
		/// _uuid is a ulong and _Percent a float, and no range is enforced on either. A handler
		/// sees exactly the float the sender wrote, including values below 0 or above 100.
		/// </summary>
		public SendLoadingRaceSceneDelegate SendLoadingRaceScene = delegate(HostID remote,RmiContext rmiContext,ulong _uuid,float _Percent) { return false; };
		public delegate bool SendRaceMoveDelegate(HostID remote,RmiContext rmiContext,MoveInfo _info);
		/// <summary>
		/// SendRaceMove and SendRaceFlip share one argument list, a single MoveInfo. They still
		/// have separate IDs and separate fields, so each needs its own handler.
		/// </summary>
		public SendRaceMoveDelegate SendRaceMove = delegate(HostID remote,RmiContext rmiContext,MoveInfo _info) { return false; };
		public delegate bool SendRaceFlipDelegate(HostID remote,RmiContext rmiContext,MoveInfo _info);
		public SendRaceFlipDelegate SendRaceFlip = delegate(HostID remote,RmiContext rmiContext,MoveInfo _info) { return false; };
		public delegate bool SendRaceDriftDelegate(HostID remote,RmiContext rmiContext,byte _Slot,int _IsDrift);
		/// <summary>
		/// _IsDrift arrives as an int, not a bool. The raw value is passed on unchanged, so how any
		/// non-zero value is treated is up to the handler.
		/// </summary>
		public SendRaceDriftDelegate SendRaceDrift = delegate(HostID remote,RmiContext rmiContext,byte _Slot,int _IsDrift) { return false; };
		public delegate bool SendRaceAccelDelegate(HostID remote,RmiContext rmiContext,byte _Slot,float _Accel);
		/// <summary>
		/// Slot arguments across the race calls are bytes, so they range from 0 to 255 as read.
		/// Nothing here checks them against the number of racers.
		/// </summary>
		public SendRaceAccelDelegate SendRaceAccel = delegate(HostID remote,RmiContext rmiContext,byte _Slot,float _Accel) { return false; };
		public delegate bool SendRaceBrakeDelegate(HostID remote,RmiContext rmiContext,byte _Slot,bool _IsBrake);
		public SendRaceBrakeDelegate SendRaceBrake = delegate(HostID remote,RmiContext rmiContext,byte _Slot,bool _IsBrake) { return false; };
		public delegate bool SendRaceUseStartBoosterDelegate(HostID remote,RmiContext rmiContext,byte _Slot);
		/// <summary>
		/// This call carries only the slot byte, exactly like SendRaceAlramItemHit. The two are
		/// distinguished solely by RMI ID.
		/// </summary>
		public SendRaceUseStartBoosterDelegate SendRaceUseStartBooster = delegate(HostID remote,RmiContext rmiContext,byte _Slot) { return false; };
		public delegate bool SendRaceGetNitroDelegate(HostID remote,RmiContext rmiContext,byte _Slot,float _CurrentCapacity);
		/// <summary>
		/// SendRaceGetNitro and SendRaceUseNitro have identical signatures, a slot byte and a float
		/// capacity, and are decoded identically.
		/// </summary>
		public SendRaceGetNitroDelegate SendRaceGetNitro = delegate(HostID remote,RmiContext rmiContext,byte _Slot,float _CurrentCapacity) { return false; };
		public delegate bool SendRaceUseNitroDelegate(HostID remote,RmiContext rmiContext,byte _Slot,float _CurrentCapacity);
		public SendRaceUseNitroDelegate SendRaceUseNitro = delegate(HostID remote,RmiContext rmiContext,byte _Slot,float _CurrentCapacity) { return false; };
		public delegate bool SendRaceUseItemDelegate(HostID remote,RmiContext rmiContext,byte _Slot,int _ItemID,byte _ItemLv,int _TargetSlot);
		/// <summary>
		/// _Slot and _ItemLv are bytes, while _ItemID and _TargetSlot are ints. The target can
		/// therefore hold values, including negatives, that a byte slot cannot, and the sender must
		/// write those four types in exactly this order.
		/// </summary>
		public SendRaceUseItemDelegate SendRaceUseItem = delegate(HostID remote,RmiContext rmiContext,byte _Slot,int _ItemID,byte _ItemLv,int _TargetSlot) { return false; };
		public delegate bool SendRaceUseItemButterDelegate(HostID remote,RmiContext rmiContext,byte _Slot,byte _ItemLv,Vector3 _pos);
		/// <summary>
		/// The argument order here is slot, level, position. The position-carrying hit calls use
		/// slot, position, level instead, so the two layouts are not interchangeable on the wire.
		/// </summary>
		public SendRaceUseItemButterDelegate SendRaceUseItemButter = delegate(HostID remote,RmiContext rmiContext,byte _Slot,byte _ItemLv,Vector3 _pos) { return false; };
		public delegate bool SendRaceAlramItemHitDelegate(HostID remote,RmiContext rmiContext,byte _Slot);
		public SendRaceAlramItemHitDelegate SendRaceAlramItemHit = delegate(HostID remote,RmiContext rmiContext,byte _Slot) { return false; };
		public delegate bool SendRaceHitItemBombDelegate(HostID remote,RmiContext rmiContext,byte _Slot,Vector3 _pos,byte _Lv);
		/// <summary>
		/// The Bomb, PowerRocket and ShockWave hits share the order slot byte, Vector3, level byte.
		/// The latter two call the position parameter pos rather than _pos, which is the name
		/// handlers see in the signature.
		/// </summary>
		public SendRaceHitItemBombDelegate SendRaceHitItemBomb = delegate(HostID remote,RmiContext rmiContext,byte _Slot,Vector3 _pos,byte _Lv) { return false; };
		public delegate bool SendRaceHitItemIceBulletDelegate(HostID remote,RmiContext rmiContext,byte _Slot,byte _OwnerSlot,byte _Lv);
		/// <summary>
		/// _OwnerSlot is a byte here, whereas SendRaceHitItemElectroPulse carries its owner
		/// argument as an int named _Onwer.
		/// </summary>
		public SendRaceHitItemIceBulletDelegate SendRaceHitItemIceBullet = delegate(HostID remote,RmiContext rmiContext,byte _Slot,byte _OwnerSlot,byte _Lv) { return false; };
		public delegate bool SendRaceHitItemIceZoneDelegate(HostID remote,RmiContext rmiContext,byte _Slot,byte _Lv);
		/// <summary>
		/// The IceZone, Slide and WaterPrison hits all carry a slot byte followed by a level byte.
		/// </summary>
		public SendRaceHitItemIceZoneDelegate SendRaceHitItemIceZone = delegate(HostID remote,RmiContext rmiContext,byte _Slot,byte _Lv) { return false; };
		public delegate bool SendRaceHitItemSlideDelegate(HostID remote,RmiContext rmiContext,byte _Slot,byte _Lv);
		public SendRaceHitItemSlideDelegate SendRaceHitItemSlide = delegate(HostID remote,RmiContext rmiContext,byte _Slot,byte _Lv) { return false; };
		public delegate bool SendRaceHitItemWaterPrisonDelegate(HostID remote,RmiContext rmiContext,byte _Slot,byte _Lv);
		public SendRaceHitItemWaterPrisonDelegate SendRaceHitItemWaterPrison = delegate(HostID remote,RmiContext rmiContext,byte _Slot,byte _Lv) { return false; };
		public delegate bool SendRaceHitItemPowerRocketDelegate(HostID remote,RmiContext rmiContext,byte _Slot,Vector3 pos,byte _Lv);
		public SendRaceHitItemPowerRocketDelegate SendRaceHitItemPowerRocket = delegate(HostID remote,RmiContext rmiContext,byte _Slot,Vector3 pos,byte _Lv) { return false; };
		public delegate bool SendRaceHitItemShockWaveDelegate(HostID remote,RmiContext rmiContext,byte _Slot,Vector3 pos,byte _Lv);
		public SendRaceHitItemShockWaveDelegate SendRaceHitItemShockWave = delegate(HostID remote,RmiContext rmiContext,byte _Slot,Vector3 pos,byte _Lv) { return false; };
		public delegate bool SendRaceHitItemElectroPulseDelegate(HostID remote,RmiContext rmiContext,byte _Slot,int _Onwer,byte _Lv);
		/// <summary>
		/// The owner value is an int between two bytes. The sender must write an int in that
		/// position for the trailing _Lv to be read from the right place.
		/// </summary>
		public SendRaceHitItemElectroPulseDelegate SendRaceHitItemElectroPulse = delegate(HostID remote,RmiContext rmiContext,byte _Slot,int _Onwer,byte _Lv) { return false; };
		public delegate bool SendRaceCancelDelegate(HostID remote,RmiContext rmiContext,ulong _uuid);
		/// <summary>
		/// SendRaceCancel and CheckLoading share a single ulong argument and differ only in their
		/// ID and handler field.
		/// </summary>
		public SendRaceCancelDelegate SendRaceCancel = delegate(HostID remote,RmiContext rmiContext,ulong _uuid) { return false; };
		public delegate bool CheckLoadingDelegate(HostID remote,RmiContext rmiContext,ulong _uuid);
		public CheckLoadingDelegate CheckLoading = delegate(HostID remote,RmiContext rmiContext,ulong _uuid) { return false; };

		/// <summary>
		/// 이 함수는 ProudNet에 의해 자동으로 호출됩니다.
		/// </summary>
		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
			// This method receives one message and the host's tag object. It returns true once a
			// known ID has been matched and its handler has run. It returns false when the ID
			// cannot be read or matches no case.
			HostID remote = pa.RemoteHostID;
			// A sender of HostID_None only triggers a warning. Processing continues, and that
			// value still reaches the handler as remote and as the context's sentFrom.
			if (remote == HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);
			// Each Read below advances __msg's ReadOffset, so the sequence of reads in each case
			// is the wire layout for that call. Reordering two reads swaps the bytes they consume.
			Message __msg = pa.ReadOnlyMessage;
			// The starting offset is remembered so it can be put back when the ID matches no case.
			int __first_offset = __msg.ReadOffset;
			RmiID __rmiID = RmiID.RmiID_None;
			// The RMI ID is the first field of every message. If it cannot be read, the method
			// returns false at once without entering the switch.
			if (!__msg.Read(out __rmiID))
				return false;
			// Each case label casts an integer constant from Common to RmiID. The constants must
			// be distinct compile-time values, otherwise the switch fails to compile with a
			// duplicate case label.
			switch(__rmiID)
			{
				// This first case shows the layout every case repeats: build the context, read the
				// arguments, post-check the read, notify, profile before, invoke the handler, warn
				// on false, profile after, and return true.
				case (RmiID)Common.SendFriendBattleChoiceObserversRmiID:
					{
						// A fresh RmiContext per message gives the handler the transport facts of
						// this delivery: the sender, whether it was relayed, the host tag, and the
						// encryption and compression modes it arrived with.
						RmiContext __rmiContext = new RmiContext();
						// sentFrom and the remote argument both come from pa.RemoteHostID, so a
						// handler gets the sender twice.
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						// One bool is read after the ID. The sender must write exactly that for
						// the post-read check and any later reads to line up.
						bool _isObserver;
						Marshaler.Read(__msg, out _isObserver);

						// The post-read check runs after every argument is consumed and before the
						// handler runs. It receives the message positioned just past the last
						// argument, along with this call's name.
						core.PostCheckReadMessage(__msg, RmiName_SendFriendBattleChoiceObservers);
						// The text is built only when the flag is set, so the ToString calls cost
						// nothing otherwise. Each value gets a trailing comma; for _isObserver
						// true the text is "True,".
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _isObserver.ToString() + ",";
							NotifyCallFromStub(Common.SendFriendBattleChoiceObserversRmiID, RmiName_SendFriendBattleChoiceObservers, textString);
						}
						// The before-summary carries the same ID, name, host and tag as the
						// after-summary, which lets a listener pair the two callbacks for one
						// call.
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendFriendBattleChoiceObserversRmiID;
							before.rmiName = RmiName_SendFriendBattleChoiceObservers;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						// The start time is read on every call, even with profiling off, but it is
						// only used inside the after-profiling block.
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						// The handler runs synchronously on the caller's thread. An exception it
						// throws leaves this method before the warning, the after-summary and the
						// return.
						bool __ret = SendFriendBattleChoiceObservers(remote,__rmiContext, _isObserver );
						// A false result only produces a warning. The method still reports the
						// message as handled.
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendFriendBattleChoiceObservers);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendFriendBattleChoiceObserversRmiID;
							after.rmiName = RmiName_SendFriendBattleChoiceObservers;
							after.hostID = remote;
							after.hostTag = hostTag;
							// Elapsed time is the difference of two millisecond readings. For
							// example, a start of 5000 and an end of 5003 give 3, and a call
							// shorter than a millisecond can report 0.
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						// Returning true marks the message as consumed by this stub, whatever the
						// handler returned.
						return true;
					}
				// Same layout as the first case, but with two list arguments.
				case (RmiID)Common.SendFriendBattleReadyRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						List<ulong> _players;
						// Lists and the project types are read with Multi.Marshaler. Primitives
						// use the Marshaler alias, which is bound to Nettention.Proud.Marshaler so
						// that the plain name stays unambiguous alongside the Multi namespace
						// import.
						Multi.Marshaler.Read(__msg, out _players);
						List<ulong> _observers;
						// _observers is read after _players, matching the delegate's parameter
						// order. The sender must write the lists in that same order.
						Multi.Marshaler.Read(__msg, out _observers);

						core.PostCheckReadMessage(__msg, RmiName_SendFriendBattleReady);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _players.ToString() + ",";
							textString += _observers.ToString() + ",";
							NotifyCallFromStub(Common.SendFriendBattleReadyRmiID, RmiName_SendFriendBattleReady, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendFriendBattleReadyRmiID;
							before.rmiName = RmiName_SendFriendBattleReady;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						// The handler receives the decoded lists as objects and passes no copy.
						bool __ret = SendFriendBattleReady(remote,__rmiContext, _players,  _observers );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendFriendBattleReady);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendFriendBattleReadyRmiID;
							after.rmiName = RmiName_SendFriendBattleReady;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendFriendBattleChoiceCarRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						UserInfo _choiceCar;
						// The UserInfo is read whole; its field layout is whatever the
						// Multi.Marshaler overload for UserInfo reads. A change to UserInfo must
						// therefore be matched on the writing side.
						Multi.Marshaler.Read(__msg, out _choiceCar);

						core.PostCheckReadMessage(__msg, RmiName_SendFriendBattleChoiceCar);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _choiceCar.ToString() + ",";
							NotifyCallFromStub(Common.SendFriendBattleChoiceCarRmiID, RmiName_SendFriendBattleChoiceCar, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendFriendBattleChoiceCarRmiID;
							before.rmiName = RmiName_SendFriendBattleChoiceCar;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendFriendBattleChoiceCar(remote,__rmiContext, _choiceCar );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendFriendBattleChoiceCar);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendFriendBattleChoiceCarRmiID;
							after.rmiName = RmiName_SendFriendBattleChoiceCar;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				// The decoding is identical to SendFriendBattleChoiceCar; only the ID, the name
				// and the handler field differ.
				case (RmiID)Common.SendMyInfoRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						UserInfo _MyInfo;
						// This is the same UserInfo overload as above, so both calls stay in step
						// with any change to it.
						Multi.Marshaler.Read(__msg, out _MyInfo);

						core.PostCheckReadMessage(__msg, RmiName_SendMyInfo);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _MyInfo.ToString() + ",";
							NotifyCallFromStub(Common.SendMyInfoRmiID, RmiName_SendMyInfo, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendMyInfoRmiID;
							before.rmiName = RmiName_SendMyInfo;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendMyInfo(remote,__rmiContext, _MyInfo );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendMyInfo);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendMyInfoRmiID;
							after.rmiName = RmiName_SendMyInfo;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendLoadingRaceSceneRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						ulong _uuid;
						// The ulong is read before the float, so the sender must write _uuid first
						// and _Percent second.
						Marshaler.Read(__msg, out _uuid);
						float _Percent;
						Marshaler.Read(__msg, out _Percent);

						core.PostCheckReadMessage(__msg, RmiName_SendLoadingRaceScene);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							// With uuid 42 and percent 0.5 the text is "42,0.5,". float.ToString
							// follows the current culture, so in a culture with a comma decimal
							// separator the same values print as "42,0,5,".
							textString += _uuid.ToString() + ",";
							textString += _Percent.ToString() + ",";
							NotifyCallFromStub(Common.SendLoadingRaceSceneRmiID, RmiName_SendLoadingRaceScene, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendLoadingRaceSceneRmiID;
							before.rmiName = RmiName_SendLoadingRaceScene;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendLoadingRaceScene(remote,__rmiContext, _uuid,  _Percent );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendLoadingRaceScene);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendLoadingRaceSceneRmiID;
							after.rmiName = RmiName_SendLoadingRaceScene;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				// This call carries one MoveInfo decoded as a unit.
				case (RmiID)Common.SendRaceMoveRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						MoveInfo _info;
						// The MoveInfo layout is defined by its Multi.Marshaler overload, which
						// this call shares with SendRaceFlip.
						Multi.Marshaler.Read(__msg, out _info);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceMove);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _info.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceMoveRmiID, RmiName_SendRaceMove, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceMoveRmiID;
							before.rmiName = RmiName_SendRaceMove;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceMove(remote,__rmiContext, _info );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceMove);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceMoveRmiID;
							after.rmiName = RmiName_SendRaceMove;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceFlipRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						// The decoding matches SendRaceMove exactly; only the ID and the handler
						// invoked differ.
						MoveInfo _info;
						Multi.Marshaler.Read(__msg, out _info);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceFlip);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _info.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceFlipRmiID, RmiName_SendRaceFlip, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceFlipRmiID;
							before.rmiName = RmiName_SendRaceFlip;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceFlip(remote,__rmiContext, _info );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceFlip);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceFlipRmiID;
							after.rmiName = RmiName_SendRaceFlip;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				// Read order is a slot byte followed by an int flag.
				case (RmiID)Common.SendRaceDriftRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						Marshaler.Read(__msg, out _Slot);
						int _IsDrift;
						Marshaler.Read(__msg, out _IsDrift);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceDrift);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							// For slot 2 and _IsDrift 1 the text is "2,1,".
							textString += _IsDrift.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceDriftRmiID, RmiName_SendRaceDrift, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceDriftRmiID;
							before.rmiName = RmiName_SendRaceDrift;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceDrift(remote,__rmiContext, _Slot,  _IsDrift );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceDrift);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceDriftRmiID;
							after.rmiName = RmiName_SendRaceDrift;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceAccelRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						Marshaler.Read(__msg, out _Slot);
						float _Accel;
						// _Accel is a float read straight after the slot, and nothing clamps or
						// checks it here.
						Marshaler.Read(__msg, out _Accel);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceAccel);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							// For slot 0 and _Accel 0.75 the text is "0,0.75," under a culture
							// that uses a dot as the decimal separator.
							textString += _Accel.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceAccelRmiID, RmiName_SendRaceAccel, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceAccelRmiID;
							before.rmiName = RmiName_SendRaceAccel;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceAccel(remote,__rmiContext, _Slot,  _Accel );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceAccel);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceAccelRmiID;
							after.rmiName = RmiName_SendRaceAccel;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceBrakeRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						Marshaler.Read(__msg, out _Slot);
						bool _IsBrake;
						// The brake flag is a bool, unlike the drift flag, which is an int.
						Marshaler.Read(__msg, out _IsBrake);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceBrake);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							// For slot 3 with the brake on, the text is "3,True,".
							textString += _IsBrake.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceBrakeRmiID, RmiName_SendRaceBrake, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceBrakeRmiID;
							before.rmiName = RmiName_SendRaceBrake;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceBrake(remote,__rmiContext, _Slot,  _IsBrake );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceBrake);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceBrakeRmiID;
							after.rmiName = RmiName_SendRaceBrake;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceUseStartBoosterRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// Only the slot byte follows the ID for this call.
						Marshaler.Read(__msg, out _Slot);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceUseStartBooster);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceUseStartBoosterRmiID, RmiName_SendRaceUseStartBooster, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceUseStartBoosterRmiID;
							before.rmiName = RmiName_SendRaceUseStartBooster;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						// The handler receives just the sender, the context and the slot.
						bool __ret = SendRaceUseStartBooster(remote,__rmiContext, _Slot );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceUseStartBooster);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceUseStartBoosterRmiID;
							after.rmiName = RmiName_SendRaceUseStartBooster;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceGetNitroRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						Marshaler.Read(__msg, out _Slot);
						float _CurrentCapacity;
						// The capacity is the float the sender wrote, passed on without bounds
						// checks.
						Marshaler.Read(__msg, out _CurrentCapacity);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceGetNitro);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += _CurrentCapacity.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceGetNitroRmiID, RmiName_SendRaceGetNitro, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceGetNitroRmiID;
							before.rmiName = RmiName_SendRaceGetNitro;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceGetNitro(remote,__rmiContext, _Slot,  _CurrentCapacity );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceGetNitro);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceGetNitroRmiID;
							after.rmiName = RmiName_SendRaceGetNitro;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceUseNitroRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						Marshaler.Read(__msg, out _Slot);
						float _CurrentCapacity;
						// The reads are the same slot byte and float as SendRaceGetNitro; the two
						// are separated only by ID.
						Marshaler.Read(__msg, out _CurrentCapacity);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceUseNitro);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += _CurrentCapacity.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceUseNitroRmiID, RmiName_SendRaceUseNitro, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceUseNitroRmiID;
							before.rmiName = RmiName_SendRaceUseNitro;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceUseNitro(remote,__rmiContext, _Slot,  _CurrentCapacity );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceUseNitro);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceUseNitroRmiID;
							after.rmiName = RmiName_SendRaceUseNitro;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceUseItemRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// Four reads in order: slot byte, item ID int, level byte, target slot
						// int. Swapping any two would shift every following field.
						Marshaler.Read(__msg, out _Slot);
						int _ItemID;
						Marshaler.Read(__msg, out _ItemID);
						byte _ItemLv;
						Marshaler.Read(__msg, out _ItemLv);
						int _TargetSlot;
						Marshaler.Read(__msg, out _TargetSlot);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceUseItem);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += _ItemID.ToString() + ",";
							textString += _ItemLv.ToString() + ",";
							// For slot 1, item 1005, level 2 and target 4 the text is
							// "1,1005,2,4,".
							textString += _TargetSlot.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceUseItemRmiID, RmiName_SendRaceUseItem, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceUseItemRmiID;
							before.rmiName = RmiName_SendRaceUseItem;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceUseItem(remote,__rmiContext, _Slot,  _ItemID,  _ItemLv,  _TargetSlot );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceUseItem);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceUseItemRmiID;
							after.rmiName = RmiName_SendRaceUseItem;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceUseItemButterRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						Marshaler.Read(__msg, out _Slot);
						byte _ItemLv;
						Marshaler.Read(__msg, out _ItemLv);
						Vector3 _pos;
						// The position is a UnityEngine Vector3 read through Multi.Marshaler,
						// after the two bytes.
						Multi.Marshaler.Read(__msg, out _pos);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceUseItemButter);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += _ItemLv.ToString() + ",";
							// Vector3.ToString writes its components in parentheses separated by
							// commas, so splitting this notification text on commas does not
							// recover the three arguments.
							textString += _pos.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceUseItemButterRmiID, RmiName_SendRaceUseItemButter, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceUseItemButterRmiID;
							before.rmiName = RmiName_SendRaceUseItemButter;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceUseItemButter(remote,__rmiContext, _Slot,  _ItemLv,  _pos );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceUseItemButter);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceUseItemButterRmiID;
							after.rmiName = RmiName_SendRaceUseItemButter;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceAlramItemHitRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// Only a slot byte is read, so this message body is the ID plus one
						// byte-sized field as marshaled.
						Marshaler.Read(__msg, out _Slot);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceAlramItemHit);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceAlramItemHitRmiID, RmiName_SendRaceAlramItemHit, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceAlramItemHitRmiID;
							before.rmiName = RmiName_SendRaceAlramItemHit;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceAlramItemHit(remote,__rmiContext, _Slot );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceAlramItemHit);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceAlramItemHitRmiID;
							after.rmiName = RmiName_SendRaceAlramItemHit;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceHitItemBombRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// The order is slot byte, Vector3, level byte. This is the shared layout
						// of the position-carrying hit calls.
						Marshaler.Read(__msg, out _Slot);
						Vector3 _pos;
						Multi.Marshaler.Read(__msg, out _pos);
						byte _Lv;
						Marshaler.Read(__msg, out _Lv);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceHitItemBomb);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += _pos.ToString() + ",";
							// The level is appended last, after the Vector3 text that already
							// contains commas of its own.
							textString += _Lv.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceHitItemBombRmiID, RmiName_SendRaceHitItemBomb, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceHitItemBombRmiID;
							before.rmiName = RmiName_SendRaceHitItemBomb;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceHitItemBomb(remote,__rmiContext, _Slot,  _pos,  _Lv );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceHitItemBomb);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceHitItemBombRmiID;
							after.rmiName = RmiName_SendRaceHitItemBomb;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceHitItemIceBulletRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// There are three byte reads: the hit slot, then the owner slot, then the
						// level.
						Marshaler.Read(__msg, out _Slot);
						byte _OwnerSlot;
						Marshaler.Read(__msg, out _OwnerSlot);
						byte _Lv;
						Marshaler.Read(__msg, out _Lv);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceHitItemIceBullet);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += _OwnerSlot.ToString() + ",";
							textString += _Lv.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceHitItemIceBulletRmiID, RmiName_SendRaceHitItemIceBullet, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceHitItemIceBulletRmiID;
							before.rmiName = RmiName_SendRaceHitItemIceBullet;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceHitItemIceBullet(remote,__rmiContext, _Slot,  _OwnerSlot,  _Lv );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceHitItemIceBullet);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceHitItemIceBulletRmiID;
							after.rmiName = RmiName_SendRaceHitItemIceBullet;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceHitItemIceZoneRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// The IceZone, Slide and WaterPrison cases all read a slot byte then a
						// level byte, with no position.
						Marshaler.Read(__msg, out _Slot);
						byte _Lv;
						Marshaler.Read(__msg, out _Lv);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceHitItemIceZone);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += _Lv.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceHitItemIceZoneRmiID, RmiName_SendRaceHitItemIceZone, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceHitItemIceZoneRmiID;
							before.rmiName = RmiName_SendRaceHitItemIceZone;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceHitItemIceZone(remote,__rmiContext, _Slot,  _Lv );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceHitItemIceZone);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceHitItemIceZoneRmiID;
							after.rmiName = RmiName_SendRaceHitItemIceZone;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceHitItemSlideRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// This is the same two-byte body as IceZone; the handlers are separated
						// only by ID.
						Marshaler.Read(__msg, out _Slot);
						byte _Lv;
						Marshaler.Read(__msg, out _Lv);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceHitItemSlide);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += _Lv.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceHitItemSlideRmiID, RmiName_SendRaceHitItemSlide, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceHitItemSlideRmiID;
							before.rmiName = RmiName_SendRaceHitItemSlide;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceHitItemSlide(remote,__rmiContext, _Slot,  _Lv );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceHitItemSlide);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceHitItemSlideRmiID;
							after.rmiName = RmiName_SendRaceHitItemSlide;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceHitItemWaterPrisonRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// The same slot and level reads again, routed to the WaterPrison handler.
						Marshaler.Read(__msg, out _Slot);
						byte _Lv;
						Marshaler.Read(__msg, out _Lv);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceHitItemWaterPrison);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += _Lv.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceHitItemWaterPrisonRmiID, RmiName_SendRaceHitItemWaterPrison, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceHitItemWaterPrisonRmiID;
							before.rmiName = RmiName_SendRaceHitItemWaterPrison;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceHitItemWaterPrison(remote,__rmiContext, _Slot,  _Lv );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceHitItemWaterPrison);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceHitItemWaterPrisonRmiID;
							after.rmiName = RmiName_SendRaceHitItemWaterPrison;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceHitItemPowerRocketRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// The position local is named pos here, and that same name is passed to
						// the handler.
						Marshaler.Read(__msg, out _Slot);
						Vector3 pos;
						Multi.Marshaler.Read(__msg, out pos);
						byte _Lv;
						Marshaler.Read(__msg, out _Lv);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceHitItemPowerRocket);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += pos.ToString() + ",";
							textString += _Lv.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceHitItemPowerRocketRmiID, RmiName_SendRaceHitItemPowerRocket, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceHitItemPowerRocketRmiID;
							before.rmiName = RmiName_SendRaceHitItemPowerRocket;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceHitItemPowerRocket(remote,__rmiContext, _Slot,  pos,  _Lv );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceHitItemPowerRocket);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceHitItemPowerRocketRmiID;
							after.rmiName = RmiName_SendRaceHitItemPowerRocket;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceHitItemShockWaveRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// This case has the same layout as PowerRocket: slot byte, Vector3 through
						// Multi.Marshaler, then the level byte.
						Marshaler.Read(__msg, out _Slot);
						Vector3 pos;
						Multi.Marshaler.Read(__msg, out pos);
						byte _Lv;
						Marshaler.Read(__msg, out _Lv);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceHitItemShockWave);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							textString += pos.ToString() + ",";
							textString += _Lv.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceHitItemShockWaveRmiID, RmiName_SendRaceHitItemShockWave, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceHitItemShockWaveRmiID;
							before.rmiName = RmiName_SendRaceHitItemShockWave;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceHitItemShockWave(remote,__rmiContext, _Slot,  pos,  _Lv );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceHitItemShockWave);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceHitItemShockWaveRmiID;
							after.rmiName = RmiName_SendRaceHitItemShockWave;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceHitItemElectroPulseRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						byte _Slot;
						// The middle field is an int, so this message has a byte, an int and a
						// byte in that order, unlike IceBullet's three bytes.
						Marshaler.Read(__msg, out _Slot);
						int _Onwer;
						Marshaler.Read(__msg, out _Onwer);
						byte _Lv;
						Marshaler.Read(__msg, out _Lv);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceHitItemElectroPulse);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _Slot.ToString() + ",";
							// For slot 1, owner 3 and level 2 the text is "1,3,2,".
							textString += _Onwer.ToString() + ",";
							textString += _Lv.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceHitItemElectroPulseRmiID, RmiName_SendRaceHitItemElectroPulse, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceHitItemElectroPulseRmiID;
							before.rmiName = RmiName_SendRaceHitItemElectroPulse;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceHitItemElectroPulse(remote,__rmiContext, _Slot,  _Onwer,  _Lv );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceHitItemElectroPulse);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceHitItemElectroPulseRmiID;
							after.rmiName = RmiName_SendRaceHitItemElectroPulse;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.SendRaceCancelRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						ulong _uuid;
						// A single ulong follows the ID for the cancel call.
						Marshaler.Read(__msg, out _uuid);

						core.PostCheckReadMessage(__msg, RmiName_SendRaceCancel);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							// For uuid 42 the text is "42,".
							textString += _uuid.ToString() + ",";
							NotifyCallFromStub(Common.SendRaceCancelRmiID, RmiName_SendRaceCancel, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.SendRaceCancelRmiID;
							before.rmiName = RmiName_SendRaceCancel;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						bool __ret = SendRaceCancel(remote,__rmiContext, _uuid );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_SendRaceCancel);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.SendRaceCancelRmiID;
							after.rmiName = RmiName_SendRaceCancel;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
				case (RmiID)Common.CheckLoadingRmiID:
					{
						RmiContext __rmiContext = new RmiContext();
						__rmiContext.sentFrom = pa.RemoteHostID;
						__rmiContext.relayed = pa.IsRelayed;
						__rmiContext.hostTag = hostTag;
						__rmiContext.encryptMode = pa.EncryptMode;
						__rmiContext.compressMode = pa.CompressMode;

						ulong _uuid;
						// The read is the same single ulong as SendRaceCancel; only the handler
						// and ID differ.
						Marshaler.Read(__msg, out _uuid);

						core.PostCheckReadMessage(__msg, RmiName_CheckLoading);
						if(enableNotifyCallFromStub)
						{	string textString = String.Empty;
							textString += _uuid.ToString() + ",";
							NotifyCallFromStub(Common.CheckLoadingRmiID, RmiName_CheckLoading, textString);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary before=new BeforeRmiSummary();
							before.rmiID=Common.CheckLoadingRmiID;
							before.rmiName = RmiName_CheckLoading;
							before.hostID=remote;
							before.hostTag=hostTag;
							BeforeRmiInvocation(before);
						}
						long __rmiStartTime = PreciseCurrentTime.GetTimeMs();
		
						// The CheckLoading delegate is invoked exactly like the others, so an
						// unassigned field yields the not-implemented warning and still returns
						// true.
						bool __ret = CheckLoading(remote,__rmiContext, _uuid );
						if(!__ret) core.ShowNotImplementedRmiWarning(RmiName_CheckLoading);
						if(enableStubProfiling)
						{
							AfterRmiSummary after = new AfterRmiSummary();
							after.rmiID = Common.CheckLoadingRmiID;
							after.rmiName = RmiName_CheckLoading;
							after.hostID = remote;
							after.hostTag = hostTag;
							after.elapsedTime = PreciseCurrentTime.GetTimeMs() - __rmiStartTime;
							AfterRmiInvocation(after);
						}

						return true;
					}
			}
			// Execution reaches this point only for an ID that no case matches, because every case
			// returns. Restoring ReadOffset to __first_offset un-reads the ID, so the message
			// leaves this method positioned as it was on entry.
			__msg.ReadOffset = __first_offset;
			// Returning false tells the caller the ID did not belong to this stub.
			return false;
		}
		
		/// <summary>
		/// The IDs this stub answers to come from Common.RmiIDList rather than from the switch.
		/// Adding a call means updating that list, a case, a name constant and a delegate field,
		/// because none of them follows from the others automatically.
		/// </summary>
		public override RmiID[] GetRmiIDList
		{
			get
			{
				return Common.RmiIDList;
			}
		}
	}
}
