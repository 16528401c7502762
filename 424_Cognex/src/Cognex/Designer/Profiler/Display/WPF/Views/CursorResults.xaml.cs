/*
 * Code-behind for the CursorResults user control, whose constructor only calls InitializeComponent
 * to load the layout from its XAML markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.EZ.Geometry;
using OxyPlot;
using Cognex.Designer.Profiler.ViewModels;
using Cognex.Designer.Profiler.Display.WPF.Properties;
using OxyPlot.Series;

namespace Cognex.Designer.Profiler.Display.WPF.Views
{
    /// <summary>
    ///     Interaction logic for CursorResults.xaml
    /// </summary>
    public partial class CursorResults : UserControl
    {
        public CursorResults()
        {
            InitializeComponent();
        }
    }
}
