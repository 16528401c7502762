/*
 * Menu action that brings up the Charts tool window, either on demand or by itself when the active
 * spreadsheet's results change. On each change of the current document it moves its ResultsChanged
 * subscription from the old spreadsheet editor's display to the new one. When results arrive, it
 * records a results URL under the spreadsheet block's name. Only when that URL differs from the
 * one stored for the block does it ask SvgChartHelper whether a property sheet chart is wanted and
 * present, and then it opens the window.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Charts;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.InSight.IDE.Actions.View
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [Export(typeof(IMenuAction))]
    class ShowChartsAction : MenuActionBase
    {
        /// <summary>
        /// Supplies the current document and opens tool windows.
        /// </summary>
        readonly IDocumentManager documentManager;
        /// <summary>
        /// The editor whose display currently has OnResultsChanged attached; null when the active
        /// document is not a SpreadsheetEditor.
        /// </summary>
        SpreadsheetEditor cachedSpreadsheetEditor;

        /// <summary>
        /// Maps a spreadsheet block name to the results URL last seen for it, so repeated results
        /// for the same URL do not reopen the window.
        /// </summary>
        readonly Dictionary<string, string> resultGridToChartMapping;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [ImportingConstructor]
        public ShowChartsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        {
            this.documentManager = documentManager;

            Path = Cognex.Designer.InSight.IDE.Menus.ExtendableMenus.Charts;

            ActionType = ActionType.AdvancedToggle;

            this.resultGridToChartMapping = new Dictionary<string, string>();

            // Subscribing here makes every later switch of active document retarget the
            // ResultsChanged handler.
            documentManager.CurrentDocumentChanged += OnCurrentDocumentChanged;
            PutSeparatorAfterItem = true;
            Position = 0.5;
            DisplayName = Resources._Charts;
            ToolTip = Resources.Charts;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCurrentDocumentChanged(object sender, EventArgs e)
        {
            // Detach from the previous editor before following the new document
            var previousDisplay = this.cachedSpreadsheetEditor?.Display;
            // Unsubscribing first keeps an old editor's results from triggering charts after
            // another document becomes active.
            if (previousDisplay != null)
            {
                this.cachedSpreadsheetEditor.Display.ResultsChanged -= OnResultsChanged;
            }

            // A non-spreadsheet document leaves the cache null, so OnResultsChanged returns early
            // until a spreadsheet is active again.
            this.cachedSpreadsheetEditor = documentManager.CurrentDocument as SpreadsheetEditor;

            var display = this.cachedSpreadsheetEditor?.Display;
            if (display != null)
            {
                this.cachedSpreadsheetEditor.Display.ResultsChanged += OnResultsChanged;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnResultsChanged(object sender, EventArgs e)
        {
            // This guard lets ShowChartsIfNeeded use the cached editor without its own null check.
            if (this.cachedSpreadsheetEditor == null)
            {
                return;
            }

            string resultsUrl = SvgChartHelper.GetResultsUrl(this.cachedSpreadsheetEditor.InSight);
            string blockName = this.cachedSpreadsheetEditor.SpreadsheetBlock.Name;

            string previousUrl;
            // When the block has no entry, previousUrl comes back null, so a null results URL for
            // an unseen block returns at the next check and is never stored.
            bool hasEntry = this.resultGridToChartMapping.TryGetValue(blockName, out previousUrl);
            if (resultsUrl == previousUrl)
            {
                return;
            }

            // The indexer replaces the stored URL for a known block; Add is used only when
            // TryGetValue found none, so it cannot throw on a duplicate key.
            if (hasEntry)
            {
                this.resultGridToChartMapping[blockName] = resultsUrl;
            }
            else
            {
                this.resultGridToChartMapping.Add(blockName, resultsUrl);
            }

            ShowChartsIfNeeded();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowChartsIfNeeded()
        {
            // The window opens only if the chart should be shown and the sheet contains one;
            // otherwise the URL is still recorded and nothing opens.
            if (SvgChartHelper.ShouldShowPropertySheetChart(this.cachedSpreadsheetEditor.InSight) &&
                SvgChartHelper.ContainsPropertySheetChart(this.cachedSpreadsheetEditor.InSight))
            {
                // OnExecute ignores its argument, so null is enough here.
                OnExecute(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnExecute(object obj)
        {
            documentManager.ShowToolWindow(Cognex.Designer.InSight.IDE.Menus.ExtendableMenus.Charts);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool CanExecute(object obj)
        {
            // The menu item is never disabled by this class.
            return true;
        }
    }
}
