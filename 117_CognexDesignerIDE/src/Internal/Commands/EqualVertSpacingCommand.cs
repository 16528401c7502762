using System;
using System.Linq;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
	/// <summary>
	/// A command to equalize the vertical spacing between sizable components.
	/// </summary>
	public class EqualVertSpacingCommand : GroupPositioningCommand<object>
	{
		/// <summary>
		/// Constructs an <see cref="EqualVertSpacingCommand"/>.
		/// </summary>
		/// <param name="elements">An array of the elements on which to perform the command.</param>
		public EqualVertSpacingCommand(IRectangle[] elements) : base(elements, null)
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

			// At least two elements are needed because the average divides by Count - 1.
			if (rects.Length <= 1)
			{
				throw new ArgumentException(Cognex.Designer.IDE.Properties.Resources.TextOperationNeedsMultipleSelection);
			}

			// OrderBy is lazy, so it sorts again on each access below using the current Y values.
			var rectSorted = rects.Select(comp => comp).OrderBy(comp => comp.Y);

			double spaceBetween = 0;

			for (int i = 0; i <= rectSorted.Count() - 2; i++)
			{
				Bounds bounds1 = new Bounds(rectSorted.ElementAtOrDefault(i));
				Bounds bounds2 = new Bounds(rectSorted.ElementAtOrDefault(i + 1));
				spaceBetween = spaceBetween + (bounds2.Top - (bounds1.Top + bounds1.Height));
			}

			// This is the average gap, truncated toward zero. For example, Y=0 h=10, Y=20 h=10 and
			// Y=50 h=10 give gaps of 10 and 20, for an average of 15.
			int actualMarginSpaceToSet = (int)(spaceBetween / (rectSorted.Count() - 1));

			for (int i = 0; i <= rectSorted.Count() - 2; i++)
			{
				Bounds bounds1 = new Bounds(rectSorted.ElementAtOrDefault(i));
				IRectangle rectToMove = rectSorted.ElementAtOrDefault(i + 1);

				Bounds newBounds = new Bounds(rectToMove);
				// bounds1 includes the previous move, so the elements land at Y=25 and then Y=50.
				// The topmost element stays in place.
				double newY = bounds1.Top + bounds1.Height + actualMarginSpaceToSet - newBounds.Top;
				rectToMove.Y = rectToMove.Y + newY;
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
			return "EqualHorizontalSpacement";
		}
	}
}
