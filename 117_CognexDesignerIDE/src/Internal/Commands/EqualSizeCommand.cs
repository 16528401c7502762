using System.Windows;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
	/// <summary>
	/// Command to set the width and height of all selected elements to be equal.
	/// </summary>
	public class EqualSizeCommand : PositioningCommand<Size>
	{
		/// <summary>
		/// Constructs an <see cref="EqualSizeCommand"/>.
		/// </summary>
		/// <param name="elements">An array of the elements on which to perform the command.</param>
		/// <param name="sizeToSet">The new width and height of the elements.</param>
		public EqualSizeCommand(IRectangle[] elements, Size sizeToSet)
			: base(elements, sizeToSet)
		{
		}

		/// <summary>
		/// Abstract interface for setting the position to element.
		/// </summary>
		/// <param name="element">Element to set position of.</param>
		/// <param name="args">
		/// Dependent on the positioning command. The parameter could
		/// describe the amount of delta change or it could describe a specific location.
		/// </param>
		protected override void SetPosition(IRectangle element, Size args)
		{
			// A WPF Size cannot hold negative values, although Size.Empty has negative infinity
			// for both. Position is not changed.
			element.Width = args.Width;
			element.Height = args.Height;
		}

		/// <summary>
		/// Returns the specific command type.
		/// For composite documents, only commands with the same type
		/// in the document are merged.
		/// </summary>
		/// <returns></returns>
		protected override string GetCommandType()
		{
			// Only commands with equal type strings merge, so this enum name decides which
			// commands combine.
			return "EqualSize";
		}
	}
}
