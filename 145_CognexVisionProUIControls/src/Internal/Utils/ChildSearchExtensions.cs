using System.Windows;
using System.Windows.Media;

namespace Cognex.VisionProUI.Controls.Internal.Utils
{
	/// <summary> Searches of the WPF visual tree. </summary>
	public static class ChildSearchExtensions
	{
		/// <summary>
		/// The first element below the parent (depth first, in child order) whose Name is the name given; null if none.
		/// </summary>
		public static FrameworkElement FindChild(this DependencyObject parent, string name)
		{
			if (parent == null)
				return null;
			int count = VisualTreeHelper.GetChildrenCount(parent);
			for (int i = 0; i < count; i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(parent, i);
				var element = child as FrameworkElement;
				if (element != null && element.Name == name)
					return element;
				FrameworkElement found = child.FindChild(name);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
