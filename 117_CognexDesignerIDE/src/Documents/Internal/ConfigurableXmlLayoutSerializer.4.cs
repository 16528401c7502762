/*
 * An AvalonDock XML layout serializer for a docking manager that carries two extra switches,
 * SkipDocuments and SkipProtected. Each switch is a plain property over its own field. Nothing in
 * this class reads them; they only hold whatever callers set.
 */
using Xceed.Wpf.AvalonDock.Layout.Serialization;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock;

namespace Cognex.Designer.IDE.Documents.Internal
{
    public class ConfigurableXmlLayoutSerializer : XmlLayoutSerializer
    {
        /// <summary>
        /// Defaults to false, so documents are not skipped until a caller sets SkipDocuments.
        /// </summary>
        private bool _skipDocuments;

        /// <summary>
        /// Defaults to false, so protected items are not skipped until a caller sets SkipProtected.
        /// </summary>
        private bool _skipProtected;

        public ConfigurableXmlLayoutSerializer(DockingManager manager)
            : base(manager)
        {
        }

        public bool SkipDocuments
        {
            set
            {
                _skipDocuments = value;
            }
            get
            {
                return _skipDocuments;
            }
        }

        public bool SkipProtected
        {
            get
            {
                return _skipProtected;
            }
            set
            {
                _skipProtected = value;
            }
        }

    }
}
