/*
 * Shows a piece of WPF content as an adorner pinned to the top-right corner of the adorned
 * element. Content goes to and comes from an inner presenter, which sets the adorner's size when
 * measured.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;

namespace Cognex.Designer.IDE.Controls
{
	[ContentProperty("Content")]
	public partial class AdornerContentPresenter : Adorner
	{
		/// <summary>
		/// Holds no value of its own; reading and writing go straight to presenter.Content.
		/// </summary>
		public object Content
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return presenter.Content;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				presenter.Content = value;
			}
		}

		/// <summary>
		/// Has to match the collection that GetVisualChild indexes, or WPF would ask for children
		/// that don't exist.
		/// </summary>
		protected override int VisualChildrenCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return EOWEcHisuT.Count;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Size MeasureOverride(Size constraint)
		{
			presenter.Measure(constraint);
			// The adorner takes exactly the size presenter asks for, so arranging never stretches
			// it.
			return presenter.DesiredSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Size ArrangeOverride(Size finalSize)
		{
			Size size = AdornedElement.RenderSize;
			// The presenter's right edge lines up with the adorned element's right edge: for a
			// width of 200 and a finalSize width of 50, x is 150.
			double x = size.Width - finalSize.Width;
			Rect rect = new Rect(x, 0.0, finalSize.Width, finalSize.Height);
			presenter.Arrange(rect);
			return presenter.RenderSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Visual GetVisualChild(int index)
		{
			return EOWEcHisuT[index];
		}

		/// <summary>
		/// The casts throw if d is not a VisualCollection or e is not a Visual.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddVisualChild(object d, object e)
		{
			return ((VisualCollection)d).Add((Visual)e);
		}
	}
}
