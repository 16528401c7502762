using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Launcher.Controls.ViewModel;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Launcher.Controls
{
    /// <summary>
    /// Interaction logic for ToolsListControl.xaml
    /// </summary>
    public partial class ToolsListControl : UserControl
    {
        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="ToolsListControl"/> class.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolsListControl()
        {
            // Builds the elements declared in ToolsListControl.xaml; it must run before any named
            // element of the control is touched.
            this.InitializeComponent();
        }
        #endregion

        #region Properties

        /// <summary>
        /// ViewModel property.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel",
            typeof(ToolsListViewModel),
            typeof(ToolsListControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the View Model.
        /// </summary>
        public ToolsListViewModel ViewModel
        {
            // ViewModel is backed by ViewModelProperty, so a binding or style can set it as well
            // as code; it stays null until something assigns it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ToolsListViewModel)this.GetValue(ViewModelProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.SetValue(ViewModelProperty, value); }
        }
        #endregion
    }
}
