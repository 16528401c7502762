/*
 * Registers a date-time type editor for CjsDateTime values by reusing DateTimeEditor unchanged.
 */
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
	[ExportTypeEditor("", typeof(CjsDateTime))]
	class CjsDateTimeEditor : DateTimeEditor
	{
	}
}
