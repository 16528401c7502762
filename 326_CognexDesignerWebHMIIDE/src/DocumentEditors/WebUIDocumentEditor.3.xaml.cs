using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    internal partial class WebUIDocumentEditor : DocumentEditor
	{
		private DevEnvMode currentMode;

		/// <summary>Occurs when the document is loaded</summary>
		public event EventHandler DocumentLoaded;

		/// <summary>Gets a value indicating whether the document is loaded</summary>
		public bool IsDocumentLoaded { get; private set; }

		/// <summary>Gets or sets if the grid should be shown in the browser</summary>
		public static bool ShowGrid { get; set; }

		/// <summary>Gets the web browser selector</summary>
		public WebElementSelector WebElementSelector { get; private set; }

		/// <summary>Gets web browser</summary>
		public IWebEditor WebEditor => webEditor;

		/// <summary>Enables or disables the editor for the new <see cref="DevEnvMode"/></summary>
		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			// Stored so WebEditorStartupCompleted can reapply the mode once the web editor has
			// finished starting.
			currentMode = args.Mode;
			bool enableAll = args.Mode != DevEnvMode.Simulating;

			this.IsEnabled = enableAll;

			if (webEditor != null)
			{
				webEditor.Enabled = enableAll;
			}
		}

		/// <summary>Sets the subject</summary>
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();

			if (Subject == null)
			{
				return;
			}

			// Handlers are detached first, so setting the subject again does not attach them
			// twice; Remove detaches them.
			webEditor.StartupCompleted -= WebEditorStartupCompleted;
			webEditor.ZoomChanged -= WebEditorZoomChanged;
			webEditor.StartupCompleted += WebEditorStartupCompleted;
			webEditor.ZoomChanged += WebEditorZoomChanged;

			var page = (WebPage)Subject;
			webEditor.Source = page.URI;
			webEditor.Page = page;
		}

		/// <summary>Renames the associated Page document.</summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		protected override void ComponentHandleNameChanged(object sender, EventArgs e)
		{
			base.ComponentHandleNameChanged(sender, e);

			// Before startup completes the page cannot take property updates, so the source and
			// page are assigned again instead.
			if (IsDocumentLoaded)
			{
				string shortName = ((Handle)((IApplicationComponent)Subject)?.Handle)?.ShortName;
				// A null or empty short name leaves the shown page path unchanged.
				if (!string.IsNullOrEmpty(shortName))
				{
					this.webEditor.SetPageProperty(
						PropertyReferences.PagePath,
						((Handle)((IApplicationComponent)Subject)?.Handle)?.ShortName);
				}
			}
			else
			{
				var page = (WebPage)Subject;
				webEditor.Source = page.URI;
				webEditor.Page = page;
			}
		}

		private void WebEditorZoomChanged(object sender, ZoomChangedEventArgs e)
		{
			lblZoom.Content = string.Format(Resources.ZoomPercentageFormatString, e.Level*100);
			// Setting the slider raises ZoomValueChanged, which sends the same index back through
			// SetZoomIndex.
			zoom.Value = e.Index;
		}

		private void WebEditorStartupCompleted(object sender, EventArgs e)
		{
			this.IsEnabled = true;

			// Call OnDevEnvModeChanged to configure controls on first load. This makes sure the controls are properly initialized.
			OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(currentMode, DevEnvMode.Editing));

			webEditor.ShowGrid = ShowGrid;

			IsDocumentLoaded = true;
			DocumentLoaded?.Invoke(this, e);
		}

		/// <summary>Remove the view and perform any client required tasks.</summary>
		public override void Remove()
		{
			// Remove expects WebElementSelector to be set; it throws if it is still null.
			WebElementSelector.Dispose();

			webEditor.StartupCompleted -= WebEditorStartupCompleted;
			webEditor.ZoomChanged -= WebEditorZoomChanged;

			// The page is cleared before disposal, and the field is nulled afterwards so later
			// events find no editor.
			webEditor.Page = null;
			webEditor.Dispose();
			webEditor = null;

			base.Remove();
		}

		private void ZoomOutClicked(object sender, System.Windows.RoutedEventArgs e)
		{
			WebEditor.ZoomOut();
		}

		private void ZoomInClicked(object sender, System.Windows.RoutedEventArgs e)
		{
			WebEditor.ZoomIn();
		}

		private void ZoomTo100PercentClicked(object sender, System.Windows.RoutedEventArgs e)
		{
			WebEditor.ZoomTo100Percent();
		}

		private void ZoomValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// ZoomValueChanged can fire after Remove has set webEditor to null.
			if (WebEditor != null)
			{
				// The slider value is truncated to an integer index, so 2.7 selects index 2.
				WebEditor.SetZoomIndex((int)e.NewValue);
			}
		}

		private void ZoomToFitClicked(object sender, RoutedEventArgs e)
		{
			WebEditor.ZoomToFit();
		}
	}
}
