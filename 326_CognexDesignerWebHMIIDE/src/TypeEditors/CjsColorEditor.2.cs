/*
 * Registers the inherited color editor, unchanged, as the editor for CjsColor values.
 */
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
    [ExportTypeEditor("", typeof(CjsColor))]
    internal class CjsColorEditor : ColorEditor
    {
    }
}
