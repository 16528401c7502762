using System;
using System.Xml.Serialization;

namespace Cognex.Designer.Implementation.Log4J
{
    [Serializable]
    [XmlType(TypeName = @"event", Namespace = @"http://jakarta.apache.org/log4j/")]
    public class Event
    {
        /// <summary>
        /// Backing field for the <see cref="Logger"/> property.
        /// </summary>
        private string logger;

        /// <summary>
        /// Backing field for the <see cref="Level"/> property.
        /// </summary>
        private string level;

        /// <summary>
        /// Backing field for the <see cref="TimeStamp"/> property.
        /// </summary>
        private long timeStamp;

        /// <summary>
        /// Backing field for the <see cref="ThreadId"/> property.
        /// </summary>
        private int threadId;

        /// <summary>
        /// Backing field for the <see cref="Message"/> property.
        /// </summary>
        private string message;

        /// <summary>
        /// Backing field for the <see cref="Data"/> property.
        /// </summary>
        private Data[] data;

        /// <summary>
        /// Logger and Level are plain strings. No level values are validated.
        /// </summary>
        [XmlAttribute("logger")]
        public String Logger
        {
            get { return this.logger; }
            set { this.logger = value; }
        }

        [XmlAttribute("level")]
        public String Level
        {
            get { return this.level; }
            set { this.level = value; }
        }

        /// <summary>
        /// TimeStamp is read from the timestamp attribute as a long. A non-numeric value makes
        /// deserialization fail.
        /// </summary>
        [XmlAttribute("timestamp")]
        public long TimeStamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; }
        }

        /// <summary>
        /// The thread attribute must parse as an int. A thread name in this attribute makes
        /// deserialization fail.
        /// </summary>
        [XmlAttribute("thread")]
        public int ThreadId
        {
            get { return this.threadId; }
            set { this.threadId = value; }
        }

        /// <summary>
        /// The message is a child element in the log4j namespace, not an attribute. If it is
        /// absent, Message stays null.
        /// </summary>
        [XmlElement(ElementName = "message", Namespace = @"http://jakarta.apache.org/log4j/")]
        public String Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        /// <summary>
        /// The properties element wraps the Data items. If it is absent, the array stays null.
        /// </summary>
        [XmlArray(ElementName = "properties", Namespace = @"http://jakarta.apache.org/log4j/")]
        public Data[] Data
        {
            get { return this.data; }
            set { this.data = value; }
        }
    }
}
