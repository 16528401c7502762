/*
 * Turns the font's latest OCR results into the overall status text and into rows of five strings
 * for a results view. Initialize stores the font, fills the view at once and then subscribes to
 * CharacterResultsChanged. Each change refreshes the view again, and the refresh is marshalled
 * onto the UI thread when the event is raised on another thread. InSight and Display are only
 * stored and returned here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using static Cognex.InSight.Internal.OcrMaxFont.OcrMaxResults;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// Controller for the ResultsControl
    /// </summary>
    public class ResultsController
    {
        /// <summary>
        /// Create a new instance of ResultsController
        /// </summary>
        /// <param name="view">The view</param>
		public ResultsController(IOcrMaxResultsView view)
        {
            mView = view;
        }

        /// <summary>
        /// Initializes the controller.
        /// </summary>
        public void Initialize(OcrMaxFont fontEditor)
        {
            // Subscribes after the first fill. Each further call adds another handler, so results
            // would be pushed once for each call.
            mFont = fontEditor;

            UpdateResults();

            mFont.CharacterResultsChanged += mFont_CharacterResultsChanged;
        }

        /// <summary>
        /// InSight that this controller is associated with.
        /// </summary>
        public SolmetorInSight InSight { get; set; }

		/// <summary>
		/// InSightDisplay that this controller is associated with.
		/// </summary>
		public SolmetorInSightDisplay Display { get; set; }

		private void UpdateResults()
        {
            // With no results, the view keeps whatever it showed before.
            if (mFont.Results == null)
                return;

            // Only Passed shows the pass text; every other overall status shows the failed text.
            mView.StatusText = mFont.Results.Status == OverallStatus.Passed ? InSightDisplay.OcrMaxResultsPass : InSightDisplay.OcrMaxResultsFailed;

            var charResults = new List<string[]>();

            foreach (var result in mFont.Results.CharactersResults)
            {
                // Stays empty for any character status not listed below.
                string status = string.Empty;
                switch (result.Status)
                {
                    case CharacterStatus.Passed:
                        status = InSightDisplay.OcrMaxResultsRead;
                        break;
                    case CharacterStatus.Failed:
                        status = InSightDisplay.OcrMaxResultsFailed;
                        break;
                    case CharacterStatus.Confused:
                        status = InSightDisplay.OcrMaxResultsConfused;
                        break;
                    case CharacterStatus.ConfusedMismatch:
                        status = InSightDisplay.OcrMaxResultsConfusedMismatch;
                        break;
                    case CharacterStatus.Ignored:
                        status = InSightDisplay.OcrMaxResultsIgnored;
                        break;
                    case CharacterStatus.Mismatch:
                        status = InSightDisplay.OcrMaxResultsMismatch;
                        break;
                    case CharacterStatus.NoRead:
                        status = InSightDisplay.OcrMaxResultsNotFound;
                        break;
                    case CharacterStatus.FailedValidation:
                        status = InSightDisplay.OcrMaxResultsValidationFailed;
                        break;
                }

                // Order must match ResultItem's setters: character, status, score, confused-with,
                // confusion score. The "#.0" format keeps one decimal and no leading zero, so
                // 87.34 becomes "87.3" and 0.5 becomes ".5".
                string[] cr = new string[]
                {
                    result.PrimaryCharacter.ToString(),
                    status,
                    result.PrimaryScore.ToString("#.0"),
                    result.SecondaryCharacter.ToString(),
                    result.SecondaryScore.ToString("#.0")                    
                };
                charResults.Add(cr);
            }

            mView.CharacterResults = charResults;
        }

        /// <summary>
        /// Off the UI thread, the update is queued with BeginInvoke and runs later, so its
        /// exceptions escape this catch. On the UI thread it runs directly, and any exception is
        /// swallowed.
        /// </summary>
        private void SafeUpdateResults()
        {
            try
            {
                if (mView.InvokeRequired)
                {
                    mView.BeginInvoke(new MethodInvoker(UpdateResults));
                }
                else
                {
                    UpdateResults();
                }
            }
            catch
            {
                // The UI disappeared, and so did we, still, there was a change.
            }
        }

        /// <summary>
        /// The event may arrive on any thread, so the update goes through the thread check.
        /// </summary>
        private void mFont_CharacterResultsChanged(object sender, EventArgs e)
        {
            SafeUpdateResults();
        }

        private readonly IOcrMaxResultsView mView;
        private OcrMaxFont mFont;
    }
}
