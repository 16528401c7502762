/*
 * Starts from DefaultTabOrderProvider's order for a parent and lets callers move groups of
 * controls with chained ButReorder calls. The result converts implicitly to a Control array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cognex.Extensions;

namespace Cognex.InSight.Controls.UI.Behavior
{
	public class TabOrderProvider
	{
		public static Control[] DontCare = new[] { new Control() };
		public static Control[] Default = null;

		private readonly List<Control> mControls;
		private readonly Control mParent;

		private TabOrderProvider(Control parentControl)
		{
			mControls = new List<Control>(new DefaultTabOrderProvider().GetChildrenInTabOrder(parentControl));
			mParent = parentControl;
		}

		public static TabOrderProvider DefaultOrder(Control parentControl)
		{
			return new TabOrderProvider(parentControl);
		}

		public TabOrderProvider ButReorder(params Control[] controls)
		{
			// Take(2) stops grouping once a second parent appears. An empty argument list gives
			// zero groups and also throws.
			int parentCollectionsCount = controls.GroupBy(c => c.Parent).Take(2).Count();
			if (parentCollectionsCount != 1)
			{
				throw new System.InvalidOperationException("Only controls with the same parent can be reordered");
			}

			var control = controls.FirstOrDefault(c => !DefaultTabOrderProvider.IsTabStop(c));
			if (control != null)
			{
				throw new System.InvalidOperationException("Only controls with TabStop = true can be reordered. " + control.Name + ".TabStop was false");
			}

			// Controls from a different parent than the one this order was built for leave the
			// order unchanged.
			if (mParent != controls[0].Parent) return this;

			// The group is placed at the earliest position any of its members held, in argument
			// order. For example, [A,B,C,D] with ButReorder(D,B) uses index 1, leaves [A,C] after
			// removal, and becomes [A,D,B,C].
			int index = controls.Min(c => mControls.IndexOf(c));
			controls.ForEach(c => mControls.Remove(c));
			mControls.InsertRange(index, controls);
			return this;
		}

		public static implicit operator Control[](TabOrderProvider provider)
		{
			return provider.mControls.ToArray();
		}
	}
}
