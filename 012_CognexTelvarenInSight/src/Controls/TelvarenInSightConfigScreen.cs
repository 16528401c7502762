/*
 * Configures one InSight system. The title takes the system's display name, the Done button closes
 * the screen through an OK/Cancel presenter, and two buttons open sub-editors. The custom view
 * button opens a nested screen in the system's screen container, and is enabled according to the
 * sensor's spreadsheet support when a SolmetorInSight service exists. The job location button
 * starts an edit session through the current screen's edit service. Both paths end in
 * SaveSettings, which persists system settings only for an OK result while neither this screen nor
 * the system is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data.Implementation;
using Cognex.InSight;

namespace Cognex.Telvaren.InSight.Controls
{
	/// <summary>
	/// An in sight based configuration screen
	/// </summary>
	internal class TelvarenInSightConfigScreen : TelvarenScreen
	{
		#region Fields (3)

		// Fields 
		private readonly TelvarenInSightSystem _system;
		/// <summary>
		/// Holds the presenter that closes the screen when Done is clicked; it is only created by
		/// the system constructor.
		/// </summary>
		private TelvarenOKCancelPresenter _closePresenter;
		private System.ComponentModel.IContainer components;

		#endregion Fields 

		#region Constructors (2)

		/// <summary>
		/// TelvarenInSightScreen constructor
		/// </summary>
		public TelvarenInSightConfigScreen(TelvarenInSightSystem system)
		{
			//Save a reference to the system for later user
			_system = system;

			//Auto-generated stuff
			InitializeComponent();

			//Install standard way to close out the screen by clicking the done button
			_closePresenter = new TelvarenOKCancelPresenter(this, btnDone, null);

			//Configure title
			lblTitle.Text = String.Format(lblTitle.Text, system.DisplayName);

			// Without a SolmetorInSight service the custom view button keeps its designer default
			// state.
			SolmetorInSight solmetorInsight = (SolmetorInSight)_system.GetService(typeof(SolmetorInSight));

			if (solmetorInsight != null)
			{
				btnCustomViewSettings.Enabled = solmetorInsight.Sensor.SpreadsheetSupported;
			}
		}

		/// <summary>
		/// TelvarenInSightConfigScreen constructor
		/// </summary>
		public TelvarenInSightConfigScreen(System.ComponentModel.IContainer container)
		{
			// On this path _system stays null and the title is not formatted; the handlers and
			// SaveSettings all read _system.
			container.Add(this);
			InitializeComponent();
		}

		#endregion Constructors 

		#region Methods (5)

		// Private Methods (5) 

		private void SaveSettings(TelvarenDialogResult result)
		{
			// Closing is possible through user dialog and as part of cleanup.
			// We want to auto-save only for explicit user action.
			if ((result == TelvarenDialogResult.OK) && !IsDisposed && !_system.IsDisposed)
			{
				// If the system offers no settings service, the edit is kept in memory and nothing
				// is persisted.
				ITelvarenSystemSettingsService settingsService = 
					(ITelvarenSystemSettingsService)_system.GetService(typeof(ITelvarenSystemSettingsService));
				if (settingsService != null)
					settingsService.SaveSystemSettings();
			}
		}

		private void btnCustomViewSettings_Click(object sender, EventArgs e)
		{
			try
			{
				// The direct cast throws if the system is not a container provider, and the catch
				// below logs that. The "as" yields null for any other container type, so no screen
				// is shown.
				TelvarenScreenContainer screenContainer = ((ITelvarenScreenContainerProvider)_system).ScreenContainer as TelvarenScreenContainer;
				if (screenContainer != null)
				{
					// SaveSettings is the closed handler, so settings are persisted only when the
					// nested screen closes with OK.
					screenContainer.ShowScreen(new TelvarenInSightCustomViewConfigScreen(_system),
						new TelvarenScreenClosedHandler(SaveSettings));
				}
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException("btnCustomViewSettings_Click", ex);
			}
		}

		private void btnJobLocationSettings_Click(object sender, EventArgs e)
		{
			try
			{
				// Asks the screen currently shown in this screen's container for an edit service;
				// with no current screen there is no edit.
				ITelvarenEditService service = ScreenContainer.CurrentScreen != null ? ScreenContainer.CurrentScreen.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService : null;
				if (service != null)
				{
					// Editable value wrapping the system's current job load location together with
					// the ApplyToAll callback.
					TelvarenEditableValue<TelvarenFileLocationScreenConfig> editLocationConfig =
						new TelvarenEditableValue<TelvarenFileLocationScreenConfig>(null, 
						new TelvarenFileLocationScreenConfig(new ApplyToAllCallBack(ApplyToAll_Click), _system.JobLoadLocationConfiguration),
						null,
						null);
					// Starts an edit offering OK and Cancel; the delegate runs when the edit
					// closes, and Cancel changes nothing.
					service.BeginEdit(editLocationConfig, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, string.Format(Strings.JobManagementSettings, _system.DisplayName),
					delegate(TelvarenDialogResult result)
					{
						if (result == TelvarenDialogResult.OK)
						{
							// Stores a clone of the edited location rather than the editor's own
							// object, then persists it.
							_system.JobLoadLocationConfiguration = (TelvarenFileLocation)editLocationConfig.Value.FileLocation.Clone();
							SaveSettings(result);
						}
					});
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnSetting_Click", ex);
			}
		}

		/// <summary>
		/// Only after a Yes confirmation does this write the location: once as the all-systems
		/// default, and once to each InSight system's settings. Each target gets its own clone. It
		/// does not call SaveSettings itself.
		/// </summary>
		private void ApplyToAll_Click(TelvarenFileLocation location)
		{
			TelvarenMessageBox.Show(this, Strings.ConfirmSetJobLocationDefaults, Strings.AreYouSure, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult result)
			{
				if (result != TelvarenDialogResult.Yes)
					return;

				_system.AllSystemsSettings.JobLoadLocationConfiguration = (TelvarenFileLocation)location.Clone();
				foreach (TelvarenInSightSystemSettings settings in _system.AllSystemsSettings.InSightSystems)
				{
					settings.JobLoadLocationConfiguration = (TelvarenFileLocation)location.Clone();
				}
			});
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only managed designer components are released, and only when called with disposing
			// true.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AUTOGENERATED STUFF
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenInSightConfigScreen));
			this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.btnDone = new Cognex.Telvaren.Controls.TelvarenButton();
			this.grpConfigure = new Cognex.Telvaren.Controls.TelvarenGroupBox();
			this.grpCustomViewInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
			this.btnJobLocationSettings = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnCustomViewSettings = new Cognex.Telvaren.Controls.TelvarenButton();
			this.grpConfigure.SuspendLayout();
			this.grpCustomViewInner.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.BackgroundImage = Resources.DiamondPlateDark;
			this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangular;
			this.lblTitle.Border.Size = 0;
			this.lblTitle.TelvarenImage = null;
			this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblTitle.Image = null;
			this.lblTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Far | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle)));
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Far | Cognex.Telvaren.Drawing.TelvarenAlignment.Near)));
			// 
			// btnDone
			// 
			resources.ApplyResources(this.btnDone, "btnDone");
			this.btnDone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnDone.TelvarenDisabledImage = null;
			this.btnDone.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnDone.DisabledImage = null;
			this.btnDone.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDone.Image = Resources.CheckMark;
			this.btnDone.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Far | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle)));
			this.btnDone.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnDone.Latched = false;
			this.btnDone.Name = "btnDone";
			this.btnDone.Pushed = false;
			this.btnDone.PushedBackgroundImage = null;
			this.btnDone.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Far | Cognex.Telvaren.Drawing.TelvarenAlignment.Top)));
			this.btnDone.TextDecoration.DropShadow = true;
			// 
			// grpConfigure
			// 
			resources.ApplyResources(this.grpConfigure, "grpConfigure");
			this.grpConfigure.BackColor = System.Drawing.Color.Gray;
			this.grpConfigure.Border.Margin = 0;
			this.grpConfigure.Controls.Add(this.grpCustomViewInner);
			this.grpConfigure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
			this.grpConfigure.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Far | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle)));
			this.grpConfigure.Name = "grpConfigure";
			this.grpConfigure.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Top;
			this.grpConfigure.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
			// 
			// grpCustomViewInner
			// 
			resources.ApplyResources(this.grpCustomViewInner, "grpCustomViewInner");
			this.grpCustomViewInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.grpCustomViewInner.Border.IndentSize = 0;
			this.grpCustomViewInner.Border.Margin = 0;
			this.grpCustomViewInner.Controls.Add(this.btnJobLocationSettings);
			this.grpCustomViewInner.Controls.Add(this.btnCustomViewSettings);
			this.grpCustomViewInner.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.grpCustomViewInner.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Far | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle)));
			this.grpCustomViewInner.Name = "grpCustomViewInner";
			this.grpCustomViewInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Top;
			// 
			// btnJobLocationSettings
			// 
			resources.ApplyResources(this.btnJobLocationSettings, "btnJobLocationSettings");
			this.btnJobLocationSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnJobLocationSettings.TelvarenDisabledImage = null;
			this.btnJobLocationSettings.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnJobLocationSettings.DisabledImage = null;
			this.btnJobLocationSettings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnJobLocationSettings.Image = Resources.BlueCaret;
			this.btnJobLocationSettings.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Far | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle)));
			this.btnJobLocationSettings.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnJobLocationSettings.Latched = false;
			this.btnJobLocationSettings.Name = "btnJobLocationSettings";
			this.btnJobLocationSettings.Pushed = false;
			this.btnJobLocationSettings.PushedBackgroundImage = null;
			this.btnJobLocationSettings.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Far | Cognex.Telvaren.Drawing.TelvarenAlignment.Top)));
			this.btnJobLocationSettings.TextDecoration.DropShadow = true;
			this.btnJobLocationSettings.Click += new System.EventHandler(this.btnJobLocationSettings_Click);
			// 
			// btnCustomViewSettings
			// 
			resources.ApplyResources(this.btnCustomViewSettings, "btnCustomViewSettings");
			this.btnCustomViewSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnCustomViewSettings.TelvarenDisabledImage = null;
			this.btnCustomViewSettings.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnCustomViewSettings.DisabledImage = null;
			this.btnCustomViewSettings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnCustomViewSettings.Image = Resources.BlueCaret;
			this.btnCustomViewSettings.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Far | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle)));
			this.btnCustomViewSettings.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnCustomViewSettings.Latched = false;
			this.btnCustomViewSettings.Name = "btnCustomViewSettings";
			this.btnCustomViewSettings.Pushed = false;
			this.btnCustomViewSettings.PushedBackgroundImage = null;
			this.btnCustomViewSettings.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Far | Cognex.Telvaren.Drawing.TelvarenAlignment.Top)));
			this.btnCustomViewSettings.TextDecoration.DropShadow = true;
			this.btnCustomViewSettings.Click += new System.EventHandler(this.btnCustomViewSettings_Click);
			// 
			// TelvarenInSightConfigScreen
			// 
			this.Controls.Add(this.grpConfigure);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.lblTitle);
			this.Name = "TelvarenInSightConfigScreen";
			resources.ApplyResources(this, "$this");
			this.grpConfigure.ResumeLayout(false);
			this.grpCustomViewInner.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Designer-created controls; InitializeComponent adds the two setting buttons to
		/// grpCustomViewInner, which sits inside grpConfigure.
		/// </summary>
		private TelvarenLabel lblTitle;
		private TelvarenButton btnDone;
		private TelvarenGroupBox grpConfigure;
		private TelvarenGroupBox grpCustomViewInner;
		private TelvarenButton btnJobLocationSettings;
		private TelvarenButton btnCustomViewSettings;

		#endregion Methods 
	}
}
