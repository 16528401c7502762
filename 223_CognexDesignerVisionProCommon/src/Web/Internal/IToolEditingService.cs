using System.Collections.Generic;
using Cognex.Designer.Plugin;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;

namespace Cognex.Designer.VisionPro.Common.Web.Internal
{
	/// <summary>
	/// Server-side entry point for web shape editing of tool inputs, working in three steps: list
	/// editable graphics, build an edit request, apply the edited shapes.
	/// </summary>
	public interface IToolEditingService
	{
		/// <summary>
		/// Get the shape editing configuration information necessary to edit the selected tool's input
		/// </summary>
		/// <param name="toolBlockName">The name of the tool block containing the tool</param>
		/// <param name="tool">The tool</param>
		/// <param name="property">The property to edit</param>
		/// <returns>The shape editing information to edit the tool's input</returns>
		CjsEditingShape GetEditRequest(string toolBlockName, ICogTool tool, string property);
		/// <summary>
		/// Change the tool's input collection to the new shapes
		/// </summary>
		/// <param name="tool">The tool</param>
		/// <param name="property">The property to edit</param>
		/// <param name="cogGraphic">The Cognex type collection of Graphics</param>
		void ApplyChanges(ICogTool tool, string property, IEnumerable<ICogGraphicInteractive> cogGraphic);
		/// <summary>
		/// Get the editable graphics for the given tool
		/// </summary>
		/// <param name="toolBlockName">The name of the tool block containing the tool</param>
		/// <param name="tool">The tool</param>
		/// <returns>The editable graphics for the tool</returns>
		IEnumerable<EditGraphicInfo> GetEditableGraphics(string toolBlockName, ICogTool tool);
	}
}
