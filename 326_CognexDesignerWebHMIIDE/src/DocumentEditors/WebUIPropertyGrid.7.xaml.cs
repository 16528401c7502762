/*
 * Shows the active web UI editor's current selection in the property grid and turns grid edits
 * into commands on that editor's queue. Switching editors replaces a throttled selection
 * subscription and refreshes the grid at once.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
	internal partial class WebUIPropertyGrid : EditorContent
	{
		private WebUIDocumentEditor _webUIDocumentEditor;
		private IDisposable _refreshSub;
		private WebElementSelector _selector;
		private object propertyObject;
		/// <summary>
		/// Set while a selection is being applied, so a nested call returns at once instead of
		/// re-entering.
		/// </summary>
		private bool _updating;

		protected override void OnEditorChanged()
		{
			if (_webUIDocumentEditor != null)
			{
				_refreshSub?.Dispose();
				_refreshSub = null;
			}

			_webUIDocumentEditor = ActiveEditor as WebUIDocumentEditor;

			if (_webUIDocumentEditor != null)
			{
				_selector = _webUIDocumentEditor.WebElementSelector;
				// Throttle keeps only the last selection event after 0.1 s of quiet, and ObserveOn
				// delivers it on the subscribing thread's dispatcher.
				_refreshSub = Observable
					.FromEventPattern(h => _selector.SelectionChanged += h, h => _selector.SelectionChanged -= h)
					.Throttle(TimeSpan.FromSeconds(0.1))
					.ObserveOn(DispatcherScheduler.Current)
					.Subscribe(e => OnSelectionChanged(e.Sender, e.EventArgs));
			}

			// Refreshes at once for the new editor, or clears the grid when it is not a web UI
			// editor.
			OnSelectionChanged(null, EventArgs.Empty);
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			if (_updating)
			{
				return;
			}

			_updating = true;

			if (sender is WebPage)
			{
				SetProperties(null);
			}
			else if (_webUIDocumentEditor != null)
			{
				// When more than one element is selected, the whole array is shown; otherwise the
				// single selection is shown.
				if (_selector.Multiple.Length > 1)
				{
					SetProperties(_selector.Multiple);
				}
				else
				{
					SetProperties(_selector.Single);
				}
			}
			else
			{
				SetProperties(null);
			}

			_updating = false;
		}

		private void SetProperties(object o)
		{
			// Objects are compared by reference, so reselecting the same non-null object skips the
			// grid refresh.
			if (propertyObject == null || propertyObject != o)
			{
				propertyObject = o;
				UpdateProperties();
			}
		}

		private void UpdateProperties()
		{
			pGridTwo.SelectedObject = propertyObject;
		}

		private void OnSetPropertyOverride(object o, string property, object value)
		{
			ICommand command = null;
			// Only component arrays, or a single component with a Handle, become commands; any
			// other edit is dropped.
			if (o is IApplicationComponent[] ||
				(o is IApplicationComponent component && component.Handle != null))
			{
				command = new SetPropertyCommand(o, property, value);
			}

			if (command != null)
			{
				((DocumentEditor)ActiveEditor).Queue.AppendNewCommand(command);
			}
		}

		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);
			pGridTwo.SetPropertyOverride = OnSetPropertyOverride;
		}
	}
}
