/*
 * Reads and writes log4j eventSet XML as EventSet objects. Load and Save share one XmlSerializer
 * that is built on first use and kept in a static field.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Cognex.Designer.Implementation.Log4J
{
    [Serializable]
    [XmlType(TypeName = @"eventSet", Namespace = @"http://jakarta.apache.org/log4j/")]
    [XmlRoot(Namespace = @"http://jakarta.apache.org/log4j/", ElementName = @"eventSet")]
    public class EventSet
    {
        /// <summary>
        /// Built once by getSerializer and reused by every later Load and Save.
        /// </summary>
        private static XmlSerializer serializer;

        /// <summary>
        /// Backing field for the <see cref="Events"/> property.
        /// </summary>
        private Event[] events;

        /// <summary>
        /// Each Event becomes a repeated event element directly under eventSet, with no wrapping
        /// list element.
        /// </summary>
        [XmlElement("event", typeof(Event), Namespace = @"http://jakarta.apache.org/log4j/")]
        public Event[] Events
        {
            get { return this.events; }
            set { this.events = value; }
        }

        private static XmlSerializer getSerializer()
        {
            return serializer ?? (serializer = new XmlSerializer(typeof(EventSet)));

        }

        public static EventSet Load(Stream stream)
        {
            return (EventSet)getSerializer().Deserialize(stream);
        }

        public void Save(Stream stream)
        {
            getSerializer().Serialize(stream, this);
        }
    }
}
