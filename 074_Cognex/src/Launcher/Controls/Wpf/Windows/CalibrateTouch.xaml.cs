namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm.Wpf.Views;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;

    public partial class CalibrateTouch : IViewFor<CalibrateTouchScreenViewModel>
    {
    }
}
