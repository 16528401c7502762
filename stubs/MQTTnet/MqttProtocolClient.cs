// Stands in for MQTTnet's client (IMqttClient): an MQTT 3.1.1 client over TCP, or TLS through SslStream. It connects
// (CONNECT/CONNACK), publishes at the three service levels (PUBACK, or PUBREC/PUBREL/PUBCOMP), subscribes and
// unsubscribes (SUBACK/UNSUBACK), answers the broker's publishes, keeps the link alive with PINGREQ and disconnects.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Protocol;

namespace MQTTnet.Client
{
    public interface IMqttClient : IDisposable
    {
        bool IsConnected { get; }

        event Func<MqttClientConnectedEventArgs, Task> ConnectedAsync;

        event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;

        event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;

        Task<MqttClientConnectResult> ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken = default(CancellationToken));

        Task DisconnectAsync();

        Task PublishAsync(MqttApplicationMessage applicationMessage, CancellationToken cancellationToken = default(CancellationToken));

        Task SubscribeAsync(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce, CancellationToken cancellationToken = default(CancellationToken));

        Task UnsubscribeAsync(string topic, CancellationToken cancellationToken = default(CancellationToken));
    }

    internal sealed class MqttProtocolClient : IMqttClient
    {
        private const byte Connect = 0x10, ConnAck = 0x20, Publish = 0x30, PubAck = 0x40, PubRec = 0x50, PubRel = 0x60,
            PubComp = 0x70, Subscribe = 0x80, SubAck = 0x90, Unsubscribe = 0xA0, UnsubAck = 0xB0, PingReq = 0xC0,
            PingResp = 0xD0, Disconnect = 0xE0;

        private static readonly string[] ConnectReasons =
        {
            "Connection accepted", "Unacceptable protocol version", "Client identifier rejected", "Server unavailable",
            "Bad user name or password", "Not authorized"
        };

        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
        private readonly ConcurrentDictionary<ushort, TaskCompletionSource<byte[]>> _pending = new ConcurrentDictionary<ushort, TaskCompletionSource<byte[]>>();
        private readonly HashSet<ushort> _receivedQos2 = new HashSet<ushort>();
        private TcpClient _tcp;
        private Stream _stream;
        private CancellationTokenSource _session;
        private MqttClientOptions _options;
        private int _nextPacketId;
        private volatile bool _connected;

        public bool IsConnected => _connected;

        public event Func<MqttClientConnectedEventArgs, Task> ConnectedAsync;

        public event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;

        public event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;

        public async Task<MqttClientConnectResult> ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (_connected)
                throw new InvalidOperationException("The client is already connected.");
            _options = options ?? throw new ArgumentNullException(nameof(options));
            var tls = options.TlsOptions ?? new MqttClientTlsOptions();
            try
            {
                _tcp = new TcpClient();
                await _tcp.ConnectAsync(options.Server, options.Port ?? (tls.UseTls ? 8883 : 1883)).ConfigureAwait(false);
                _stream = _tcp.GetStream();
                if (tls.UseTls)
                {
                    var ssl = new SslStream(_stream, false, (sender, certificate, chain, errors) => ValidateServerCertificate(tls, certificate, chain, errors));
                    var certificates = new X509CertificateCollection();
                    foreach (var certificate in tls.ClientCertificates)
                        certificates.Add(certificate);
                    await ssl.AuthenticateAsClientAsync(options.Server, certificates, System.Security.Authentication.SslProtocols.Tls12, false).ConfigureAwait(false);
                    _stream = ssl;
                }

                await WritePacketAsync(Connect, BuildConnectBody(options), cancellationToken).ConfigureAwait(false);
                var connAck = await ReadPacketAsync(CancellationToken.None).WithTimeout(options.Timeout).ConfigureAwait(false);
                if ((connAck.Item1 & 0xF0) != ConnAck || connAck.Item2.Length < 2)
                    throw new MqttCommunicationException("The broker did not answer the connect.");
                var result = new MqttClientConnectResult
                {
                    IsSessionPresent = (connAck.Item2[0] & 1) != 0,
                    ResultCode = connAck.Item2[1],
                    ReasonString = connAck.Item2[1] < ConnectReasons.Length ? ConnectReasons[connAck.Item2[1]] : "Refused"
                };
                if (result.ResultCode != 0)
                    throw new MqttConnectingFailedException("Connecting with the broker failed: " + result.ReasonString, result);

                _connected = true;
                _session = new CancellationTokenSource();
                var token = _session.Token;
                Task.Run(() => ReceiveLoopAsync(token));
                Task.Run(() => KeepAliveLoopAsync(token));
                var handler = ConnectedAsync;
                if (handler != null)
                    await handler(new MqttClientConnectedEventArgs(result)).ConfigureAwait(false);
                return result;
            }
            catch
            {
                CloseTransport();
                throw;
            }
        }

        public async Task DisconnectAsync()
        {
            if (!_connected)
                return;
            try
            {
                await WritePacketAsync(Disconnect, new byte[0], CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The link may already be gone: it is closed below all the same.
            }
            await EndSessionAsync(null).ConfigureAwait(false);
        }

        public async Task PublishAsync(MqttApplicationMessage applicationMessage, CancellationToken cancellationToken = default(CancellationToken))
        {
            EnsureConnected();
            var qos = applicationMessage.QualityOfServiceLevel;
            var body = new MemoryStream();
            WriteString(body, applicationMessage.Topic);
            ushort packetId = 0;
            if (qos != MqttQualityOfServiceLevel.AtMostOnce)
            {
                packetId = NextPacketId();
                WriteUInt16(body, packetId);
            }
            var payload = applicationMessage.PayloadSegment;
            if (payload.Array != null)
                body.Write(payload.Array, payload.Offset, payload.Count);
            byte header = (byte)(Publish | ((int)qos << 1) | (applicationMessage.Retain ? 1 : 0));
            if (qos == MqttQualityOfServiceLevel.AtMostOnce)
            {
                await WritePacketAsync(header, body.ToArray(), cancellationToken).ConfigureAwait(false);
                return;
            }
            var ack = await SendAndWaitAsync(header, body.ToArray(), packetId, cancellationToken).ConfigureAwait(false);
            if (qos == MqttQualityOfServiceLevel.ExactlyOnce)
            {
                if ((ack[0] & 0xF0) != PubRec)
                    throw new MqttCommunicationException("The broker did not acknowledge the publish.");
                var idBody = new MemoryStream();
                WriteUInt16(idBody, packetId);
                await SendAndWaitAsync(PubRel | 0x02, idBody.ToArray(), packetId, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task SubscribeAsync(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce, CancellationToken cancellationToken = default(CancellationToken))
        {
            EnsureConnected();
            var packetId = NextPacketId();
            var body = new MemoryStream();
            WriteUInt16(body, packetId);
            WriteString(body, topic);
            body.WriteByte((byte)qualityOfServiceLevel);
            var ack = await SendAndWaitAsync(Subscribe | 0x02, body.ToArray(), packetId, cancellationToken).ConfigureAwait(false);
            if (ack.Length > 3 && ack[3] == 0x80)
                throw new MqttCommunicationException("The broker refused the subscription to " + topic + ".");
        }

        public async Task UnsubscribeAsync(string topic, CancellationToken cancellationToken = default(CancellationToken))
        {
            EnsureConnected();
            var packetId = NextPacketId();
            var body = new MemoryStream();
            WriteUInt16(body, packetId);
            WriteString(body, topic);
            await SendAndWaitAsync(Unsubscribe | 0x02, body.ToArray(), packetId, cancellationToken).ConfigureAwait(false);
        }

        public void Dispose()
        {
            _connected = false;
            _session?.Cancel();
            CloseTransport();
        }

        private static byte[] BuildConnectBody(MqttClientOptions options)
        {
            var body = new MemoryStream();
            WriteString(body, "MQTT");
            body.WriteByte(4); // protocol level of MQTT 3.1.1
            byte flags = 0;
            if (options.CleanSession)
                flags |= 0x02;
            if (!string.IsNullOrEmpty(options.UserName))
            {
                flags |= 0x80;
                if (options.Password != null)
                    flags |= 0x40;
            }
            body.WriteByte(flags);
            WriteUInt16(body, (ushort)Math.Min(ushort.MaxValue, options.KeepAlivePeriod.TotalSeconds));
            WriteString(body, options.ClientId ?? string.Empty);
            if ((flags & 0x80) != 0)
                WriteString(body, options.UserName);
            if ((flags & 0x40) != 0)
                WriteString(body, options.Password);
            return body.ToArray();
        }

        private bool ValidateServerCertificate(MqttClientTlsOptions tls, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (tls.CertificateValidationHandler != null)
                return tls.CertificateValidationHandler(new MqttClientCertificateValidationEventArgs(certificate, chain, errors));
            if (errors == SslPolicyErrors.None)
                return true;
            return tls.AllowUntrustedCertificates && errors == SslPolicyErrors.RemoteCertificateChainErrors;
        }

        private async Task ReceiveLoopAsync(CancellationToken token)
        {
            Exception failure = null;
            try
            {
                while (!token.IsCancellationRequested)
                {
                    var packet = await ReadPacketAsync(token).ConfigureAwait(false);
                    await HandlePacketAsync(packet.Item1, packet.Item2).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                failure = e;
            }
            if (!token.IsCancellationRequested)
                await EndSessionAsync(failure).ConfigureAwait(false);
        }

        private async Task HandlePacketAsync(byte header, byte[] body)
        {
            switch (header & 0xF0)
            {
                case Publish:
                    {
                        var qos = (MqttQualityOfServiceLevel)((header >> 1) & 0x03);
                        int topicLength = (body[0] << 8) | body[1];
                        string topic = Encoding.UTF8.GetString(body, 2, topicLength);
                        int position = 2 + topicLength;
                        ushort packetId = 0;
                        if (qos != MqttQualityOfServiceLevel.AtMostOnce)
                        {
                            packetId = (ushort)((body[position] << 8) | body[position + 1]);
                            position += 2;
                        }
                        var payload = new byte[body.Length - position];
                        Buffer.BlockCopy(body, position, payload, 0, payload.Length);
                        bool deliver = true;
                        if (qos == MqttQualityOfServiceLevel.ExactlyOnce)
                        {
                            lock (_receivedQos2)
                                deliver = _receivedQos2.Add(packetId);
                        }
                        if (deliver)
                        {
                            var message = new MqttApplicationMessage
                            {
                                Topic = topic,
                                PayloadSegment = new ArraySegment<byte>(payload),
                                QualityOfServiceLevel = qos,
                                Retain = (header & 0x01) != 0
                            };
                            var handler = ApplicationMessageReceivedAsync;
                            if (handler != null)
                                await handler(new MqttApplicationMessageReceivedEventArgs(_options.ClientId, message, packetId)).ConfigureAwait(false);
                        }
                        if (qos == MqttQualityOfServiceLevel.AtLeastOnce)
                            await WritePacketAsync(PubAck, IdBytes(packetId), CancellationToken.None).ConfigureAwait(false);
                        else if (qos == MqttQualityOfServiceLevel.ExactlyOnce)
                            await WritePacketAsync(PubRec, IdBytes(packetId), CancellationToken.None).ConfigureAwait(false);
                        break;
                    }
                case PubRel:
                    {
                        ushort packetId = (ushort)((body[0] << 8) | body[1]);
                        lock (_receivedQos2)
                            _receivedQos2.Remove(packetId);
                        await WritePacketAsync(PubComp, IdBytes(packetId), CancellationToken.None).ConfigureAwait(false);
                        break;
                    }
                case PubAck:
                case PubRec:
                case PubComp:
                case SubAck:
                case UnsubAck:
                    {
                        ushort packetId = (ushort)((body[0] << 8) | body[1]);
                        TaskCompletionSource<byte[]> waiter;
                        if (_pending.TryRemove(packetId, out waiter))
                        {
                            var answer = new byte[body.Length + 1];
                            answer[0] = header;
                            Buffer.BlockCopy(body, 0, answer, 1, body.Length);
                            waiter.TrySetResult(answer);
                        }
                        break;
                    }
                case PingResp:
                    break;
            }
        }

        private async Task KeepAliveLoopAsync(CancellationToken token)
        {
            var period = _options.KeepAlivePeriod;
            if (period <= TimeSpan.Zero)
                return;
            try
            {
                while (!token.IsCancellationRequested)
                {
                    await Task.Delay(period, token).ConfigureAwait(false);
                    await WritePacketAsync(PingReq, new byte[0], token).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                // The session ended (or the link failed: the receive loop reports that).
            }
        }

        private async Task EndSessionAsync(Exception failure)
        {
            bool wasConnected = _connected;
            _connected = false;
            _session?.Cancel();
            CloseTransport();
            foreach (var waiter in _pending.Values)
                waiter.TrySetException(new MqttCommunicationException("The connection was closed.", failure));
            _pending.Clear();
            var handler = DisconnectedAsync;
            if (wasConnected && handler != null)
                await handler(new MqttClientDisconnectedEventArgs(true, failure)).ConfigureAwait(false);
        }

        private void CloseTransport()
        {
            try
            {
                _stream?.Dispose();
                _tcp?.Close();
            }
            catch (Exception)
            {
                // Closing a broken link can fail: it is gone either way.
            }
            _stream = null;
            _tcp = null;
        }

        private void EnsureConnected()
        {
            if (!_connected)
                throw new MqttCommunicationException("The client is not connected.");
        }

        private ushort NextPacketId()
        {
            // Packet identifiers run from 1 to 65535.
            return (ushort)((Interlocked.Increment(ref _nextPacketId) - 1) % ushort.MaxValue + 1);
        }

        private async Task<byte[]> SendAndWaitAsync(int header, byte[] body, ushort packetId, CancellationToken cancellationToken)
        {
            var waiter = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            _pending[packetId] = waiter;
            await WritePacketAsync((byte)header, body, cancellationToken).ConfigureAwait(false);
            try
            {
                return await waiter.Task.WithTimeout(_options.Timeout).ConfigureAwait(false);
            }
            finally
            {
                _pending.TryRemove(packetId, out waiter);
            }
        }

        private async Task WritePacketAsync(byte header, byte[] body, CancellationToken cancellationToken)
        {
            var packet = new MemoryStream();
            packet.WriteByte(header);
            int length = body.Length;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                if (length > 0)
                    digit |= 0x80;
                packet.WriteByte(digit);
            }
            while (length > 0);
            packet.Write(body, 0, body.Length);
            var bytes = packet.ToArray();
            await _writeLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                var stream = _stream ?? throw new MqttCommunicationException("The client is not connected.");
                await stream.WriteAsync(bytes, 0, bytes.Length, cancellationToken).ConfigureAwait(false);
                await stream.FlushAsync(cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _writeLock.Release();
            }
        }

        private async Task<Tuple<byte, byte[]>> ReadPacketAsync(CancellationToken token)
        {
            var stream = _stream ?? throw new MqttCommunicationException("The client is not connected.");
            byte header = (await ReadExactlyAsync(stream, 1, token).ConfigureAwait(false))[0];
            int length = 0, multiplier = 1;
            for (int i = 0; ; i++)
            {
                if (i == 4)
                    throw new MqttCommunicationException("The packet's length is malformed.");
                byte digit = (await ReadExactlyAsync(stream, 1, token).ConfigureAwait(false))[0];
                length += (digit & 0x7F) * multiplier;
                multiplier *= 128;
                if ((digit & 0x80) == 0)
                    break;
            }
            var body = await ReadExactlyAsync(stream, length, token).ConfigureAwait(false);
            return Tuple.Create(header, body);
        }

        private static async Task<byte[]> ReadExactlyAsync(Stream stream, int count, CancellationToken token)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = await stream.ReadAsync(buffer, read, count - read, token).ConfigureAwait(false);
                if (n == 0)
                    throw new MqttCommunicationException("The broker closed the connection.");
                read += n;
            }
            return buffer;
        }

        private static byte[] IdBytes(ushort packetId)
        {
            return new[] { (byte)(packetId >> 8), (byte)(packetId & 0xFF) };
        }

        private static void WriteUInt16(Stream stream, ushort value)
        {
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)(value & 0xFF));
        }

        private static void WriteString(Stream stream, string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            WriteUInt16(stream, (ushort)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    internal static class TaskTimeoutExtensions
    {
        public static async Task<T> WithTimeout<T>(this Task<T> task, TimeSpan timeout)
        {
            if (await Task.WhenAny(task, Task.Delay(timeout)).ConfigureAwait(false) != task)
                throw new MqttCommunicationException("The broker did not answer in time.");
            return await task.ConfigureAwait(false);
        }
    }
}
