using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
	/// <summary>
	/// Command to set the width of all selected elements to be equal.
	/// </summary>
	public class EqualWidthCommand : PositioningCommand<double>
	{
		/// <summary>
		/// Constructs an <see cref="EqualWidthCommand"/>.
		/// </summary>
		/// <param name="elements">An array of the elements on which to perform the command.</param>
		/// <param name="newWidth">The new width of the elements.</param>
		public EqualWidthCommand(IRectangle[] elements, double newWidth)
			: base(elements, newWidth)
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
			// Every element gets the same absolute width, while X, Y and height are left as they
			// are.
			element.Width = args;
		}

		/// <summary>
		/// Returns the specific command type.
		/// For composite documents, only commands with the same type
		/// in the document are merged.
		/// </summary>
		/// <returns></returns>
		protected override string GetCommandType()
		{
			// Only commands with equal type strings merge.
			return "EqualWidth";
		}
	}
}
