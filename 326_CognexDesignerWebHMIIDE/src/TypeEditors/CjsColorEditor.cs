/*
 * Registers a color type editor for CjsColor values by reusing ColorEditor unchanged.
 */
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
	[ExportTypeEditor("", typeof(CjsColor))]
	class CjsColorEditor: ColorEditor
	{
	}
}
