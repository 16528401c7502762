// Stands in for MQTTnet's application message, its builder and its received-message arguments (the members part 214's
// MQTT client and device use).
using System;
using System.Text;
using MQTTnet.Protocol;

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel
    {
        AtMostOnce = 0,
        AtLeastOnce = 1,
        ExactlyOnce = 2
    }
}

namespace MQTTnet
{
    public class MqttApplicationMessage
    {
        public string Topic { get; set; }

        public ArraySegment<byte> PayloadSegment { get; set; } = new ArraySegment<byte>(new byte[0]);

        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }

        public bool Retain { get; set; }

        /// <summary>An MQTT 5 property: kept on the message, not sent by the 3.1.1 protocol.</summary>
        public string ResponseTopic { get; set; }

        /// <summary>An MQTT 5 property: kept on the message, not sent by the 3.1.1 protocol.</summary>
        public string ContentType { get; set; }
    }

    public class MqttApplicationMessageBuilder
    {
        private readonly MqttApplicationMessage _message = new MqttApplicationMessage();

        public MqttApplicationMessageBuilder WithTopic(string topic)
        {
            _message.Topic = topic;
            return this;
        }

        public MqttApplicationMessageBuilder WithPayload(byte[] payload)
        {
            _message.PayloadSegment = new ArraySegment<byte>(payload ?? new byte[0]);
            return this;
        }

        public MqttApplicationMessageBuilder WithPayload(string payload)
        {
            return WithPayload(string.IsNullOrEmpty(payload) ? new byte[0] : Encoding.UTF8.GetBytes(payload));
        }

        public MqttApplicationMessageBuilder WithRetainFlag(bool value = true)
        {
            _message.Retain = value;
            return this;
        }

        public MqttApplicationMessageBuilder WithQualityOfServiceLevel(MqttQualityOfServiceLevel qualityOfServiceLevel)
        {
            _message.QualityOfServiceLevel = qualityOfServiceLevel;
            return this;
        }

        public MqttApplicationMessageBuilder WithResponseTopic(string responseTopic)
        {
            _message.ResponseTopic = responseTopic;
            return this;
        }

        public MqttApplicationMessageBuilder WithContentType(string contentType)
        {
            _message.ContentType = contentType;
            return this;
        }

        public MqttApplicationMessage Build()
        {
            if (string.IsNullOrEmpty(_message.Topic))
                throw new InvalidOperationException("The topic is not set.");
            return _message;
        }
    }

    public class MqttFactory
    {
        public Extensions.ManagedClient.IManagedMqttClient CreateManagedMqttClient()
        {
            return new Extensions.ManagedClient.ManagedMqttClient(new Client.MqttProtocolClient());
        }
    }
}

namespace MQTTnet.Client
{
    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(string clientId, MqttApplicationMessage applicationMessage, ushort packetIdentifier)
        {
            ClientId = clientId;
            ApplicationMessage = applicationMessage;
            PacketIdentifier = packetIdentifier;
        }

        public string ClientId { get; }

        public MqttApplicationMessage ApplicationMessage { get; }

        public ushort PacketIdentifier { get; }
    }
}
