using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Remoting;
using Cognex.Telvaren.Remoting.Implementation;
using Cognex.Telvaren.Serialization.Implementation;
using Xunit;

namespace Tests.Telvaren
{
    public class TelvarenRemotingTests
    {
        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // A hello as the transport writes it: signature, length, version, connection id, lifetime, the two
        // buffer lengths and a null endpoint.
        static byte[] Hello(int sendBufferLength)
        {
            var bytes = new MemoryStream();
            var writer = new BinaryWriter(bytes);
            writer.Write(1213481301);
            writer.Write(32);
            writer.Write(1);
            writer.Write(Guid.Empty.ToByteArray());
            writer.Write(0);
            writer.Write(sendBufferLength);
            writer.Write(8192);
            writer.Write(-1);
            return bytes.ToArray();
        }

        [Fact]
        public void ListenerAcceptsAClientAndRefusesAHelloWithoutRoomForData()
        {
            int port = FreePort();
            var listener = new TelvarenUaTcpListener(new IPEndPoint(IPAddress.Loopback, port));
            listener.Start();
            try
            {
                Task<TelvarenUaTcpTransport> client = Task.Run(() => TelvarenUaTcpTransport.Connect("telvaren.tcp://127.0.0.1:" + port));
                ITelvarenTransport served = listener.AcceptTransport();
                Assert.True(client.Wait(10000));
                Assert.Equal(client.Result.ConnectionID, served.ConnectionID);

                using (var raw = new TcpClient())
                {
                    raw.Connect(IPAddress.Loopback, port);
                    byte[] hello = Hello(0);
                    raw.GetStream().Write(hello, 0, hello.Length);
                    Assert.Throws<TelvarenCommunicationException>(() => listener.AcceptTransport());
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ReaderRefusesAnArrayOfNullElements()
        {
            // The Null tag with the Array flag, then a count of a million elements that take no bytes.
            var data = new MemoryStream(new byte[] { 0x80, 0x40, 0x42, 0x0F, 0x00 });
            Assert.Throws<TelvarenSerializationTypeException>(() => new TelvarenBinaryFormatter().Deserialize(data));
        }

        // A message with no serialization schema: writing it throws before any of it is sent.
        class UnserializableMessage : ITelvarenTransportMessage
        {
            public int RequestId { get { return 7; } }
        }

        [Fact]
        public void SendingAMessageThatFailsToSerializeSendsAnAbort()
        {
            int port = FreePort();
            var listener = new TelvarenUaTcpListener(new IPEndPoint(IPAddress.Loopback, port));
            listener.Start();
            try
            {
                using (var raw = new TcpClient())
                {
                    raw.Connect(IPAddress.Loopback, port);
                    byte[] hello = Hello(8192);
                    raw.GetStream().Write(hello, 0, hello.Length);
                    ITelvarenTransport served = listener.AcceptTransport();
                    Assert.Throws<TelvarenSerializationTypeException>(() => served.SendMessage(new UnserializableMessage()));
                    served.Close();

                    // The acknowledge (40 bytes) and the empty last segment of the message (36 bytes), then the abort.
                    var reader = new BinaryReader(raw.GetStream());
                    reader.ReadBytes(40 + 36);
                    Assert.Equal(1095582037, reader.ReadInt32());
                }
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
