/*
 * MEF export attribute for tag-tree context-menu entries. The settable HeaderSet, IconSet,
 * CategorySet and OrderSet properties take the values written in attribute syntax, and the
 * read-only IContextMenuEntryMetadata properties return them.
 */
namespace Cognex.Designer.IDE.Controls.Internal.TagBrowser
{
    using ICSharpCode.TreeView;
    using Internal.ExceptionChecking;
    using Internal.Guards;

    /// <summary>
    /// MetadataAttribute makes MEF publish this attribute's public properties as export metadata.
    /// </summary>
    [System.ComponentModel.Composition.MetadataAttribute]
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    public class ExportTagTreeNodeContextMenuEntryAttribute : System.ComponentModel.Composition.ExportAttribute, IContextMenuEntryMetadata
    {
        public string Icon
        {
            get
            {
                return this.IconSet;
            }
        }

        public string IconSet { get; set; }

        public string Header
        {
            get
            {
                return this.HeaderSet;
            }
        }

        public string HeaderSet { get; set; }

        public string Category
        {
            get
            {
                return this.CategorySet;
            }
        }

        public string CategorySet { get; set; }

        public double Order
        {
            get
            {
                return this.OrderSet;
            }
        }

        /// <summary>
        /// None of the entries shown here sets this, so Order stays 0 for them.
        /// </summary>
        public double OrderSet { get; set; }
    }
}
