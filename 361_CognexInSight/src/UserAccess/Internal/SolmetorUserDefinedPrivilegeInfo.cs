using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// The user-defined privileges a job defines, read from and written to the job through a
    /// <see cref="SolmetorUserDefinedPrivilegeProvider"/>. Each privilege is kept as its data
    /// contract (UID, names and descriptions by language).
    /// </summary>
    public sealed class SolmetorUserDefinedPrivilegeInfo
    {
        private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(SolmetorPrivilege));

        /// <summary>
        /// The job's privileges; null when the job defines none.
        /// </summary>
        public List<SolmetorPrivilege> CustomPrivileges { get; set; }

        public static SolmetorUserDefinedPrivilegeInfo Read(SolmetorUserDefinedPrivilegeProvider provider)
        {
            string[] entries = provider.ReadEntries();
            return new SolmetorUserDefinedPrivilegeInfo
            {
                CustomPrivileges = entries == null ? null : entries.Select(FromEntry).Where(p => p != null).ToList(),
            };
        }

        public void Write(SolmetorUserDefinedPrivilegeProvider provider)
        {
            provider.WriteEntries(CustomPrivileges == null ? null : CustomPrivileges.Select(ToEntry).ToArray());
        }

        private static string ToEntry(SolmetorPrivilege privilege)
        {
            var text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                Serializer.WriteObject(writer, privilege);
            }
            return text.ToString();
        }

        /// <summary>
        /// An entry that doesn't read as a privilege is skipped.
        /// </summary>
        private static SolmetorPrivilege FromEntry(string entry)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(entry)))
                {
                    return Serializer.ReadObject(reader) as SolmetorPrivilege;
                }
            }
            catch (SerializationException)
            {
                return null;
            }
            catch (XmlException)
            {
                return null;
            }
        }
    }
}
