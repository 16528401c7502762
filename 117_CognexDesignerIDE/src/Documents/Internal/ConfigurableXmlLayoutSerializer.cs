/*
 * Extends AvalonDock's XML layout serializer with two flags, SkipDocuments and SkipProtected,
 * which both default to false.
 */
using System;
using AvalonDock;
using AvalonDock.Layout;
using AvalonDock.Layout.Serialization;
using System.Xml.Serialization;


namespace Cognex.Designer.IDE.Documents.Internal
{
    public class ConfigurableXmlLayoutSerializer : XmlLayoutSerializer
    {
        public ConfigurableXmlLayoutSerializer(DockingManager manager, Boolean skipDocuments = false, Boolean skipProtected = false) : base(manager)
        {
            SkipDocuments = skipDocuments;
            SkipProtected = skipProtected;
        }

        /// <summary>
        /// Public setters let the flags change after construction, overriding the constructor
        /// values.
        /// </summary>
        public Boolean SkipDocuments { get; set; }
        public Boolean SkipProtected { get; set; }
    }
}
