using Cognex.Mvvm;
namespace Cognex.Designer.InSight.IDE.Charts
{
    using System;
    using System.Collections.Generic;

    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.ViewModels;
    using Cognex.InSight.Remoting.Serialization;

    /// <summary>
    /// ViewModel for all Charts in a Spreadsheet Tool
    /// </summary>
    internal class ChartsViewModel : BaseViewModel, IDisposable
    {
        /// <summary>
        /// Stores the current displayed InSightDisplay object
        /// </summary>
        private SolmetorInSightDisplay _currentDisplay;

        /// <summary>
        /// The PrevPropertySheetViewUrl.
        /// </summary>
        private string _prevPropertySheetViewUrl;

        /// <summary>
        /// The unselecting.
        /// </summary>
        private bool _unselecting;

        /// <summary>
        /// Gets a collection of ChartViewModel objects that contain relevant chart data
        /// Setter raises a PropertyChanged event
        /// </summary>
        public List<ChartViewModel> Charts
        {
            get
            {
                return this._charts;
            }

            set
            {
                this._charts = value;
                this.FirePropertyChanged(nameof(Charts));
            }
        }

        /// <summary>
        /// The list of charts.
        /// </summary>
        private List<ChartViewModel> _charts;

        /// <summary>
        /// The selected chart.
        /// </summary>
        private int selectedChartIndex;

        /// <summary>
        /// Gets and sets the index of the currently selected chart
        /// Setter raises a PropertyChanged event
        /// </summary>
        public int SelectedChartIndex
        {
            get
            {
                return this.selectedChartIndex;
            }

            set
            {
                // Stored before HighlightNextChart runs, because that method reads the index back
                // through the property.
                this.selectedChartIndex = value;

                // Skipped while _unselecting is set, so a selection made by code does not move the
                // display's current cell.
                this.HighlightNextChart();

                // Used by the view to stay updated with which chart the user selects.
                // Not needed for the properties to work, but is
                // used to update the view
                this.FirePropertyChanged("SelectedChart");
            }
        }

        /// <summary>
        /// The selected chart name.
        /// </summary>
        private string selectedChartName;

        /// <summary>
        /// Gets the selected chart name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.selectedChartName;
            }

