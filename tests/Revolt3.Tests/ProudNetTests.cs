using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Nettention.Proud;
using Xunit;

namespace Revolt3.Tests
{
    public class ProudNetTests
    {
        // A relay on 127.0.0.1: gives the client host id 7, then sends every frame back as it came.
        static async Task Relay(TcpListener listener)
        {
            using (var tcp = await listener.AcceptTcpClientAsync())
            {
                var s = tcp.GetStream();
                await s.WriteAsync(new byte[] { 5, 0, 0, 0, 2, 7, 0, 0, 0 });
                var head = new byte[4];
                try
                {
                    while (true)
                    {
                        await s.ReadExactlyAsync(head);
                        var body = new byte[BitConverter.ToInt32(head, 0)];
                        await s.ReadExactlyAsync(body);
                        await s.WriteAsync(head);
                        await s.WriteAsync(body);
                    }
                }
                catch (System.IO.EndOfStreamException) { }
                catch (System.IO.IOException) { }
            }
        }

        static void Pump(NetClient client, Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < 5000)
            {
                client.FrameMove();
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(done());
        }

        [Fact]
        public void RmiGoesThroughGeneratedProxyAndComesBackThroughGeneratedStub()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var relay = Relay(listener);
            var client = new NetClient();
            var proxy = new PacketS2C.Proxy();
            var stub = new PacketS2C.Stub();
            client.AttachProxy(proxy);
            client.AttachStub(stub);
            ErrorInfo joined = null;
            client.JoinServerCompleteHandler = (info, reply) => joined = info;
            object[] got = null;
            stub.EnterFriendRaceRoom = (remote, ctx, result, map, lap, type, list) =>
            {
                got = new object[] { remote, result, map, lap, type, list };
                return true;
            };

            // The address the game names is not dialled: REVOLT3_SERVER_HOST (default 127.0.0.1) is.
            client.Connect(new NetConnectionParam { serverIP = "203.0.113.10", serverPort = (ushort)((IPEndPoint)listener.LocalEndpoint).Port });
            Pump(client, () => joined != null);
            Assert.Equal(ErrorType.Ok, joined.errorType);
            Assert.Equal((HostID)7, client.GetLocalHostID());

            var players = new List<Multi.RoomPlayer>
            {
                new Multi.RoomPlayer { uuid = 1234567890123L, aiuuid = -5, nickName = "르볼트", profileUrl = "", country = "KR", observer = true },
                new Multi.RoomPlayer { uuid = 2, nickName = "b", profileUrl = "http://x/p.png", country = "US" },
            };
            Assert.True(proxy.EnterFriendRaceRoom(HostID.HostID_Server, RmiContext.ReliableSend, ErrorResult.Result_BadState, 12, 3, Multi.RaceType.FriendRace_Item, players));
            Pump(client, () => got != null);

            Assert.Equal(HostID.HostID_Server, got[0]);
            Assert.Equal(ErrorResult.Result_BadState, got[1]);
            Assert.Equal(12, got[2]);
            Assert.Equal(3, got[3]);
            Assert.Equal(Multi.RaceType.FriendRace_Item, got[4]);
            var back = (List<Multi.RoomPlayer>)got[5];
            Assert.Equal(2, back.Count);
            Assert.Equal(new object[] { 1234567890123L, -5L, "르볼트", "", "KR", true }, new object[] { back[0].uuid, back[0].aiuuid, back[0].nickName, back[0].profileUrl, back[0].country, back[0].observer });
            Assert.Equal(new object[] { 2L, 0L, "b", "http://x/p.png", "US", false }, new object[] { back[1].uuid, back[1].aiuuid, back[1].nickName, back[1].profileUrl, back[1].country, back[1].observer });

            client.Dispose();
            listener.Stop();
        }
    }
}
