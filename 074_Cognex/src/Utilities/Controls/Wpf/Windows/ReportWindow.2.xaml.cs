using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// This class provides a WPF window overlay that when associated with a
    /// <see cref="ReportViewModel"/>, provides a user interface
    /// for viewing a report produced by cognex applications.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This window supports the following view behaviors:
    /// <list type="table">
    /// <listheader><term>Behavior</term><description>Description</description></listheader>
    /// <item><term>Cognex.Mvvm.Wpf.Behaviors.RelayCommand._CommandEvent</term>
    /// <description>
    /// Any <see cref="Button"/> object in the <see cref="System.Windows.Visual"/>
    /// tree that has the <see cref="System.Windows.RoutedEventHandler"/> (for
    /// "Click"), the <see cref="DependencyProperty"/> named "Command" attached,
    /// and a value assigned to that property of type
    /// <see cref="ICommand"/>, typically a <see cref="RelayCommand"/> instance,
    /// will have that command invoked upon that type of event being fired by
    /// the <see cref="Button"/>.
    /// </description>
    /// </item>
    /// <item><term>Cognex.Mvvm.Wpf.Behaviors.QueryStatus._QueryStatus</term>
    /// <description>
    /// Use this behavior identifier to add a callback to this view for when a
    /// command for which this window has registered (see
    /// <see cref="QueryStatusEventArgs.RegisterViewType"/>) is to be queried for
    /// status (see <see cref="QueryStatusEventArgs.UpdateStatus"/>).
    /// </description>
    /// </item>
    /// </list>
    /// </para>
    /// <para>
    /// This window also behaves normally as a <see cref="Window"/>. And, being
    /// a child of <see cref="BaseViewModelWindow"/>, it also behaves as a model/view
    /// (MVVM) view and can be executed using
    /// <see cref="WindowUtilities.DisplayWindow(object, IWeakReferenceContainer, Window, WindowStartupLocation)"/>.
    /// </para>
    /// </remarks>
    public partial class ReportWindow : BaseViewModelWindow, IViewFor<ReportViewModel>
    {
    }
}
