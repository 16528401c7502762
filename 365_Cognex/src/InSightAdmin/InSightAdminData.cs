/*
 * Gives each admin data type XML serialization by deriving from a base class closed over itself.
 * The base keeps one data contract serializer for T and one for List<T>, built once per T in its
 * static constructor. The static methods turn one object or a sequence into an XML string and
 * parse such strings back. Each derived class opts properties into the XML with DataMember, and
 * its DataContract name and namespace fix the element names that the other side must match.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Net;
using System.Xml;
using System.Text;

namespace InSightAdmin
{
    [DataContract(Namespace = "http://www.cognex.com/insightadmin", Name = "InSightAdminData")]
    public abstract class InSightAdminData<T> where T : class
    {
        /// <summary>
        /// Static fields of a generic class are separate per closed type, so every derived type
        /// gets its own pair of serializers.
        /// </summary>
        static DataContractSerializer _vSerializer;
        static DataContractSerializer _lSerializer;

        static InSightAdminData()
        {
            InSightAdminData<T>._vSerializer = new DataContractSerializer(typeof(T));
            InSightAdminData<T>._lSerializer = new DataContractSerializer(typeof(List<T>));
        }

        public static string CreateXML(T data)
        {
            StringBuilder sb = new StringBuilder();

            using (StringWriter sw = new StringWriter(sb))
            {
                // Flushing before the StringWriter is disposed pushes the buffered XML into sb.
                XmlTextWriter xtw = new XmlTextWriter(sw);
                InSightAdminData<T>._vSerializer.WriteObject(xtw, data);
                xtw.Flush();
            }

            return sb.ToString();
        }

        public static string CreateListXML(IEnumerable<T> values)
        {
            StringBuilder sb = new StringBuilder();

            using (StringWriter sw = new StringWriter(sb))
            {
                XmlTextWriter xtw = new XmlTextWriter(sw);
                // The values are copied into a List<T> to match the list serializer's root type; a
                // null sequence throws ArgumentNullException.
                var l = new List<T>(values);
                InSightAdminData<T>._lSerializer.WriteObject(xtw, l);
                xtw.Flush();
            }

            return sb.ToString();
        }

        public static T ParseXML(string xml)
        {
            using (StringReader sr = new StringReader(xml))
            {
                XmlTextReader xtr = new XmlTextReader(sr);
                // Prohibiting DTDs and clearing the resolver makes input with a DOCTYPE throw and
                // keeps external entities from being fetched.
                xtr.DtdProcessing = DtdProcessing.Prohibit;
                xtr.XmlResolver = null;
                // The as cast yields null, rather than throwing, if the object read is not a T.
                return InSightAdminData<T>._vSerializer.ReadObject(xtr) as T;
            }
        }

        public static List<T> ParseListXML(string lxml)
        {
            using (StringReader sr = new StringReader(lxml))
            {
                XmlTextReader xtr = new XmlTextReader(sr);
                xtr.DtdProcessing = DtdProcessing.Prohibit;
                xtr.XmlResolver = null;
                return InSightAdminData<T>._lSerializer.ReadObject(xtr) as List<T>;
            }
        }
    }

    [DataContract(Namespace = "http://www.cognex.com/insightadmin", Name = "StartAtWindowsLogonInfo")]
    public class StartAtWindowsLogonInfo : InSightAdminData<StartAtWindowsLogonInfo>
    {
        [DataMember]
        public bool StartAtLogon { get; set; }
        [DataMember]
        public string ApplicationPath { get; set; } 
    }

    [DataContract(Namespace = "http://www.cognex.com/insightadmin", Name = "SecurityKeyInfo")]
    public class SecurityKeyInfo : InSightAdminData<SecurityKeyInfo>
    {
        [DataMember]
        public int EmulatorID { get; set; }
        [DataMember]
        public int EmulatorCode { get; set; }
    }

    [DataContract(Namespace = "http://www.cognex.com/insightadmin", Name = "SystemCommandInfo")]
    public class SystemCommandInfo : InSightAdminData<SystemCommandInfo>
    {
        [DataMember]
        public string Command { get; set; }
        [DataMember]
        public string[] Args { get; set; }
    }

    [DataContract(Namespace="http://www.cognex.com/insightadmin", Name="IPForwardEntry")]
    public class IPForwardEntry : InSightAdminData<IPForwardEntry>
    {
        [DataMember]
        public IPAddress Address { get; set; }
        [DataMember]
        public IPAddress Mask { get; set; }
        [DataMember]
        public IPAddress Gateway { get; set; }
        [DataMember]
        public bool Remove { get; set; }
    }

    /// <summary>
    /// Without Name or Namespace, this contract takes the serializer's defaults from the type and
    /// its CLR namespace, unlike the other types here.
    /// </summary>
    [DataContract]
    public class EmulatorSettingsFileInfo : InSightAdminData<EmulatorSettingsFileInfo>
    {
        [DataMember]
        public string Directory { get; set; }
        [DataMember]
        public string Key { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
