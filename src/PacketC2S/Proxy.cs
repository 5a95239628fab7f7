/*
 * Builds and sends client-to-server remote method calls over ProudNet. Each public method packs
 * its arguments into a fresh Message and hands it to the inherited RmiSend, along with a numeric
 * RMI ID and a name string. Every call has two overloads: one takes a single HostID and wraps it
 * in a one-element array, and the other passes the caller's HostID array through unchanged, so
 * both reach RmiSend by the same path. A message holds the RMI ID from Common.RmiIDListEnum, then
 * the arguments in parameter order. Enum types are written with Multi.Marshaler; integers,
 * booleans and strings are written with Nettention.Proud.Marshaler. The only state the methods
 * share is the inherited core, which each method queries for simple packet mode before writing
 * anything.
 */
using Multi;
using System;

using Nettention.Proud;

namespace PacketC2S
{
    /// <summary>
    /// Sending side of the client-to-server RMI set. It keeps no mutable state of its own beyond
    /// these name constants and relies on RmiProxy for core and RmiSend. The single-host and
    /// multi-host overloads of each call must write exactly the same sequence so that receivers see
    /// one layout for each ID.
    /// </summary>
    public class Proxy : RmiProxy
    {
        /// <summary>
        /// Names passed to RmiSend beside each numeric ID. The shown code never writes them into
        /// the message body, which carries only the ID and the arguments. Each constant must stay
        /// paired with the enum member of the same name in the RmiSend calls below.
        /// </summary>
        private const string RmiName_Login = "Login";
        private const string RmiName_Rank = "Rank";
        private const string RmiName_ReservedPvpRace = "ReservedPvpRace";
        private const string RmiName_CancelReservedPvpRace = "CancelReservedPvpRace";
        private const string RmiName_ReadyPvpRace = "ReadyPvpRace";
        private const string RmiName_CancelPvpRace = "CancelPvpRace";
        private const string RmiName_EndLoading = "EndLoading";
        private const string RmiName_Finished = "Finished";
        private const string RmiName_Test = "Test";
        private const string RmiName_ReservedFriendRace = "ReservedFriendRace";
        private const string RmiName_ChangeCar = "ChangeCar";
        private const string RmiName_ChangeMap = "ChangeMap";
        private const string RmiName_ChangeRaceType = "ChangeRaceType";
        private const string RmiName_InviteFriendRace = "InviteFriendRace";
        private const string RmiName_EnterFriendRaceRoom = "EnterFriendRaceRoom";
        private const string RmiName_ChangePlayMode = "ChangePlayMode";
        private const string RmiName_LeaveFriendRaceRoom = "LeaveFriendRaceRoom";
        private const string RmiName_ReadyFriendRace = "ReadyFriendRace";
        private const string RmiName_CancelFriendRace = "CancelFriendRace";
        private const string RmiName_SelectCarFriendRace = "SelectCarFriendRace";
        private const string RmiName_StartFriendRace = "StartFriendRace";
        private const string RmiName_RechargeToken = "RechargeToken";
        private const string RmiName_RoomChat = "RoomChat";
        private const string RmiName_LoginwithShard = "LoginwithShard";
        /// <summary>
        /// Holds the same string as RmiName_Login, the first call declared in this set.
        /// </summary>
        private const string RmiName_First = RmiName_Login;

        /// <summary>
        /// Does no setup. The inherited core must already be set before any send method runs,
        /// because every method reads it on its first step and would throw on a null reference
        /// otherwise.
        /// </summary>
        public Proxy()
        {
        }
        /// <summary>
        /// Sends Login to one host. For example, uuid 42 gives a message holding the Login RMI ID
        /// followed by 42 as a 64-bit integer. The bool returned is whatever RmiSend reports for
        /// that single-element target list.
        /// </summary>
        public bool Login(HostID remote, RmiContext rmiContext, Int64 uuid)
        {
            // A new Message is built on every call, so no buffer carries data over from one send
            // to the next.
            Message __msg = new Message();
            // The mode is copied from core before any write, so the whole message is built under
            // the core's current setting rather than a default.
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // The ID is written first, ahead of every argument, because the receiving side needs
            // it to know which argument list follows. Casting the generated enum keeps it aligned
            // with the list GetRmiIDList reports.
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.Login); __msg.Write(rmiID);
            // uuid is the only argument. Its 64-bit width is part of the layout, so changing the
            // parameter type changes what the other side must read.
            Nettention.Proud.Marshaler.Write(__msg, uuid);
			
