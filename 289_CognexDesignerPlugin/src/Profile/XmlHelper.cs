using System.Xml.Linq;

namespace Cognex.Designer.Plugin.Profile
{
    /// <summary>
    /// Reads the plug-in profile files.
    /// </summary>
    internal static class XmlHelper
    {
        /// <summary>
        /// The file's document; a document without a root where the file's root element is not
        /// rootElementName, so that the caller reads no profile from it.
        /// </summary>
        public static XDocument DeserializeFromFile(string filename, string rootElementName)
        {
            XDocument document = XDocument.Load(filename);
            if (document.Root == null || document.Root.Name.LocalName != rootElementName)
                return new XDocument();
            return document;
        }
    }
}
