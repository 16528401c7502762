using System.Windows;
using System.Windows.Controls;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Interfaces;

namespace Cognex.InSight.Spreadsheet.AutoLearn.WPF.Controls
{
    /// <summary>
    /// Interaction logic for ModelHealthControl.xaml
    /// </summary>
    public partial class ModelHealthControl : UserControl
    {
        /// <summary>
        /// Automation id used by UI tests to locate the health progress bar.
        /// </summary>
        public static string ModelHealthBarAid = "ModelHealthControl_ProgressBar";

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelHealthControl"/> class.
        /// </summary>
        public ModelHealthControl()
        {
            this.InitializeComponent();
            this.DataContextChanged += ModelHealthControl_DataContextChanged;
        }

        /// <summary>
        /// Gets the IModelHealthViewModel.
        /// </summary>
        /// <value>The context.</value>
        public IModelHealthViewModel Context { get; private set; }

        /// <summary>
        /// Handles the DataContextChanged event of the ModelHealthControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ModelHealthControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A direct cast; a data context that does not implement IModelHealthViewModel throws,
            // and null leaves Context null.
            Context = (IModelHealthViewModel)DataContext;
        }
    }
}
