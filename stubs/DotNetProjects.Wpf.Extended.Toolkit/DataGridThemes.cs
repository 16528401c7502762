// Stands in for the theme bases of the commercial WPF data grid (namespaces Xceed.Wpf.DataGrid.Markup and
// Xceed.Wpf.DataGrid.Views) that the data grid theme of part 376 derives from: a shared theme dictionary that finds its
// styles under the theme assembly's base URI, the theme base, the views a theme names, and the attribute naming them.
using System;
using System.Reflection;
using System.Windows;

namespace Xceed.Wpf.DataGrid.Markup
{
    public abstract class SharedThemeResourceDictionary : ResourceDictionary
    {
        /// <summary>The URI under which the theme's resources are found.</summary>
        protected abstract Uri GetBaseUri();

        /// <summary>The pack URI of the given assembly's root ("pack://application:,,,/NAME;component/").</summary>
        protected Uri CreateBaseUri(Assembly assembly)
        {
            return new Uri("pack://application:,,,/" + assembly.GetName().Name + ";component/", UriKind.Absolute);
        }
    }
}

namespace Xceed.Wpf.DataGrid.Views
{
    /// <summary>Names a view that a theme styles.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class TargetViewAttribute : Attribute
    {
        public TargetViewAttribute(Type viewType)
        {
            ViewType = viewType;
        }

        public Type ViewType { get; private set; }
    }

    public abstract class Theme : DependencyObject
    {
    }

    public class TableView : DependencyObject
    {
    }

    public class TableflowView : TableView
    {
    }
}
