/*
 * A TreeView subclass that adds three dependency properties: a GridViewColumnCollection, a
 * column-reorder flag shared with GridView, and an indent width that can also be set on any
 * TreeView. The static constructor registers them and points the default style key at this type.
 * Each instance gets its own empty column collection.
 */
using App.Startup;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Cognex.Designer.Themes.Controls
{
	public class TreeListView : TreeView
	{
		public const double DefaultIndentation = 10.0;

		public static readonly DependencyProperty AllowsColumnReorderProperty;

		public static readonly DependencyProperty IndentWidthProperty;

		public static readonly DependencyProperty ColumnsProperty;

		public GridViewColumnCollection Columns
		{
			get
			{
				return (GridViewColumnCollection)GetValue(ColumnsProperty);
			}
			set
			{
				SetValue(ColumnsProperty, value);
			}
		}

		public bool AllowsColumnReorder
		{
			get
			{
				return (bool)GetValue(AllowsColumnReorderProperty);
			}
			set
			{
				SetValue(AllowsColumnReorderProperty, value);
			}
		}

		public double IndentWidth
		{
			get
			{
				return (double)GetValue(IndentWidthProperty);
			}
			set
			{
				SetValue(IndentWidthProperty, value);
			}
		}

		static TreeListView()
		{
			StartupHelper.Initialize();
			// AddOwner reuses GridView's existing property identifier and default rather than
			// registering a new one.
			AllowsColumnReorderProperty = GridView.AllowsColumnReorderProperty.AddOwner(typeof(TreeListView));
			// The property is registered as attached with a default of 10.0, matching
			// DefaultIndentation. This lets GetIndentWidth and SetIndentWidth work on any
			// TreeView, not only on this class.
			IndentWidthProperty = DependencyProperty.RegisterAttached(ResourceCatalog.ResourceStrings.X2AAjSZlW(12290), typeof(double), typeof(TreeListView), new UIPropertyMetadata(10.0));
			ColumnsProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(12316), typeof(GridViewColumnCollection), typeof(TreeListView), new UIPropertyMetadata(null));
			// Without this override the control would look up TreeView's default style rather than
			// one keyed by this type.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));
		}

		public TreeListView()
		{
			StartupHelper.Initialize();
			// The collection is created per instance because a reference-type default in metadata
			// would be one object shared by every TreeListView.
			Columns = new GridViewColumnCollection();
		}

		public static double GetIndentWidth(TreeView view)
		{
			return (double)view.GetValue(IndentWidthProperty);
		}

		public static void SetIndentWidth(TreeView view, double value)
		{
			view.SetValue(IndentWidthProperty, value);
		}
	}
}
