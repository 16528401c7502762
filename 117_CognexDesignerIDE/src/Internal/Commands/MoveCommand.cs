using System.Windows;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
	/// <summary>
	/// Command to move components with subcomponents.
	/// </summary>
	public class MoveCommand : PositioningCommand<Point>
	{
		/// <summary>
		/// This is the offset that SetPosition applies. It starts as the constructor's distance.
		/// </summary>
		private Point moveDistance;

        /// <summary>
        /// Constructs a <see cref="MoveCommand"/>.
        /// </summary>
        /// <param name="elements">An array of the elements on which to perform the command.</param>
        /// <param name="moveDistance">The distance to move the elements by.</param>
		public MoveCommand(IRectangle[] elements, Point moveDistance) : base(elements, moveDistance)
		{
			this.moveDistance = moveDistance;
		}

		/// <summary>
		/// Gets or sets the move offset value.
		/// </summary>
		public Point Offset
		{
			get { return moveDistance; }
			// SetPosition reads this value each time it runs, so changing Offset after
			// construction changes the distance applied.
			set { moveDistance = value; }
		}

		/// <summary>
		/// Abstract interface for setting the position to element.
		/// </summary>
		/// <param name="element">Element to set position of.</param>
		/// <param name="args">
		/// Dependent on the positioning command. The parameter could
		/// describe the amount of delta change or it could describe a specific location.
		/// </param>
		protected override void SetPosition(IRectangle element, Point args)
		{
			// The move uses the negated Offset, so a positive X moves the element toward smaller
			// X.
			element.Move(-Offset.X, -Offset.Y);
		} 

		/// <summary>
		/// Returns the specific command type.
		/// For composite documents, only commands with the same type
		/// in the document are merged.
		/// </summary>
		/// <returns></returns>
		protected override string GetCommandType()
		{
			// Only Move commands with matching type strings merge.
			return "Move";
		}
	}
}
