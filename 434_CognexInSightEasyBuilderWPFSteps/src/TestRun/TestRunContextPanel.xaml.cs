/*
 * Code-behind for a WPF user control that keeps a typed reference to its data context when that
 * context is a TestRunStepViewModel, and offers a PropertyChanged event for change notification.
 */
namespace Cognex.InSight.EasyBuilder.WPF.Steps.TestRun
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.InSight.EasyBuilder.ViewModels;
    using Cognex.InSight.EasyBuilder.ViewModels.Steps.TestRun;

    /// <summary>
    /// Interaction logic for TestRunContextPanel.xaml
    /// </summary>
    public partial class TestRunContextPanel : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Null when the DataContext is null or of another type, because it is assigned with an as
        /// cast.
        /// </summary>
        private TestRunStepViewModel? viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunContextPanel"/> class.
        /// </summary>
        public TestRunContextPanel()
        {
            using (SolmetorTraceEzb.Info.TraceFunction())
            {
                this.InitializeComponent();
                this.Loaded += (c, d) => { };
                this.DataContextChanged += (c, d) =>
                {
                    _ = this.viewModel;
                    // Runs on every DataContext change, so a rebind to a non-matching context
                    // clears the field instead of keeping the old model.
                    this.viewModel = this.DataContext as TestRunStepViewModel;
                    _ = this.viewModel;
                };
            }
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler? PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // Copied to a local so the null check and the call use the same handler.
            var handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