            // Wraps the single target so this overload can share the array-based RmiSend path with
            // the multi-host form.
            HostID[] __sendTo = new HostID[1] { remote };
            
            // The name and ID here must match the ID written at the head of the message. Both come
            // from the Login entries.
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_Login , (RmiID)Common.RmiIDListEnum.Login);
        }

        /// <summary>
        /// Multi-host form of Login. The caller's array goes to RmiSend as given, and this method
        /// makes no length, null or duplicate checks. The payload is identical to the single-host
        /// form.
        /// </summary>
        public bool Login(HostID[] remotes, RmiContext rmiContext, Int64 uuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.Login); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, uuid);
			
            
            // One bool covers the whole array. Results for individual hosts are not separated at
            // this level.
            return RmiSend(remotes, rmiContext, __msg, RmiName_Login , (RmiID)Common.RmiIDListEnum.Login);
        }
        /// <summary>
        /// Sends a Rank request with the RankType first and the Int32 page second. For example,
        /// page 3 gives ID, type, then 3.
        /// </summary>
        public bool Rank(HostID remote, RmiContext rmiContext, Multi.RankType type, Int32 page)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.Rank); __msg.Write(rmiID);
            // Throughout this file, enum parameters go through Multi.Marshaler, while integers,
            // booleans and strings go through Nettention.Proud.Marshaler. Keep that split when
            // adding fields so that both ends use the same encoder for each type.
            Multi.Marshaler.Write(__msg, type);
            Nettention.Proud.Marshaler.Write(__msg, page);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_Rank , (RmiID)Common.RmiIDListEnum.Rank);
        }

        /// <summary>
        /// Same layout as the single-host Rank. When editing either overload, keep the two write
        /// sequences identical.
        /// </summary>
        public bool Rank(HostID[] remotes, RmiContext rmiContext, Multi.RankType type, Int32 page)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.Rank); __msg.Write(rmiID);
            Multi.Marshaler.Write(__msg, type);
            Nettention.Proud.Marshaler.Write(__msg, page);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_Rank , (RmiID)Common.RmiIDListEnum.Rank);
        }
        /// <summary>
        /// Writes type, rcpoint and map in that order. For example, rcpoint 1200 and map 3 produce
        /// ID, type, 1200, 3. Passing rcpoint and map in swapped order at a call site still
        /// compiles, because both are Int32, and it silently sends the values in the wrong slots.
        /// </summary>
        public bool ReservedPvpRace(HostID remote, RmiContext rmiContext, Multi.RaceType type, Int32 rcpoint, Int32 map)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ReservedPvpRace); __msg.Write(rmiID);
            // The enum goes first, through Multi.Marshaler. The two integer fields follow through
            // the ProudNet marshaler.
            Multi.Marshaler.Write(__msg, type);
            Nettention.Proud.Marshaler.Write(__msg, rcpoint);
            Nettention.Proud.Marshaler.Write(__msg, map);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReservedPvpRace , (RmiID)Common.RmiIDListEnum.ReservedPvpRace);
        }

        /// <summary>
        /// Multi-host form of ReservedPvpRace, with the same three fields after the ID.
        /// </summary>
        public bool ReservedPvpRace(HostID[] remotes, RmiContext rmiContext, Multi.RaceType type, Int32 rcpoint, Int32 map)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ReservedPvpRace); __msg.Write(rmiID);
            Multi.Marshaler.Write(__msg, type);
            Nettention.Proud.Marshaler.Write(__msg, rcpoint);
            Nettention.Proud.Marshaler.Write(__msg, map);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_ReservedPvpRace , (RmiID)Common.RmiIDListEnum.ReservedPvpRace);
        }
        /// <summary>
        /// A call with no arguments: the message holds only the RMI ID, so the ID by itself
        /// identifies the request.
        /// </summary>
        public bool CancelReservedPvpRace(HostID remote, RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.CancelReservedPvpRace); __msg.Write(rmiID);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_CancelReservedPvpRace , (RmiID)Common.RmiIDListEnum.CancelReservedPvpRace);
        }

        /// <summary>
        /// Multi-host form of CancelReservedPvpRace, again carrying only the ID.
        /// </summary>
        public bool CancelReservedPvpRace(HostID[] remotes, RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.CancelReservedPvpRace); __msg.Write(rmiID);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_CancelReservedPvpRace , (RmiID)Common.RmiIDListEnum.CancelReservedPvpRace);
        }
        /// <summary>
        /// Another message that carries only its ID. It differs from CancelReservedPvpRace only in
        /// the enum member written and the name passed.
        /// </summary>
        public bool ReadyPvpRace(HostID remote, RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ReadyPvpRace); __msg.Write(rmiID);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReadyPvpRace , (RmiID)Common.RmiIDListEnum.ReadyPvpRace);
        }

        /// <summary>
        /// Multi-host form of ReadyPvpRace, with no payload after the ID.
        /// </summary>
        public bool ReadyPvpRace(HostID[] remotes, RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ReadyPvpRace); __msg.Write(rmiID);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_ReadyPvpRace , (RmiID)Common.RmiIDListEnum.ReadyPvpRace);
        }
        /// <summary>
        /// Carries only its ID. Compare CancelReservedPvpRace, which is a separate ID even though
        /// its shape is the same.
        /// </summary>
        public bool CancelPvpRace(HostID remote, RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.CancelPvpRace); __msg.Write(rmiID);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_CancelPvpRace , (RmiID)Common.RmiIDListEnum.CancelPvpRace);
        }

        /// <summary>
        /// Multi-host form of CancelPvpRace, with no payload after the ID.
        /// </summary>
        public bool CancelPvpRace(HostID[] remotes, RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.CancelPvpRace); __msg.Write(rmiID);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_CancelPvpRace , (RmiID)Common.RmiIDListEnum.CancelPvpRace);
        }
        /// <summary>
        /// Carries only its ID and no arguments.
        /// </summary>
        public bool EndLoading(HostID remote, RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.EndLoading); __msg.Write(rmiID);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_EndLoading , (RmiID)Common.RmiIDListEnum.EndLoading);
        }

        /// <summary>
        /// Multi-host form of EndLoading, with no payload after the ID.
        /// </summary>
        public bool EndLoading(HostID[] remotes, RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.EndLoading); __msg.Write(rmiID);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_EndLoading , (RmiID)Common.RmiIDListEnum.EndLoading);
        }
        /// <summary>
        /// Writes four Int64 fields in the order uuid, aiuuid, myRank, finishedTime. Because they
        /// share one type, the compiler cannot catch arguments passed in the wrong order. For
        /// example, Finished(h, ctx, 7, 0, 2, 95000) sends 7, 0, 2, 95000 exactly as given.
        /// </summary>
        public bool Finished(HostID remote, RmiContext rmiContext, Int64 uuid, Int64 aiuuid, Int64 myRank, Int64 finishedTime)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.Finished); __msg.Write(rmiID);
            // This write order fixes the layout. Reordering these lines changes which value the
            // receiver reads as which field.
            Nettention.Proud.Marshaler.Write(__msg, uuid);
            Nettention.Proud.Marshaler.Write(__msg, aiuuid);
            Nettention.Proud.Marshaler.Write(__msg, myRank);
            Nettention.Proud.Marshaler.Write(__msg, finishedTime);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_Finished , (RmiID)Common.RmiIDListEnum.Finished);
        }

        /// <summary>
        /// Multi-host form of Finished, sending the same four-field layout to every listed host.
        /// </summary>
        public bool Finished(HostID[] remotes, RmiContext rmiContext, Int64 uuid, Int64 aiuuid, Int64 myRank, Int64 finishedTime)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.Finished); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, uuid);
            Nettention.Proud.Marshaler.Write(__msg, aiuuid);
            Nettention.Proud.Marshaler.Write(__msg, myRank);
            Nettention.Proud.Marshaler.Write(__msg, finishedTime);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_Finished , (RmiID)Common.RmiIDListEnum.Finished);
        }
        /// <summary>
        /// The single string payload is written by the ProudNet marshaler. What an empty or null
        /// temp produces depends on that marshaler, because this code passes it on without checks.
        /// </summary>
        public bool Test(HostID remote, RmiContext rmiContext, System.String temp)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.Test); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, temp);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_Test , (RmiID)Common.RmiIDListEnum.Test);
        }

        /// <summary>
        /// Multi-host form of Test, with the string written the same way.
        /// </summary>
        public bool Test(HostID[] remotes, RmiContext rmiContext, System.String temp)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.Test); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, temp);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_Test , (RmiID)Common.RmiIDListEnum.Test);
        }
        /// <summary>
        /// Same as ReservedPvpRace with a trailing lap Int32, so the layout is ID, type, rcpoint,
        /// map, lap. The two calls differ in ID and field count, so a receiver must read four
        /// fields after this ID rather than three.
        /// </summary>
        public bool ReservedFriendRace(HostID remote, RmiContext rmiContext, Multi.RaceType type, Int32 rcpoint, Int32 map, Int32 lap)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ReservedFriendRace); __msg.Write(rmiID);
            Multi.Marshaler.Write(__msg, type);
            Nettention.Proud.Marshaler.Write(__msg, rcpoint);
            Nettention.Proud.Marshaler.Write(__msg, map);
            // lap is the last field. Appending new fields after it, rather than inserting them,
            // leaves the offsets of the earlier fields unchanged.
            Nettention.Proud.Marshaler.Write(__msg, lap);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReservedFriendRace , (RmiID)Common.RmiIDListEnum.ReservedFriendRace);
        }

        /// <summary>
        /// Multi-host form of ReservedFriendRace, with the same four fields after the ID.
        /// </summary>
        public bool ReservedFriendRace(HostID[] remotes, RmiContext rmiContext, Multi.RaceType type, Int32 rcpoint, Int32 map, Int32 lap)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ReservedFriendRace); __msg.Write(rmiID);
            Multi.Marshaler.Write(__msg, type);
            Nettention.Proud.Marshaler.Write(__msg, rcpoint);
            Nettention.Proud.Marshaler.Write(__msg, map);
            Nettention.Proud.Marshaler.Write(__msg, lap);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_ReservedFriendRace , (RmiID)Common.RmiIDListEnum.ReservedFriendRace);
        }
        /// <summary>
        /// Sends a single Int32 named rcpoint, the same name and type used for the second field of
        /// the reservation calls.
        /// </summary>
        public bool ChangeCar(HostID remote, RmiContext rmiContext, Int32 rcpoint)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ChangeCar); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, rcpoint);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_ChangeCar , (RmiID)Common.RmiIDListEnum.ChangeCar);
        }

        /// <summary>
        /// Multi-host form of ChangeCar.
        /// </summary>
        public bool ChangeCar(HostID[] remotes, RmiContext rmiContext, Int32 rcpoint)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ChangeCar); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, rcpoint);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeCar , (RmiID)Common.RmiIDListEnum.ChangeCar);
        }
        /// <summary>
        /// Writes map then lap, both Int32. Order matters here because the two have the same type,
        /// so a swap at a call site or in these writes is not caught at compile time.
        /// </summary>
        public bool ChangeMap(HostID remote, RmiContext rmiContext, Int32 map, Int32 lap)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ChangeMap); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, map);
            Nettention.Proud.Marshaler.Write(__msg, lap);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_ChangeMap , (RmiID)Common.RmiIDListEnum.ChangeMap);
        }

        /// <summary>
        /// Multi-host form of ChangeMap, with map and lap written in the same order.
        /// </summary>
        public bool ChangeMap(HostID[] remotes, RmiContext rmiContext, Int32 map, Int32 lap)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ChangeMap); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, map);
            Nettention.Proud.Marshaler.Write(__msg, lap);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeMap , (RmiID)Common.RmiIDListEnum.ChangeMap);
        }
        /// <summary>
        /// Sends only a RaceType, written through Multi.Marshaler like the type field of the
        /// reservation calls.
        /// </summary>
        public bool ChangeRaceType(HostID remote, RmiContext rmiContext, Multi.RaceType raceType)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ChangeRaceType); __msg.Write(rmiID);
            Multi.Marshaler.Write(__msg, raceType);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_ChangeRaceType , (RmiID)Common.RmiIDListEnum.ChangeRaceType);
        }

        /// <summary>
        /// Multi-host form of ChangeRaceType.
        /// </summary>
        public bool ChangeRaceType(HostID[] remotes, RmiContext rmiContext, Multi.RaceType raceType)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ChangeRaceType); __msg.Write(rmiID);
            Multi.Marshaler.Write(__msg, raceType);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeRaceType , (RmiID)Common.RmiIDListEnum.ChangeRaceType);
        }
        /// <summary>
        /// The token string is written as given, with no length or content checks made here.
        /// </summary>
        public bool InviteFriendRace(HostID remote, RmiContext rmiContext, System.String token)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.InviteFriendRace); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, token);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_InviteFriendRace , (RmiID)Common.RmiIDListEnum.InviteFriendRace);
        }

        /// <summary>
        /// Multi-host form of InviteFriendRace.
        /// </summary>
        public bool InviteFriendRace(HostID[] remotes, RmiContext rmiContext, System.String token)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.InviteFriendRace); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, token);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_InviteFriendRace , (RmiID)Common.RmiIDListEnum.InviteFriendRace);
        }
        /// <summary>
        /// The only payload is hostuuid, an Int64. The calls from here through StartFriendRace,
        /// apart from ChangePlayMode, share this one-field layout, and only their IDs tell them
        /// apart.
        /// </summary>
        public bool EnterFriendRaceRoom(HostID remote, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.EnterFriendRaceRoom); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_EnterFriendRaceRoom , (RmiID)Common.RmiIDListEnum.EnterFriendRaceRoom);
        }

        /// <summary>
        /// Multi-host form of EnterFriendRaceRoom.
        /// </summary>
        public bool EnterFriendRaceRoom(HostID[] remotes, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.EnterFriendRaceRoom); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_EnterFriendRaceRoom , (RmiID)Common.RmiIDListEnum.EnterFriendRaceRoom);
        }
        /// <summary>
        /// Writes hostuuid as Int64, followed by observer as a Boolean. Only the Boolean follows
        /// the Int64, so the receiver reads exactly two fields after the ID.
        /// </summary>
        public bool ChangePlayMode(HostID remote, RmiContext rmiContext, Int64 hostuuid, System.Boolean observer)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ChangePlayMode); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
            Nettention.Proud.Marshaler.Write(__msg, observer);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_ChangePlayMode , (RmiID)Common.RmiIDListEnum.ChangePlayMode);
        }

        /// <summary>
        /// Multi-host form of ChangePlayMode, with the same two fields.
        /// </summary>
        public bool ChangePlayMode(HostID[] remotes, RmiContext rmiContext, Int64 hostuuid, System.Boolean observer)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ChangePlayMode); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
            Nettention.Proud.Marshaler.Write(__msg, observer);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_ChangePlayMode , (RmiID)Common.RmiIDListEnum.ChangePlayMode);
        }
        /// <summary>
        /// Same one-field layout as EnterFriendRaceRoom. Sending the wrong method here would still
        /// produce a well-formed message under a different ID.
        /// </summary>
        public bool LeaveFriendRaceRoom(HostID remote, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.LeaveFriendRaceRoom); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_LeaveFriendRaceRoom , (RmiID)Common.RmiIDListEnum.LeaveFriendRaceRoom);
        }

        /// <summary>
        /// Multi-host form of LeaveFriendRaceRoom.
        /// </summary>
        public bool LeaveFriendRaceRoom(HostID[] remotes, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.LeaveFriendRaceRoom); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_LeaveFriendRaceRoom , (RmiID)Common.RmiIDListEnum.LeaveFriendRaceRoom);
        }
        /// <summary>
        /// Carries hostuuid only, under the ReadyFriendRace ID.
        /// </summary>
        public bool ReadyFriendRace(HostID remote, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ReadyFriendRace); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReadyFriendRace , (RmiID)Common.RmiIDListEnum.ReadyFriendRace);
        }

        /// <summary>
        /// Multi-host form of ReadyFriendRace.
        /// </summary>
        public bool ReadyFriendRace(HostID[] remotes, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.ReadyFriendRace); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_ReadyFriendRace , (RmiID)Common.RmiIDListEnum.ReadyFriendRace);
        }
        /// <summary>
        /// Carries hostuuid only, under the CancelFriendRace ID.
        /// </summary>
        public bool CancelFriendRace(HostID remote, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.CancelFriendRace); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_CancelFriendRace , (RmiID)Common.RmiIDListEnum.CancelFriendRace);
        }

        /// <summary>
        /// Multi-host form of CancelFriendRace.
        /// </summary>
        public bool CancelFriendRace(HostID[] remotes, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.CancelFriendRace); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_CancelFriendRace , (RmiID)Common.RmiIDListEnum.CancelFriendRace);
        }
        /// <summary>
        /// Carries hostuuid only. No car value is written, so the message holds just the ID and
        /// that Int64.
        /// </summary>
        public bool SelectCarFriendRace(HostID remote, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.SelectCarFriendRace); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_SelectCarFriendRace , (RmiID)Common.RmiIDListEnum.SelectCarFriendRace);
        }

        /// <summary>
        /// Multi-host form of SelectCarFriendRace.
        /// </summary>
        public bool SelectCarFriendRace(HostID[] remotes, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.SelectCarFriendRace); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_SelectCarFriendRace , (RmiID)Common.RmiIDListEnum.SelectCarFriendRace);
        }
        /// <summary>
        /// Carries hostuuid only, under the StartFriendRace ID.
        /// </summary>
        public bool StartFriendRace(HostID remote, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.StartFriendRace); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_StartFriendRace , (RmiID)Common.RmiIDListEnum.StartFriendRace);
        }

        /// <summary>
        /// Multi-host form of StartFriendRace.
        /// </summary>
        public bool StartFriendRace(HostID[] remotes, RmiContext rmiContext, Int64 hostuuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.StartFriendRace); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, hostuuid);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_StartFriendRace , (RmiID)Common.RmiIDListEnum.StartFriendRace);
        }
        /// <summary>
        /// Carries a single Int64 uuid, the same layout as Login but under a different ID.
        /// </summary>
        public bool RechargeToken(HostID remote, RmiContext rmiContext, Int64 uuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.RechargeToken); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, uuid);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_RechargeToken , (RmiID)Common.RmiIDListEnum.RechargeToken);
        }

        /// <summary>
        /// Multi-host form of RechargeToken.
        /// </summary>
        public bool RechargeToken(HostID[] remotes, RmiContext rmiContext, Int64 uuid)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.RechargeToken); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, uuid);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_RechargeToken , (RmiID)Common.RmiIDListEnum.RechargeToken);
        }
        /// <summary>
        /// Writes the chatMsg string first and the msgLevel Int32 second. The string comes before
        /// the integer, so the receiver must read them in that order.
        /// </summary>
        public bool RoomChat(HostID remote, RmiContext rmiContext, System.String chatMsg, Int32 msgLevel)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.RoomChat); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, chatMsg);
            Nettention.Proud.Marshaler.Write(__msg, msgLevel);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_RoomChat , (RmiID)Common.RmiIDListEnum.RoomChat);
        }

        /// <summary>
        /// Multi-host form of RoomChat. Every listed host gets the same chat payload built once in
        /// this message.
        /// </summary>
        public bool RoomChat(HostID[] remotes, RmiContext rmiContext, System.String chatMsg, Int32 msgLevel)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.RoomChat); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, chatMsg);
            Nettention.Proud.Marshaler.Write(__msg, msgLevel);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_RoomChat , (RmiID)Common.RmiIDListEnum.RoomChat);
        }
        /// <summary>
        /// Same as Login with a shardnum Int32 appended, giving the layout ID, uuid, shardnum.
        /// Because the IDs differ, a receiver handles this as a separate call from Login even when
        /// uuid is the same.
        /// </summary>
        public bool LoginwithShard(HostID remote, RmiContext rmiContext, Int64 uuid, Int32 shardnum)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.LoginwithShard); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, uuid);
            Nettention.Proud.Marshaler.Write(__msg, shardnum);
			
            HostID[] __sendTo = new HostID[1] { remote };
            
            return RmiSend(__sendTo, rmiContext, __msg, RmiName_LoginwithShard , (RmiID)Common.RmiIDListEnum.LoginwithShard);
        }

        /// <summary>
        /// Multi-host form of LoginwithShard, writing uuid then shardnum.
        /// </summary>
        public bool LoginwithShard(HostID[] remotes, RmiContext rmiContext, Int64 uuid, Int32 shardnum)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)(Common.RmiIDListEnum.LoginwithShard); __msg.Write(rmiID);
            Nettention.Proud.Marshaler.Write(__msg, uuid);
            Nettention.Proud.Marshaler.Write(__msg, shardnum);
			
            
            return RmiSend(remotes, rmiContext, __msg, RmiName_LoginwithShard , (RmiID)Common.RmiIDListEnum.LoginwithShard);
        }
        
        
        /// <summary>
        /// Reports the shared Common.RmiIDList to the RmiProxy base. Every method above casts its
        /// ID from Common.RmiIDListEnum, so a call added here needs its ID present in both.
        /// </summary>
        public override RmiID[] GetRmiIDList() { return Common.RmiIDList; }
    }
}
