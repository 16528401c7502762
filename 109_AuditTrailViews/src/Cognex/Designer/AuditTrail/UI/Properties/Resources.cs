// The string resources that part 109's audit-trail searcher reads (no .resx of this namespace stands in the tree;
// the texts are read from the names).
namespace Cognex.Designer.AuditTrail.UI.Properties
{
    public class Resources
    {
        internal Resources() { }

        public static string DataObjectCategory => "Data Object";
        public static string Section => "Section";
    }
}
