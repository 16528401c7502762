using System;
using System.Linq;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
	/// <summary>
	/// A command to equalize the horizontal spacing between sizable components.
	/// </summary>
	public class EqualHorizSpacingCommand : GroupPositioningCommand<object>
	{
		/// <summary>
		/// Constructs an <see cref="EqualHorizSpacingCommand"/>.
		/// </summary>
		/// <param name="elements">An array of the elements on which to perform the command.</param>
		public EqualHorizSpacingCommand(IRectangle[] elements) : base(elements, null)
		{
		}

		/// <summary>
		/// Executes this command.
		/// </summary>
		/// <param name="components">An array of components on which to perform this command.</param>
		/// <param name="args">The arguments for the command.</param>
		protected override void ExecuteGroupCommand(IApplicationComponent[] components, object args)
		{
			IRectangle[] rects = components.ToRectangles();

			// At least two elements are needed because the average below divides by the gap count,
			// Count - 1.
			if (rects.Length <= 1)
			{
				throw new ArgumentException(Cognex.Designer.IDE.Properties.Resources.TextOperationNeedsMultipleSelection);
			}

			// OrderBy is lazy, so each Count or ElementAtOrDefault call below sorts again using
			// the current X values.
			var rectSorted = rects.Select(comp => comp).OrderBy(comp => comp.X);

			double spaceBetween = 0;
			for (int i = 0; i <= rectSorted.Count() - 2; i++)
			{
				Bounds bounds1 = new Bounds(rectSorted.ElementAtOrDefault(i));
				Bounds bounds2 = new Bounds(rectSorted.ElementAtOrDefault(i + 1));
				spaceBetween = spaceBetween + (bounds2.Left - (bounds1.Left + bounds1.Width));
			}

			// This is the average gap, truncated toward zero. For example, X=0 w=10, X=20 w=10 and
			// X=50 w=10 give gaps of 10 and 20, for an average of 15. An overlap gives a negative
			// gap.
			int actualMarginSpaceToSet = (int)(spaceBetween / (rectSorted.Count() - 1));

			for (int i = 0; i <= rectSorted.Count() - 2; i++)
			{
				Bounds bounds1 = new Bounds(rectSorted.ElementAtOrDefault(i));

				IRectangle rectToMove = rectSorted.ElementAtOrDefault(i + 1);

				Bounds newBounds = new Bounds(rectToMove);
				// bounds1 already reflects the previous iteration's move. With the example above,
				// the elements land at 25 and then 50. The leftmost element never moves.
				double newX = bounds1.Left + bounds1.Width + actualMarginSpaceToSet - newBounds.Left;
				rectToMove.X += newX;
			}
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
			return "EqualHorizontalSpacement";
		}
	}
}
