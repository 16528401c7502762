using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
	/// <summary>
	/// Command to set the height of all selected elements to be equal.
	/// </summary>
	public class EqualHeightCommand : PositioningCommand<double>
	{
		/// <summary>
		/// Constructs an <see cref="EqualHeightCommand"/>.
		/// </summary>
		/// <param name="elements">An array of the elements on which to perform the command.</param>
		/// <param name="newHeight">The new height of the elements.</param>
		public EqualHeightCommand(IRectangle[] elements, double newHeight)
			: base(elements, newHeight)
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
		protected override void SetPosition(IRectangle element, double args)
		{
			// Every element gets the same absolute height, while X, Y and width are left as they
			// are. The base class records bounds, so undo restores each element's own height.
			element.Height = args;
		}

		/// <summary>
		/// Returns the specific command type.
		/// For composite documents, only commands with the same type
		/// in the document are merged.
		/// </summary>
		/// <returns></returns>
		protected override string GetCommandType()
		{
			// Only commands with equal type strings merge, so renaming this enum member changes
			// which commands combine.
			return CommandType.EqualHeight.ToString();
		}
	}
}
