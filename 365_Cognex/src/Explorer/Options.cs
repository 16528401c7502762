using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Cognex.Explorer
{
    /// <summary>
    /// The base of the explorer's options classes, which are saved and read with the XmlSerializer. An element that
    /// no property of the class being read maps (one written by another version) is handed to that object's
    /// LoadUnknownElement when the reader's serializer routes its UnknownElement event to Load_UnknownElement.
    /// </summary>
    public abstract class Options
    {
        /// <summary>
        /// The folder the explorer writes its options, logs, backups and images to: one folder a version
        /// ("In-Sight Explorer 7.9") under the user's documents folder "In-Sight", so the options files of the other
        /// versions sit in its sibling folders. It is made when it is missing.
        /// </summary>
        public static string ISEWriteDirectory
        {
            get
            {
                Version version = typeof(Options).Assembly.GetName().Version;
                string directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "In-Sight",
                    string.Format("In-Sight Explorer {0}.{1}", version.Major, version.Minor));
                Directory.CreateDirectory(directory);
                return directory;
            }
        }

        /// <summary>
        /// The public (all users') documents folder the explorer keeps its sample jobs under: one folder a version
        /// ("In-Sight Explorer 7.9") under "Cognex\In-Sight" in the common documents folder.
        /// </summary>
        public static string PublicDocuments
        {
            get
            {
                Version version = typeof(Options).Assembly.GetName().Version;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Cognex", "In-Sight",
                    string.Format("In-Sight Explorer {0}.{1}", version.Major, version.Minor));
            }
        }

        /// <summary>
        /// The serializer's UnknownElement handler: passes the element to the options object being read. Elements met
        /// while reading objects that are not options are ignored.
        /// </summary>
        public static void Load_UnknownElement(object sender, XmlElementEventArgs e)
        {
            Options options = e.ObjectBeingDeserialized as Options;
            if (options != null)
            {
                options.LoadUnknownElement(e.Element);
            }
        }

        /// <summary>
        /// Takes an element that no property maps. The base drops it, so the data of a newer version's element is
        /// not kept when the options are saved again; subclasses migrate the older elements they know.
        /// </summary>
        protected virtual void LoadUnknownElement(XmlElement element)
        {
        }
    }
}
