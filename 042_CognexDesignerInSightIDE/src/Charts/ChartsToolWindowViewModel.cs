/*
 * Keeps the charts tool window tied to whichever spreadsheet editor is the current document. Each
 * change of current document goes to SetSpreadsheetEditor, which swaps in a results provider for
 * that editor's spreadsheet block and points the chart display service at the editor's display.
 * The BlockResultsProvider setter owns the provider's lifetime: it unsubscribes from and disposes
 * the old one before taking the new one. Each ResultsChanged event from the provider only asks the
 * display service to refresh. Dispose detaches from the document manager and then clears the
 * provider and display.
 */
using Cognex.Mvvm;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.Charts
{
	internal class ChartsToolWindowViewModel : BaseViewModel, IDisposable
	{
		private readonly IDocumentManager _documentManager;

		private readonly IResultProviderFactory _resultsProviderFactory;

		private readonly IChartsDisplayService _chartsDisplayService;

		private IBlockResultsProvider _blockResultsProvider;

		/// <summary>
		/// Every assignment, including null, first detaches and disposes the provider held so far,
		/// so the view model owns each provider it stores.
		/// </summary>
		private IBlockResultsProvider BlockResultsProvider
		{
			get
			{
				return this._blockResultsProvider;
			}
			set
			{
				if (this._blockResultsProvider != null)
				{
					this._blockResultsProvider.ResultsChanged -= this.BlockResultsProvider_ResultsChanged;
					this._blockResultsProvider.Dispose();
				}
				this._blockResultsProvider = value;
				if (this._blockResultsProvider != null)
				{
					this._blockResultsProvider.ResultsChanged += this.BlockResultsProvider_ResultsChanged;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChartsToolWindowViewModel(IDocumentManager documentManager, IResultProviderFactory resultsProviderFactory, IChartsDisplayService chartsDisplayService)
		{
			this._documentManager = documentManager;
			this._resultsProviderFactory = resultsProviderFactory;
			this._chartsDisplayService = chartsDisplayService;
			// This subscription lasts until Dispose removes it, so every document switch reaches
			// SetSpreadsheetEditor.
			this._documentManager.CurrentDocumentChanged += this.DocumentManager_CurrentDocumentChanged;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentManager_CurrentDocumentChanged(object sender, EventArgs e)
		{
			object currentDocument;
			if (this._documentManager == null)
			{
				currentDocument = null;
			}
			else
			{
				currentDocument = this._documentManager.CurrentDocument;
			}
			// A current document that is not a SpreadsheetEditor becomes null here, which clears
			// the provider and the display control.
			this.SetSpreadsheetEditor(currentDocument as SpreadsheetEditor);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BlockResultsProvider_ResultsChanged(object sender, EventArgs e)
		{
			this._chartsDisplayService.Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetSpreadsheetEditor(SpreadsheetEditor spreadsheetEditor)
		{
			// An editor without a SpreadsheetBlock gets no provider, but its Display is still
			// passed on below.
			if (spreadsheetEditor?.SpreadsheetBlock != null)
			{
				IResultProviderFactory resultsProviderFactory = this._resultsProviderFactory;
				object value;
				if (resultsProviderFactory == null)
				{
					value = null;
				}
				else
				{
					value = resultsProviderFactory.CreateResultsProviderFor(spreadsheetEditor.SpreadsheetBlock);
				}
				// If the factory is null, the cast of null stores no provider, and the previous
				// one is still disposed.
				this.BlockResultsProvider = (IBlockResultsProvider)value;
			}
			else
			{
				this.BlockResultsProvider = null;
			}
			// This runs in both branches, so the display control always follows the editor, with
			// null when the editor is null.
			this._chartsDisplayService.SetDisplayControl(spreadsheetEditor?.Display);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			if (this._documentManager != null)
			{
				this._documentManager.CurrentDocumentChanged -= this.DocumentManager_CurrentDocumentChanged;
			}
			// Passing null disposes the provider and detaches the display; the next assignment
			// finds the field already null and does nothing.
			this.SetSpreadsheetEditor(null);
			this.BlockResultsProvider = null;
		}
	}
}
