/*
 * Describes a placed control proxy with a fixed size, a settable margin and location, and binding
 * to a tag.
 */
using System.Windows;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
    public interface ICjsControlProxyWrapper
    {
        double Width { get; }
        double Height { get; }
        double Margin { get; set; }
        Point AbsoluteLocation { get; set; }
        void CreateBinding(string tagName);
    }
}
