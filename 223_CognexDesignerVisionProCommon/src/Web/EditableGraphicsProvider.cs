using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;

namespace Cognex.Designer.VisionPro.Common.Web
{
	/// <summary>
	/// Designer plugin interface for exposing default tool editing for web
	/// </summary>
	public interface IEditableGraphicsProvider
	{
		/// <summary>
		/// Returns list of graphics that are editable for all tools in a plugin.
		/// </summary>
		IEnumerable<EditGraphicInfo> GetEditableGraphics();
	}

	/// <summary>
	/// Provides functionality for editing tool inputs on the server.
	/// </summary>
	public interface IToolEditingProvider
	{
		/// <summary>
		/// A string array of supported properties
		/// </summary>
		string[] EditableProperties
		{
			// Names of tool properties this provider can edit, the values expected as the property
			// argument of Apply and GetImageAndGraphic.
			get;
		}

		/// <summary>
		/// The supported tool type
		/// </summary>
		System.Type SupportedType
		{
			// Tool type this provider handles, used to pick a provider for a given tool.
			get;
		}

		/// <summary>
		/// Apply the changes to the tool on the server
		/// </summary>
		/// <param name="tool">The tool to modify</param>
		/// <param name="property">The property to change on the tool</param>
		/// <param name="graphic">The collection of ICogGraphicInteractive graphics to apply</param>
		void Apply(ICogTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic);
		/// <summary>
		/// Get the image source and collection of ICogGraphicInteractive to edit the graphics
		/// </summary>
		/// <param name="tool">The tool to modify</param>
		/// <param name="property">The property to get</param>
		/// <param name="image">Cognex image object</param>
		/// <param name="graphic">Collection of Cognex graphics</param>
		void GetImageAndGraphic(ICogTool tool, string property, out ICogImage image, out IEnumerable<ICogGraphicInteractive> graphic);
	}
}
