/*
 * Code-behind for a restart dialog that shows a RestartViewModel. It also holds one shared string
 * that the static constructor sets once by passing a fixed byte table to StringEncryptor.SDecode.
 * The instance constructor only loads the window's markup.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows;

using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

/// <summary>
/// Interaction logic for Restart windows.
/// </summary>
public partial class RestartWindow: BaseViewModelWindow, IViewFor<RestartViewModel> {
    /// <summary>
    /// Set by the static constructor. It is internal, so other types in this assembly can read it
    /// without creating a window.
    /// </summary>
    internal static string RestartWindowAid;

    /// <summary>
    /// The runtime runs this once, before the first RestartWindow is created or any static member
    /// of the class is used.
    /// </summary>
    static RestartWindow() {
        RestartWindowAid = StringEncryptor.SDecode(new byte[] { 115,62,166,193,35,70,34,2,182,94,123,82,102,17,64,111,88,224,154,91,189,69,11,73,189,67,30,155,183,104,243,210,0,28,11,1,19,254,11,4,22,29,19,34,1,34,124,0,10,111,0,27,104,28,2,1,254,8,1,1,35,130,146,68,32,24,4,17,136,195,130,223,131,204,191,172,97,202,109,148,215,116,84,179,248 });
    }

    public RestartWindow() {
        this.InitializeComponent();
    }

    /// <summary>
    /// ViewModel for the dialog.
    /// </summary>
    protected RestartViewModel ViewModelInstance =>
        this.ViewModel as RestartViewModel;
}
