/*
 * Carries an MQTT message's topic, flags and payload. PayloadBytes copies the segment on every
 * read, and PayloadString decodes that copy as UTF-8.
 */
using System;
using System.Linq;
using System.Text;

namespace Cognex.Designer.VisionPro.Devices.MQTT
{
    public class MqttMessage
    {
        public byte[] PayloadBytes => PayloadSegment.ToArray();

        public string PayloadString => Encoding.UTF8.GetString(PayloadBytes);

        public string ContentType;

        public ushort PacketIdentifier;

        public ArraySegment<byte> PayloadSegment;

        public string ResponseTopic;

        public bool Retain;

        public string Topic;
    }
}
