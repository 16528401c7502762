/*
 * Aligns a group of rectangles to the first one. The constructor copies the position, size and
 * rotation values of elements[0] into ReferenceBounds at that moment, so later moves of that
 * element do not shift the target. SetPosition then moves one element by the gap between a chosen
 * edge or midpoint of its bounds and the same point of the reference.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
	public class AlignCommand : PositioningCommand<AlignmentMode>
	{
		protected Bounds ReferenceBounds { get; private set; }

		public AlignCommand(IRectangle[] elements, AlignmentMode alignMode)
			: base(elements, alignMode)
		{
			// elements must be non-empty; an empty array throws here.
			IRectangle rectangle = elements[0];
			this.ReferenceBounds = new Bounds(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, rectangle.Rotation, rectangle.RotationCenterX, rectangle.RotationCenterY);
		}

		protected override string GetCommandType()
		{
			return "Align";
		}

		protected override void SetPosition(IRectangle e, AlignmentMode args)
		{
			switch (args) {
				case AlignmentMode.Tops:
					Bounds bounds2 = new Bounds(e);
					Bounds bounds = this.ReferenceBounds;
					// The gap is added to Y, so Y need not equal Top. Example: reference top 10,
					// element top 25, gives -15, moving the element up 15.
					double num = bounds.Top - bounds2.Top;
					double num2 = e.Y + num;
					e.Y = num2;
					break;
				case AlignmentMode.Lefts:
					Bounds bounds6 = new Bounds(e);
					Bounds bounds5 = this.ReferenceBounds;
					double num7 = bounds5.Left - bounds6.Left;
					double num8 = e.X + num7;
					e.X = num8;
					break;
				case AlignmentMode.Rights:
					Bounds bounds8 = new Bounds(e);
					Bounds bounds7 = this.ReferenceBounds;
					// Right edge is Left + Width. Example: reference 0 + 100, element 30 + 50,
					// gives +20.
					double num11 = bounds7.Left + bounds7.Width - (bounds8.Left + bounds8.Width);
					double num12 = e.X + num11;
					e.X = num12;
					break;
				case AlignmentMode.Bottoms:
					Bounds bounds10 = new Bounds(e);
					Bounds bounds9 = this.ReferenceBounds;
					double num15 = bounds9.Top + bounds9.Height - (bounds10.Top + bounds10.Height);
					double num16 = e.Y + num15;
					e.Y = num16;
					break;
				case AlignmentMode.Middles:
					Bounds bounds12 = new Bounds(e);
					Bounds bounds11 = this.ReferenceBounds;
					// Vertical midpoints are compared, so elements of any height end up centred on
					// the reference.
					double num19 = bounds11.Top + bounds11.Height / 2.0 - (bounds12.Top + bounds12.Height / 2.0);
					double num20 = e.Y + num19;
					e.Y = num20;
					break;
				case AlignmentMode.Centers:
					Bounds bounds14 = new Bounds(e);
					Bounds bounds13 = this.ReferenceBounds;
					double num23 = bounds13.Left + bounds13.Width / 2.0 - (bounds14.Left + bounds14.Width / 2.0);
					double num24 = e.X + num23;
					e.X = num24;
					break;
				// Any other mode leaves the element unchanged.
				default:
					break;
			}
		}
	}
}