            set
            {
                this.selectedChartName = value;

                this.FirePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Sets the new InSightDisplay, resets the last seen results
        /// and refreshes the charts
        /// </summary>
        /// <param name="display">
        /// The display.
        /// </param>
        public void SetDisplay(SolmetorInSightDisplay display)
        {
            // Clear any alread existing InSightDisplay or Results
            if (this._currentDisplay != null)
            {
                // Remove the result changed and current cell event from the display
                this._currentDisplay.CurrentCellChanged -= this.HandleCurrentCellChanged;
                // Handlers are removed from the old display before the new one is attached, so a
                // replaced display cannot keep refreshing this panel.
                if (this._currentDisplay.InSight != null)
                {
                    // Remove the ResultsChanged handler
                    this._currentDisplay.InSight.ResultsChanged -= this.HandleResultChange;
                }
            }

            // Reset the string 
            this._prevPropertySheetViewUrl = string.Empty;

            this._currentDisplay = display;
            if (this._currentDisplay != null)
            {
                // Listen for when we cycle to a new cell
                this._currentDisplay.CurrentCellChanged += this.HandleCurrentCellChanged;
                if (this._currentDisplay.InSight != null)
                {
                    // We want to listen for when the results are loaded so we
                    // can refresh the charts
                    this._currentDisplay.InSight.ResultsChanged += this.HandleResultChange;
                }
            }

            // Runs even when display is null, which empties Charts through the no-results branch.
            this.RefreshCharts();
        }

        /// <summary>
        /// Updates the current list of charts and creates a list of charts that
        /// have relevant chart data.
        /// </summary>
        internal void RefreshCharts()
        {
            Dictionary<string, SpreadsheetToolChart> foundCharts = null;
            var newCharts = new List<ChartViewModel>();

            // With no display, no InSight or no results, the list is emptied and the URL reset so
            // the next results trigger a rebuild.
            if (this._currentDisplay?.InSight?.Results == null)
            {
                this._prevPropertySheetViewUrl = string.Empty;
                this.Charts = new List<ChartViewModel>();
                return; // If there are no results do not look for charts
            }

            // Only update the list of charts if we have new results
            if (SvgChartHelper.ShouldShowPropertySheetChart(this._currentDisplay.InSight))
            {
                var propSheet = this._currentDisplay.InSight.PropSheet;
                // An unchanged property sheet URL means the list would come out the same, so the
                // current list and selection are kept.
                if (propSheet.LastPropertySheetView.Url == this._prevPropertySheetViewUrl)
                {
                    return;
                }

                // The property sheet URL and the results URL share one field, so moving between
                // the two modes always counts as a change.
                this._prevPropertySheetViewUrl = propSheet.LastPropertySheetView.Url;
                foundCharts = SvgChartHelper.FindCharts(this._currentDisplay.InSight, propSheet.LastPropertySheetView, this.Name);
            }
            else
            {
                var results = this._currentDisplay.InSight.Results;
                if (results.ResultsUrl == this._prevPropertySheetViewUrl)
                {
                    return;
                }

                this._prevPropertySheetViewUrl = results.ResultsUrl;
                foundCharts = SvgChartHelper.FindCharts(this._currentDisplay.InSight, this.Name);
            }

            // foundCharts is set in both branches above, so it is not null here.
            foreach (var foundChart in foundCharts.Values)
            {
                var chart = new ChartViewModel(foundChart);

                newCharts.Add(chart);
            }

            // Update our list of filtered charts
            this.Charts = newCharts;

            // Keep the chart of the current cell selected if there is one
            if (this.CheckCurrentCellChartShowing())
            {
                return;
            }

            // Update our drop down list, and auto select the first chart
            try
            {
                // Set so that selecting chart 0, or -1 for an empty list, does not move the
                // display's current cell.
                this._unselecting = true;
                this.SelectedChartIndex = this._charts.Count > 0 ? 0 : -1;
            }
            finally
            {
                this._unselecting = false;
            }
        }

        /// <summary>
        /// Moves the current cell of the display to the cell of the selected chart
        /// </summary>
        /// <returns>
        /// True if the current cell was moved. False if we are unselecting, if
        /// there is no selected chart, or if its cell is already the current cell
        /// </returns>
        private bool HighlightNextChart()
        {
            string newCurrentCell;
            
            // -1 means no selection; the Charts.Count check keeps the index from being used on an
            // empty list.
            if (!this._unselecting && this.Charts.Count != 0 && this.SelectedChartIndex >= 0)
            {
                newCurrentCell = this.Charts[this.SelectedChartIndex].CellLocation;

                // Returns early when the chart's cell is already current, which avoids a needless
                // cell change and event.
                if (!(newCurrentCell != this._currentDisplay.CurrentCell.ToString()))
                {
                    return false;
                }
                
                try
                {
                    // Setting CurrentCell raises CurrentCellChanged; the flag makes
                    // CheckCurrentCellChartShowing ignore it so the selection does not echo back.
                    this._unselecting = true;
                    this._currentDisplay.CurrentCell = SolmetorCellLocation.Parse(newCurrentCell);

                }
                finally
                {
                    this._unselecting = false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Refreshes the charts when the results change
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void HandleResultChange(object sender, EventArgs e)
        {
            // RefreshCharts compares URLs itself, so repeated results events with the same URL
            // cost nothing.
            this.RefreshCharts();
        }

        /// <summary>
        /// Selects the chart of the new current cell
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void HandleCurrentCellChanged(object sender, EventArgs e)
        {
            this.CheckCurrentCellChartShowing();
        }

        /// <summary>
        /// Selects the chart that belongs to the current cell of the display.
        /// </summary>
        /// <returns>
        /// True if a chart of the current cell was selected, otherwise false.
        /// </returns>
        private bool CheckCurrentCellChartShowing()
        {
            // Returns during a selection made by code, which stops the SelectedChartIndex and
            // CurrentCell updates from calling each other.
            if (this._unselecting)
            {
                return false;
            }

            var currentCell = this._currentDisplay.CurrentCell.ToString();

            for (var index = 0; index < this.Charts.Count; index++)
            {
                // Skips charts in other cells; with two charts in one cell the first match wins.
                if (this.Charts[index].CellLocation != currentCell)
                {
                    continue;
                }

                try
                {
                    // Stops the index setter from moving the current cell back to where it already
                    // is.
                    this._unselecting = true;
                    this.SelectedChartIndex = index;
                }
                finally
                {
                    this._unselecting = false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Detaches from the current display
        /// </summary>
        public void Dispose()
        {
            // Unhooks the events and leaves Charts as an empty list.
            this.SetDisplay(null);
        }
    }
}
