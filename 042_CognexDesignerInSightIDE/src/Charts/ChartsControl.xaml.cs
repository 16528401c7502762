using System;
using System.Windows.Controls;

using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight.IDE.Charts
{
    /// <summary>
    /// Interaction logic for ChartsControl.xaml
    /// </summary>
    public partial class ChartsControl : UserControl, IChartsDisplayService, IDisposable
    {
        private readonly ChartsViewModel _viewModel;

        /// <inheritdoc />
        public void Dispose()
        {
            // Detaches the view model from the display's cell and results events so the display no
            // longer calls into this panel.
            this._viewModel.Dispose();
        }

        /// <inheritdoc />
        public void Refresh()
        {
            // Re-reads the charts only if the results or property sheet URL has changed since the
            // last refresh.
            this._viewModel.RefreshCharts();
        }

        /// <summary>
        /// Sets the SolmetorInSightDisplay.
        /// </summary>
        /// <param name="display">Solmetor In Sight Display attached to the control.</param>
        /// <returns>Nothing.</returns>
        public void SetDisplayControl(SolmetorInSightDisplay display)
        {
            this._viewModel.SetDisplay(display);
        }
    }
}
