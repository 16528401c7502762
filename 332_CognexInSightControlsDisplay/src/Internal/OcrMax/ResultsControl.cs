/*
 * Shows one OCR run's overall status and a per-character grid, acting as the view that a
 * ResultsController fills in. The constructor creates the bound row list and the controller.
 * OnLoad binds the grid to that list and relabels its columns. Initialize must then be called with
 * the font so the controller can push StatusText and CharacterResults, and each pushed string
 * array becomes one ResultItem row.
 */
using System;
using Cognex.Extensions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// User control representing the results of an OCR Max run
    /// </summary>
    internal partial class ResultsControl : UserControl, IOcrMaxResultsView
    {
        /// <summary>
        /// Create a new instance of the ResultsControl.
        /// </summary>
        public ResultsControl()
        {
            InitializeComponent();

            mItems = new BindingList<ResultItem>();
            mController = new ResultsController(this);
        }

        /// <summary>
        /// Do post load initialization.
        /// </summary>
        /// <param name="e">EventArgs associated with this event.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            listCharResults.SetPropertiesToList(false);
            listCharResults.UseSmallStyleGridView();

	        listCharResults.ShowColumnHeaders = true;
	        // Binding generates one column per public ResultItem property, named after that
	        // property; the header lookups below depend on those names.
	        listCharResults.DataSource = mItems;
	        
            listCharResults.Columns[@"Character"].HeaderText = InSightDisplay.Char;
            listCharResults.Columns[@"Status"].HeaderText = InSightDisplay.Status;
            listCharResults.Columns[@"Score"].HeaderText = InSightDisplay.Score;
            listCharResults.Columns[@"ConfusedWith"].HeaderText = InSightDisplay.Confused_With;
            listCharResults.Columns[@"ConfusionScore"].HeaderText = InSightDisplay.Confusion_Score;

            listCharResults.BestFitColumns();
        }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        public void Initialize(OcrMaxFont fontEditor)
        {
            mController.Initialize(fontEditor);
        }

        /// <summary>
        /// Sets the InSight
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

	    /// <summary>
	    /// Sets the Display
	    /// </summary>
	    public SolmetorInSightDisplay Display
	    {
		    get { return mController.Display; }
		    set { mController.Display = value; }
	    }

	    /// <summary>
        /// Sets the status text
        /// </summary>
        public string StatusText
        {
            set { txtStatus.Text = value; }
        }

        /// <summary>
        /// Sets the character results.
        /// </summary>
        public List<string[]> CharacterResults
        {
            set
            {
                // DeferRefresh holds grid repainting until it is disposed, so the clear and refill
                // redraw once. A null list makes Select throw ArgumentNullException.
                using (this.listCharResults.DeferRefresh()) 
                {
                    this.mItems.Clear();
                    this.mItems.AddRange(value.Select(d => new ResultItem(d)));
                }                
            }
        }

        #region Private Classes

        private class ResultItem
        {
			public string Character { get; set; }
	        public string Status { get; set; }
	        public string Score { get; set; }
	        public string ConfusedWith { get; set; }
	        public string ConfusionScore { get; set; }

            /// <summary>
            /// Setters are listed in column order, and every property starts as an empty string so
            /// cells without data show blank.
            /// </summary>
            public ResultItem()
            {
                setters = new List<Action<string>>
                {
                    (x => this.Character = x),
                    (x => this.Status = x),
                    (x => this.Score = x),
                    (x => this.ConfusedWith = x),
                    (x => this.ConfusionScore = x)
                };

                foreach (var f in setters)
                {
                    f(string.Empty);
                }
            }

            /// <summary>
            /// Assigns by position: {"A","Read"} sets Character and Status and leaves the other
            /// three empty. More than five entries make setters[i] throw
            /// ArgumentOutOfRangeException.
            /// </summary>
            public ResultItem(string[] data)
                : this()
            {
                for (int i = 0; i < data.Length; i++)
                {
                    var f = setters[i];
                    f(data[i]);
                }
            }

            private readonly List<Action<string>> setters;
        }

        #endregion

        /// <summary>
        /// Explicit interface member that lets the controller queue work on this control's UI
        /// thread through Control.BeginInvoke.
        /// </summary>
        System.IAsyncResult IOcrMaxResultsView.BeginInvoke(Delegate method)
        {
            return this.BeginInvoke(method);
        }

        private BindingList<ResultItem> mItems;
        private readonly ResultsController mController;
    }
}
