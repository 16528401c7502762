/*
 * Registers the inherited date-time editor, unchanged, as the editor for CjsDateTime values.
 */
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
    [ExportTypeEditor("", typeof(CjsDateTime))]
    internal class CjsDateTimeEditor : DateTimeEditor
    {
    }
}
