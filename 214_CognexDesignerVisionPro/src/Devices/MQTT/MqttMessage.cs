using System;
using System.Linq;
using System.Text;

namespace Cognex.Designer.VisionPro.Devices.MQTT
{
    /// <summary>
    /// Received message data. Each read of PayloadBytes copies the segment into a new array, and
    /// each read of PayloadString copies and then decodes as UTF-8. Cache the result when it is
    /// used more than once.
    /// </summary>
    public class MqttMessage
    {
        //
        // Zusammenfassung:
        //     The content type.
        public string ContentType;
        //
        // Zusammenfassung:
        //     This value can be used to identify an MQTT PUBLISH packet in the QoS 1 and
        //     QoS 2 flow.
        public ushort PacketIdentifier;
        //
        // Zusammenfassung:
        //     The payload of the MQTT message as segment.
        public ArraySegment<byte> PayloadSegment;
        //
        // Zusammenfassung:
        //     The response topic.
        public string ResponseTopic;
        //
        // Zusammenfassung:
        //     A value indicating whether the server must store the message and its QoS so
        //     that it can be delivered to future subscribers whose subscriptions match its
        //     topic name.
        public bool Retain;
        //
        // Zusammenfassung:
        //     The topic.
        public string Topic;

        /// <summary>
        ///     Gets the payload bytes.
        /// </summary>
        public byte[] PayloadBytes => PayloadSegment.ToArray();

        /// <summary>
        ///     Gets the payload text.
        /// </summary>
        public string PayloadString => Encoding.UTF8.GetString(PayloadBytes);
    }
}
