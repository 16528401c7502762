using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.IDE.Controls.Internal
{
	/// <summary>
	/// Builds the tree items of a tool box: the label (after the icon of the category, where a
	/// category info provider knows the category type), the description as tool tip, and the tag
	/// that double-click and drop pass on. Component items can be dragged; what is dropped is the
	/// tag after the tool box's ConvertDroppedItem.
	/// </summary>
	internal class ToolBoxItemCreator
	{
		private readonly ToolBoxControl owner;

		private Point dragStart;

		public ToolBoxItemCreator(ToolBoxControl owner)
		{
			this.owner = owner;
		}

		public TreeViewItem Create(string header, string description, object tag, bool isComponent, string categoryType)
		{
			var panel = new StackPanel { Orientation = Orientation.Horizontal };
			ImageSource icon = GetCategoryIcon(categoryType);
			if (icon != null)
			{
				panel.Children.Add(new Image { Source = icon, Width = 16, Height = 16, Margin = new Thickness(0, 0, 4, 0) });
			}
			panel.Children.Add(new TextBlock { Text = header });

			var item = new TreeViewItem { Header = panel, Tag = tag };
			if (!string.IsNullOrEmpty(description))
			{
				item.ToolTip = description;
			}
			if (isComponent)
			{
				item.PreviewMouseLeftButtonDown += (s, e) => dragStart = e.GetPosition(null);
				item.PreviewMouseMove += Item_PreviewMouseMove;
			}
			return item;
		}

		private static ImageSource GetCategoryIcon(string categoryType)
		{
			if (string.IsNullOrEmpty(categoryType))
			{
				return null;
			}
			var providers = Cognex.ServiceLocator.Locator.Current.GetInstances<ICategoryInfoProvider>();
			var provider = providers?.FirstOrDefault(info => info.CategoryName == categoryType);
			return provider?.GetIcon();
		}

		private void Item_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			var item = (TreeViewItem)sender;
			if (e.LeftButton != MouseButtonState.Pressed || !item.IsSelected)
			{
				return;
			}
			Vector moved = dragStart - e.GetPosition(null);
			if (System.Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
				&& System.Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
			{
				return;
			}
			object dropped = owner.ConvertDroppedItem(item.Tag);
			if (dropped != null)
			{
				DragDrop.DoDragDrop(item, new DataObject(dropped), DragDropEffects.Copy);
			}
			e.Handled = true;
		}
	}
}
