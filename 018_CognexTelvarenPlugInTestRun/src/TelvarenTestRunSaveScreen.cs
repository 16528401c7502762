/*
 * Edits where test-run logs are saved: either a folder on removable or USB media, or a network
 * location with a user name, password and domain. The constructor fills the display labels from a
 * settings object, and UpdateControls shows one group of controls or the other based on the
 * selector. Each edit button, and each clickable value label, opens a text entry through
 * ITelvarenEditService. Its callback writes the accepted text back to a label and refreshes the
 * controls. Location and domain entries pass a validator that returns null to accept text or a
 * message to reject it. OK copies the labels and the held password into the settings object, which
 * callers read through Settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.PlugIn.TestRun.Properties;
using Cognex.Telvaren.Platform;

namespace Cognex.Telvaren.PlugIn.TestRun
{
    using Strings = Cognex.Telvaren.PlugIn.TestRun.Properties.Strings; // a global Strings (120) would be found before the file's usings
	internal class TelvarenTestRunSaveScreen : TelvarenScreen
	{
		//--------------------------------------------------------------------------------
		// Private members
		//--------------------------------------------------------------------------------

		private TelvarenTestRunPlugInSettings _settings;

		/// <summary>
		/// Holds the real password, since txtPassword only shows one asterisk per character. It
		/// changes only when both password entries match.
		/// </summary>
		private string _saveLogPassword;
		/// <summary>
		/// Binds btnOK and btnCancel to this screen and runs btnOK_Click when OK is pressed.
		/// </summary>
		private TelvarenOKCancelPresenter _closePresenter;
		private TelvarenGroupAlignmentPresenter _alignmentPresenter;

		//--------------------------------------------------------------------------------
		// Constructor
		//--------------------------------------------------------------------------------
		public TelvarenTestRunSaveScreen(TelvarenTestRunPlugInSettings settings)
		{
			// This screen writes only to the object built here, never to the instance passed in,
			// so callers get the results by reading Settings.
			_settings = new TelvarenTestRunPlugInSettings(settings);

			// Must run before the assignments below, because the labels and the selector are
			// created inside InitializeComponent.
			InitializeComponent();

			txtUsbLocation.Text = _settings.SaveLogRemovableLocation;
			txtLocation.Text = _settings.SaveLogNetworkLocation;
			txtUsername.Text = _settings.SaveLogUserName;
			txtDomain.Text = _settings.SaveLogUserDomain;
			_saveLogPassword = _settings.SaveLogUserPassword;

			// The selector still has the designer's index 0 at this point. UpdateControls runs
			// again below once the selector reflects the settings.
			UpdatePasswordDisplay();

			// Choice 0 is removable or USB storage and choice 1 is the network. UpdateControls and
			// btnOK_Click rely on this same mapping.
			selSaveLocation.SelectedIndex = _settings.SaveLogToRemovableStorage ? 0 : 1;

			// Hardware support changes only the wording of choice 0 and its label. The stored
			// settings are the same either way.
			if (TelvarenPlatformServices.GetService<IHardwareService>().SupportsRemovableMedia())
			{
				selSaveLocation.Choices[0].Text = Strings.RemovableMedia;
				lblUsbLocation.Text = Strings.MediaLocation;
			}
			else
			{
				selSaveLocation.Choices[0].Text = Strings.USBDrive;
				lblUsbLocation.Text = Strings.USBLocation;
			}

			_closePresenter = new TelvarenOKCancelPresenter(this, btnOK, btnCancel, btnOK_Click, null, true);

			UpdateControls();

			_alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpNetworkOuter, false);
		}

		protected override void OnResize(EventArgs e)
		{
			// On screens shorter than 480 pixels, the legend shrinks to 20 pixels and sits
			// directly under the outer group, and the title is narrowed by 100 pixels. This
			// happens before base.OnResize lays out the screen.
			if (Height < 480)
			{
				lblLegend.Height = 20;
				lblLegend.Top = grpNetworkOuter.Bottom;
				lblTitle.Width = Width - 100;
			}

			base.OnResize(e);
		}

		public TelvarenTestRunPlugInSettings Settings
		{
			get { return _settings; }
		}

		private void UpdatePasswordDisplay()
		{
			// Produces one asterisk per character, so "abc" displays as "***" and an empty
			// password displays as empty text.
			int len = _saveLogPassword.Length;
			String displayPassword = String.Empty;
			while (len-- > 0)
			{
				displayPassword += "*";
			}
			txtPassword.Text = displayPassword;

			UpdateControls();
		}

		/// <summary>
		/// Network fields are stored even when removable storage is selected. Exceptions are logged
		/// and not rethrown, and the CancelEventArgs is never set here.
		/// </summary>
		private void btnOK_Click(object sender, CancelEventArgs e)
		{
			try
			{
				_settings.SaveLogToRemovableStorage = (selSaveLocation.SelectedIndex == 0);
				_settings.SaveLogRemovableLocation = txtUsbLocation.Text;
				_settings.SaveLogNetworkLocation = txtLocation.Text;
				_settings.SaveLogUserName = txtUsername.Text;
				_settings.SaveLogUserPassword = _saveLogPassword;
				_settings.SaveLogUserDomain = txtDomain.Text;
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnOK_Click", ex);
			}
		}

		private void btnEditLocation_Click(object sender, EventArgs e)
		{
			try
			{
				// If no edit service is available, the click does nothing.
				var editService = GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
				if (editService != null)
				{
					// Both value arguments start from the current label text.
					// StorageLocation_Validator checks the entry before it is accepted.
					var eStr = new TelvarenEditableString(null,
													 txtLocation.Text,
													 txtLocation.Text,
													 Strings.EnterTheStorageLocationToSaveLogFiles,
													 -1,
													 '\0',
													 StorageLocation_Validator);

					// The callback applies the value only on Ok; Cancel leaves the label as it
					// was. eStr is captured so the callback can read the entered text.
					editService.BeginEdit(eStr,
										  TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel,
										  null,
										  (TelvarenDialogResult result) =>
										  {
											  if (result == TelvarenDialogResult.Ok)
											  {
												  txtLocation.Text = eStr.GetValue().ToString();
												  UpdateControls();
											  }
										  });
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnEditLocation_Click", ex);
			}
		}


		private void btnEditUsbLocation_Click(object sender, EventArgs e)
		{
			try
			{
				var editService = GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
				if (editService != null)
				{
					// Uses the same hardware check as the constructor, so the prompt wording
					// matches the choice label.
					var description = TelvarenPlatformServices.GetService<IHardwareService>().SupportsRemovableMedia() ? Strings.EnterTheLocationOnTheMediaToSaveLogFiles : Strings.EnterTheUsbLocationToSaveLogFiles;

					var eStr = new TelvarenEditableString(null,
													 txtUsbLocation.Text,
													 txtUsbLocation.Text,
													 description,
													 -1,
													 '\0',
													 RemovableMediaLocation_Validator);

					editService.BeginEdit(eStr,
										  TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel,
										  null,
										  (TelvarenDialogResult result) =>
										  {
											  if (result == TelvarenDialogResult.Ok)
											  {
												  txtUsbLocation.Text = eStr.GetValue().ToString();
												  UpdateControls();
											  }
										  });
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnEditLocation_Click", ex);
			}
		}

		private void btnEditUsername_Click(object sender, EventArgs e)
		{
			try
			{
				var editService = GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
				if (editService != null)
				{
					var eStr = new TelvarenEditableString(null,
													 txtUsername.Text,
													 txtUsername.Text,
													 Strings.EnterTheNetworkUserName,
													 -1);
					editService.BeginEdit(eStr,
										  TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel,
										  null,
										  (TelvarenDialogResult result) =>
										  {
											  if (result == TelvarenDialogResult.Ok)
											  {
												  txtUsername.Text = eStr.GetValue().ToString();
												  UpdateControls();
											  }
										  });
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnEditUsername_Click", ex);
			}

		}

		private void btnEditPassword_Click(object sender, EventArgs e)
		{
			try
			{
				var editService = GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
				if (editService != null)
				{
					// Password entries start empty and pass '*' where other entries pass '\0'. The
					// current password is never put into the editor.
					var eStr = new TelvarenEditableString(null,
													 String.Empty,
													 String.Empty,
													 Strings.EnterTheNetworkPassword,
													 -1,
													 '*');
					editService.BeginEdit(eStr,
										  TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel,
										  null,
										  (TelvarenDialogResult result) =>
										  {
											  if (result == TelvarenDialogResult.Ok)
											  {
												  // The first entry is not stored here. It is handed
												  // to VerifyPassword, which asks for a second entry.
												  VerifyPassword(eStr.GetValue().ToString());
											  }
										  });
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnEditPassword_Click", ex);
			}
		}


		private void VerifyPassword(string pwd1)
		{
			try
			{
				var editService = GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
				if (editService != null)
				{
					var eStr = new TelvarenEditableString(null,
													 String.Empty,
													 String.Empty,
													 Strings.ReenterTheNetworkPassword,
													 -1,
													 '*');
					editService.BeginEdit(eStr,
										  TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel,
										  null,
										  (TelvarenDialogResult result) =>
										  {
											  if (result == TelvarenDialogResult.Ok)
											  {
												  // Only an exact, case-sensitive match replaces the
												  // stored password. On a mismatch a message is shown
												  // and the previous password stays.
												  if (pwd1 == eStr.GetValue().ToString())
												  {
													  _saveLogPassword = pwd1;
													  UpdatePasswordDisplay();
													  UpdateControls();
												  }
												  else
												  {
													  TelvarenMessageBox.Show(this,
																		 Strings.TheTwoPasswordsDidNotMatch,
																		 Strings.NetworkPasswordWasNotChanged,
																		 MessageBoxButtons.OK,
																		 null);
												  }
											  }
										  });
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("VerifyPassword", ex);
			}
		}

		private void btnEditDomain_Click(object sender, EventArgs e)
		{
			try
			{
				var editService = GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
				if (editService != null)
				{
					// Passes 15 where the other entries pass -1, which matches the 15-character
					// limit that Domain_Validator enforces.
					var eStr = new TelvarenEditableString(null,
													 txtDomain.Text,
													 txtDomain.Text,
													 Strings.EnterTheNetworkDomain,
													 15,
													 '\0',
													 Domain_Validator);

					editService.BeginEdit(eStr,
										  TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel,
										  null,
										  (TelvarenDialogResult result) =>
										  {
											  if (result == TelvarenDialogResult.Ok)
											  {
												  txtDomain.Text = eStr.GetValue().ToString();
												  UpdateControls();
											  }
										  });
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnEditDomain_Click", ex);
			}
		}

		private void UpdateControls()
		{
			// Index 0 shows only the USB row and always enables OK. Index 1 shows the four network
			// rows and enables OK only when a network location is set.
			if (selSaveLocation.SelectedIndex == 0) // USB
			{
				txtLocation.Visible = false;
				txtPassword.Visible = false;
				txtUsername.Visible = false;
				txtDomain.Visible = false;

				lblLocation.Visible = false;
				lblPassword.Visible = false;
				lblUsername.Visible = false;
				lblDomain.Visible = false;

				btnEditLocation.Visible = false;
				btnEditPassword.Visible = false;
				btnEditUsername.Visible = false;
				btnEditDomain.Visible = false;

				txtUsbLocation.Visible = true;
				lblUsbLocation.Visible = true;
				btnEditUsbLocation.Visible = true;

				btnOK.Enabled = true;
			}
			else
			{
				txtLocation.Visible = true;
				txtPassword.Visible = true;
				txtUsername.Visible = true;
				txtDomain.Visible = true;

				lblLocation.Visible = true;
				lblPassword.Visible = true;
				lblUsername.Visible = true;
				lblDomain.Visible = true;

				btnEditLocation.Visible = true;
				btnEditPassword.Visible = true;
				btnEditUsername.Visible = true;
				btnEditDomain.Visible = true;

				txtUsbLocation.Visible = false;
				lblUsbLocation.Visible = false;
				btnEditUsbLocation.Visible = false;

				btnOK.Enabled = !String.IsNullOrEmpty(txtLocation.Text);

				if (IsFtpLocation)
				{
					txtDomain.Enabled = false;
					btnEditDomain.Enabled = false;
				}
				else
				{
					txtDomain.Enabled = true;
					btnEditDomain.Enabled = true;
				}
			}
		}

		private void OnSelectSaveLocation_Changed(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private bool IsFtpLocation
		{
			get
			{
				// The ?? guards against null, because the designer sets txtLocation.Text to null.
				// The comparison ignores case, so "FTP:" also counts.
				return (txtLocation.Text ?? String.Empty).StartsWith("ftp:", StringComparison.InvariantCultureIgnoreCase);
			}
		}

		/// <summary>
		/// Rejects any "..", any character from GetInvalidPathChars, and '*'. For example,
		/// "\\srv\logs" is accepted and "\\srv\..\x" is rejected.
		/// </summary>
		private string StorageLocation_Validator(string location)
		{
			if (location.IndexOf("..") != -1) { return Strings.ImageNameReferencesParentFolder; }

			foreach (char c in System.IO.Path.GetInvalidPathChars())
			{
				if (location.IndexOf(c) != -1) { return Strings.ImageNameContainsInvalidChars; }
			}

			if (location.IndexOf('*') != -1)
			{
				return Strings.ImageNameContainsInvalidChars;
			}

			foreach (char c in System.IO.Path.GetInvalidPathChars())
			{
				if (location.IndexOf(c) != -1) { return Strings.ImageNameContainsInvalidChars; }
			}

			return null;
		}

		/// <summary>
		/// Accepts only relative media paths. A double backslash or a ':' is rejected, so
		/// "Logs\Run1" passes but "E:\Logs" and "\\srv\x" do not.
		/// </summary>
		private string RemovableMediaLocation_Validator(string location)
		{
			if (location.IndexOf("..") != -1) { return Strings.ImageNameReferencesParentFolder; }

			if ((location.IndexOf("\\\\") != -1) ||
			   (location.IndexOf(':') != -1) ||
			   (location.IndexOf('*') != -1))
			{
				return Strings.ImageNameContainsInvalidChars;
			}

			// Media locations longer than 255 characters are rejected.
			const int MediaPathNameLimit = 255;

			foreach (char c in System.IO.Path.GetInvalidPathChars())
			{
				if (location.IndexOf(c) != -1) { return Strings.ImageNameContainsInvalidChars; }
			}

			// A 255-character path passes and a 256-character path is rejected.
			if (location.Length > MediaPathNameLimit)
			{
				return Strings.ThisFeatureIsNotYetSupported;
			}

			return null;
		}

		private string Domain_Validator(string location)
		{
			// Rejects slash, backslash, star, comma, period, double quote, at sign and space. For
			// example, "CORP" passes and "corp.local" fails on the period.
			char[] invalid = new char[] { '/', '\\', '*', ',', '.', '"', '@', ' '};
			foreach (char c in invalid)
			{
				if (location.IndexOf(c) != -1) { return Strings.ImageNameContainsInvalidChars; }
			}

			foreach (char c in System.IO.Path.GetInvalidPathChars())
			{
				if (location.IndexOf(c) != -1) { return Strings.ImageNameContainsInvalidChars; }
			}

			if (location.Length > 15)
			{
				return Strings.ThisFeatureIsNotYetSupported;
			}

			return null;
		}

		//--------------------------------------------------------------------------------
		// Designer
		//--------------------------------------------------------------------------------

		private TelvarenLabel lblTitle;
		private TelvarenButton btnOK;
		private TelvarenButton btnCancel;
		private TelvarenGroupBox grpNetworkInner;
		/// <summary>
		/// The network values are shown in labels, not text boxes. Their text changes only through
		/// the edit-service callbacks.
		/// </summary>
		private TelvarenLabel txtDomain;
		private TelvarenLabel txtPassword;
		private TelvarenLabel txtUsername;
		private TelvarenButton btnEditDomain;
		private TelvarenLabel lblDomain;
		private TelvarenButton btnEditUsername;
		private TelvarenButton btnEditPassword;
		private TelvarenButton btnEditLocation;
		private TelvarenLabel lblPassword;
		private TelvarenLabel lblUsername;
		private TelvarenLabel lblLocation;
		private TelvarenGroupBox grpNetworkOuter;
		private TelvarenLabel lblLegend;
		private TelvarenSelector selSaveLocation;
		private TelvarenButton btnEditUsbLocation;
		private TelvarenLabel lblUsbLocation;
		private TelvarenScrollableLabel txtUsbLocation;
		private TelvarenScrollableLabel txtLocation;

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and styles the controls, with resources supplying text and layout. It wires
		/// clicks on the value labels and on the edit buttons to the same edit handlers, and wires
		/// selector changes to UpdateControls. Layout is suspended while the controls are built.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TelvarenTestRunSaveScreen));
			TelvarenSelectionOption telvarenSelectionOption1 = new TelvarenSelectionOption();
			TelvarenSelectionOption telvarenSelectionOption2 = new TelvarenSelectionOption();
			lblTitle = new TelvarenLabel();
			btnOK = new TelvarenButton();
			btnCancel = new TelvarenButton();
			grpNetworkInner = new TelvarenGroupBox();
			txtLocation = new TelvarenScrollableLabel();
			txtUsbLocation = new TelvarenScrollableLabel();
			btnEditUsbLocation = new TelvarenButton();
			lblUsbLocation = new TelvarenLabel();
			txtDomain = new TelvarenLabel();
			txtPassword = new TelvarenLabel();
			txtUsername = new TelvarenLabel();
			btnEditDomain = new TelvarenButton();
			lblDomain = new TelvarenLabel();
			btnEditUsername = new TelvarenButton();
			btnEditPassword = new TelvarenButton();
			btnEditLocation = new TelvarenButton();
			lblPassword = new TelvarenLabel();
			lblUsername = new TelvarenLabel();
			lblLocation = new TelvarenLabel();
			selSaveLocation = new TelvarenSelector();
			grpNetworkOuter = new TelvarenGroupBox();
			lblLegend = new TelvarenLabel();
			grpNetworkInner.SuspendLayout();
			grpNetworkOuter.SuspendLayout();
			SuspendLayout();
			//
			// lblTitle
			//
			resources.ApplyResources(lblTitle, "lblTitle");
			lblTitle.BackColor = Color.FromArgb(48, 48, 48);
			lblTitle.BackgroundImage = Properties.Resources.DiamondPlateDark;
			lblTitle.Border.Shape = TelvarenBorderShape.RoundedTop;
			lblTitle.Border.Size = 0;
			lblTitle.TelvarenImage = null;
			lblTitle.ForeColor = Color.LightGoldenrodYellow;
			lblTitle.Image = null;
			lblTitle.ImageAlign = TelvarenAlignment.MiddleRight;
			lblTitle.Name = "lblTitle";
			lblTitle.TextAlign = TelvarenAlignment.MiddleCenter;
			//
			// btnOK
			//
			resources.ApplyResources(btnOK, "btnOK");
			btnOK.BackColor = Color.FromArgb(90, 98, 119);
			btnOK.TelvarenDisabledImage = null;
			btnOK.DisabledForeColor = Color.Gray;
			btnOK.DisabledImage = null;
			btnOK.ForeColor = Color.LightGoldenrodYellow;
			btnOK.Image = Properties.Resources.CheckMark;
			btnOK.ImageAlign = TelvarenAlignment.MiddleRight;
			btnOK.LatchColor = Color.FromArgb(0, 128, 0);
			btnOK.Latched = false;
			btnOK.Name = "btnOK";
			btnOK.Pushed = false;
			btnOK.PushedBackgroundImage = null;
			btnOK.TextAlign = TelvarenAlignment.MiddleLeft;
			btnOK.TextDecoration.DropShadow = true;
			//
			// btnCancel
			//
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.BackColor = Color.FromArgb(90, 98, 119);
			btnCancel.TelvarenDisabledImage = null;
			btnCancel.DisabledForeColor = Color.Gray;
			btnCancel.DisabledImage = null;
			btnCancel.ForeColor = Color.LightGoldenrodYellow;
			btnCancel.Image = Properties.Resources.XMark;
			btnCancel.ImageAlign = TelvarenAlignment.MiddleRight;
			btnCancel.LatchColor = Color.FromArgb(0, 128, 0);
			btnCancel.Latched = false;
			btnCancel.Name = "btnCancel";
			btnCancel.Pushed = false;
			btnCancel.PushedBackgroundImage = null;
			btnCancel.TextAlign = TelvarenAlignment.MiddleLeft;
			btnCancel.TextDecoration.DropShadow = true;
			//
			// grpNetworkInner
			//
			resources.ApplyResources(grpNetworkInner, "grpNetworkInner");
			grpNetworkInner.BackColor = Color.FromArgb(64, 64, 64);
			grpNetworkInner.Border.Effect = TelvarenBorderEffect.None;
			grpNetworkInner.Controls.Add(txtLocation);
			grpNetworkInner.Controls.Add(txtUsbLocation);
			grpNetworkInner.Controls.Add(btnEditUsbLocation);
			grpNetworkInner.Controls.Add(lblUsbLocation);
			grpNetworkInner.Controls.Add(txtDomain);
			grpNetworkInner.Controls.Add(txtPassword);
			grpNetworkInner.Controls.Add(txtUsername);
			grpNetworkInner.Controls.Add(btnEditDomain);
			grpNetworkInner.Controls.Add(lblDomain);
			grpNetworkInner.Controls.Add(btnEditUsername);
			grpNetworkInner.Controls.Add(btnEditPassword);
			grpNetworkInner.Controls.Add(btnEditLocation);
			grpNetworkInner.Controls.Add(lblPassword);
			grpNetworkInner.Controls.Add(lblUsername);
			grpNetworkInner.Controls.Add(lblLocation);
			grpNetworkInner.ImageAlign = TelvarenAlignment.MiddleRight;
			grpNetworkInner.Name = "grpNetworkInner";
			grpNetworkInner.TextAlign = TelvarenAlignment.TopLeft;
			//
			// txtLocation
			//
			resources.ApplyResources(txtLocation, "txtLocation");
			txtLocation.BackColor = Color.LightGray;
			txtLocation.Border.Effect = TelvarenBorderEffect.None;
			txtLocation.Border.IndentSize = 2;
			txtLocation.ForeColor = Color.Black;
			txtLocation.ImageAlign = TelvarenAlignment.MiddleRight;
			txtLocation.Name = "txtLocation";
			txtLocation.Text = null;
			txtLocation.TextAlign = TelvarenAlignment.MiddleLeft;
			txtLocation.Click += new EventHandler(btnEditLocation_Click);
			//
			// txtUsbLocation
			//
			resources.ApplyResources(txtUsbLocation, "txtUsbLocation");
			txtUsbLocation.BackColor = Color.LightGray;
			txtUsbLocation.Border.Effect = TelvarenBorderEffect.None;
			txtUsbLocation.Border.IndentSize = 2;
			txtUsbLocation.ForeColor = Color.Black;
			txtUsbLocation.ImageAlign = TelvarenAlignment.MiddleRight;
			txtUsbLocation.Name = "txtUsbLocation";
			txtUsbLocation.Text = null;
			txtUsbLocation.TextAlign = TelvarenAlignment.MiddleLeft;
			txtUsbLocation.Click += new EventHandler(btnEditUsbLocation_Click);
			//
			// btnEditUsbLocation
			//
			resources.ApplyResources(btnEditUsbLocation, "btnEditUsbLocation");
			btnEditUsbLocation.BackColor = Color.FromArgb(90, 98, 119);
			btnEditUsbLocation.TelvarenDisabledImage = null;
			btnEditUsbLocation.DisabledForeColor = Color.Gray;
			btnEditUsbLocation.DisabledImage = null;
			btnEditUsbLocation.ForeColor = Color.LightGoldenrodYellow;
			btnEditUsbLocation.Image = Properties.Resources.BlueCaret;
			btnEditUsbLocation.ImageAlign = TelvarenAlignment.MiddleRight;
			btnEditUsbLocation.LatchColor = Color.FromArgb(0, 128, 0);
			btnEditUsbLocation.Latched = false;
			btnEditUsbLocation.Name = "btnEditUsbLocation";
			btnEditUsbLocation.Pushed = false;
			btnEditUsbLocation.PushedBackgroundImage = null;
			btnEditUsbLocation.TextAlign = TelvarenAlignment.MiddleLeft;
			btnEditUsbLocation.TextDecoration.DropShadow = true;
			btnEditUsbLocation.Click += new EventHandler(btnEditUsbLocation_Click);
			//
			// lblUsbLocation
			//
			lblUsbLocation.BackColor = Color.Transparent;
			lblUsbLocation.Border.Effect = TelvarenBorderEffect.None;
			lblUsbLocation.Border.IndentSize = 0;
			lblUsbLocation.Border.Margin = 0;
			lblUsbLocation.Border.Shape = TelvarenBorderShape.Rectangle;
			lblUsbLocation.Border.Size = 0;
			lblUsbLocation.TelvarenImage = null;
			resources.ApplyResources(lblUsbLocation, "lblUsbLocation");
			lblUsbLocation.ForeColor = Color.LightGoldenrodYellow;
			lblUsbLocation.Image = null;
			lblUsbLocation.ImageAlign = TelvarenAlignment.MiddleRight;
			lblUsbLocation.Name = "lblUsbLocation";
			lblUsbLocation.TabStop = false;
			lblUsbLocation.TextAlign = TelvarenAlignment.MiddleLeft;
			//
			// txtDomain
			//
			resources.ApplyResources(txtDomain, "txtDomain");
			txtDomain.BackColor = Color.LightGray;
			txtDomain.Border.Effect = TelvarenBorderEffect.None;
			txtDomain.Border.IndentSize = 2;
			txtDomain.TelvarenImage = null;
			txtDomain.ForeColor = Color.Black;
			txtDomain.Image = null;
			txtDomain.ImageAlign = TelvarenAlignment.MiddleRight;
			txtDomain.Name = "txtDomain";
			txtDomain.TabStop = false;
			txtDomain.TextAlign = TelvarenAlignment.MiddleLeft;
			txtDomain.Click += new EventHandler(btnEditDomain_Click);
			//
			// txtPassword
			//
			resources.ApplyResources(txtPassword, "txtPassword");
			txtPassword.BackColor = Color.LightGray;
			txtPassword.Border.Effect = TelvarenBorderEffect.None;
			txtPassword.Border.IndentSize = 2;
			txtPassword.TelvarenImage = null;
			txtPassword.ForeColor = Color.Black;
			txtPassword.Image = null;
			txtPassword.ImageAlign = TelvarenAlignment.MiddleRight;
			txtPassword.Name = "txtPassword";
			txtPassword.TabStop = false;
			txtPassword.TextAlign = TelvarenAlignment.MiddleLeft;
			txtPassword.Click += new EventHandler(btnEditPassword_Click);
			//
			// txtUsername
			//
			resources.ApplyResources(txtUsername, "txtUsername");
			txtUsername.BackColor = Color.LightGray;
			txtUsername.Border.Effect = TelvarenBorderEffect.None;
			txtUsername.Border.IndentSize = 2;
			txtUsername.TelvarenImage = null;
			txtUsername.ForeColor = Color.Black;
			txtUsername.Image = null;
			txtUsername.ImageAlign = TelvarenAlignment.MiddleRight;
			txtUsername.Name = "txtUsername";
			txtUsername.TabStop = false;
			txtUsername.TextAlign = TelvarenAlignment.MiddleLeft;
			txtUsername.Click += new EventHandler(btnEditUsername_Click);
			//
			// btnEditDomain
			//
			resources.ApplyResources(btnEditDomain, "btnEditDomain");
			btnEditDomain.BackColor = Color.FromArgb(90, 98, 119);
			btnEditDomain.TelvarenDisabledImage = null;
			btnEditDomain.DisabledForeColor = Color.Gray;
			btnEditDomain.DisabledImage = null;
			btnEditDomain.ForeColor = Color.LightGoldenrodYellow;
			btnEditDomain.Image = Properties.Resources.BlueCaret;
			btnEditDomain.ImageAlign = TelvarenAlignment.MiddleRight;
			btnEditDomain.LatchColor = Color.FromArgb(0, 128, 0);
			btnEditDomain.Latched = false;
			btnEditDomain.Name = "btnEditDomain";
			btnEditDomain.Pushed = false;
			btnEditDomain.PushedBackgroundImage = null;
			btnEditDomain.TextAlign = TelvarenAlignment.MiddleLeft;
			btnEditDomain.TextDecoration.DropShadow = true;
			btnEditDomain.Click += new EventHandler(btnEditDomain_Click);
			//
			// lblDomain
			//
			lblDomain.BackColor = Color.Transparent;
			lblDomain.Border.Effect = TelvarenBorderEffect.None;
			lblDomain.Border.IndentSize = 0;
			lblDomain.Border.Margin = 0;
			lblDomain.Border.Shape = TelvarenBorderShape.Rectangle;
			lblDomain.Border.Size = 0;
			lblDomain.TelvarenImage = null;
			resources.ApplyResources(lblDomain, "lblDomain");
			lblDomain.ForeColor = Color.LightGoldenrodYellow;
			lblDomain.Image = null;
			lblDomain.ImageAlign = TelvarenAlignment.MiddleRight;
			lblDomain.Name = "lblDomain";
			lblDomain.TabStop = false;
			lblDomain.TextAlign = TelvarenAlignment.MiddleLeft;
			//
			// btnEditUsername
			//
			resources.ApplyResources(btnEditUsername, "btnEditUsername");
			btnEditUsername.BackColor = Color.FromArgb(90, 98, 119);
			btnEditUsername.TelvarenDisabledImage = null;
			btnEditUsername.DisabledForeColor = Color.Gray;
			btnEditUsername.DisabledImage = null;
			btnEditUsername.ForeColor = Color.LightGoldenrodYellow;
			btnEditUsername.Image = Properties.Resources.BlueCaret;
			btnEditUsername.ImageAlign = TelvarenAlignment.MiddleRight;
			btnEditUsername.LatchColor = Color.FromArgb(0, 128, 0);
			btnEditUsername.Latched = false;
			btnEditUsername.Name = "btnEditUsername";
			btnEditUsername.Pushed = false;
			btnEditUsername.PushedBackgroundImage = null;
			btnEditUsername.TextAlign = TelvarenAlignment.MiddleLeft;
			btnEditUsername.TextDecoration.DropShadow = true;
			btnEditUsername.Click += new EventHandler(btnEditUsername_Click);
			//
			// btnEditPassword
			//
			resources.ApplyResources(btnEditPassword, "btnEditPassword");
			btnEditPassword.BackColor = Color.FromArgb(90, 98, 119);
			btnEditPassword.TelvarenDisabledImage = null;
			btnEditPassword.DisabledForeColor = Color.Gray;
			btnEditPassword.DisabledImage = null;
			btnEditPassword.ForeColor = Color.LightGoldenrodYellow;
			btnEditPassword.Image = Properties.Resources.BlueCaret;
			btnEditPassword.ImageAlign = TelvarenAlignment.MiddleRight;
			btnEditPassword.LatchColor = Color.FromArgb(0, 128, 0);
			btnEditPassword.Latched = false;
			btnEditPassword.Name = "btnEditPassword";
			btnEditPassword.Pushed = false;
			btnEditPassword.PushedBackgroundImage = null;
			btnEditPassword.TextAlign = TelvarenAlignment.MiddleLeft;
			btnEditPassword.TextDecoration.DropShadow = true;
			btnEditPassword.Click += new EventHandler(btnEditPassword_Click);
			//
			// btnEditLocation
			//
			resources.ApplyResources(btnEditLocation, "btnEditLocation");
			btnEditLocation.BackColor = Color.FromArgb(90, 98, 119);
			btnEditLocation.TelvarenDisabledImage = null;
			btnEditLocation.DisabledForeColor = Color.Gray;
			btnEditLocation.DisabledImage = null;
			btnEditLocation.ForeColor = Color.LightGoldenrodYellow;
			btnEditLocation.Image = Properties.Resources.BlueCaret;
			btnEditLocation.ImageAlign = TelvarenAlignment.MiddleRight;
			btnEditLocation.LatchColor = Color.FromArgb(0, 128, 0);
			btnEditLocation.Latched = false;
			btnEditLocation.Name = "btnEditLocation";
			btnEditLocation.Pushed = false;
			btnEditLocation.PushedBackgroundImage = null;
			btnEditLocation.TextAlign = TelvarenAlignment.MiddleLeft;
			btnEditLocation.TextDecoration.DropShadow = true;
			btnEditLocation.Click += new EventHandler(btnEditLocation_Click);
			//
			// lblPassword
			//
			lblPassword.BackColor = Color.Transparent;
			lblPassword.Border.Effect = TelvarenBorderEffect.None;
			lblPassword.Border.IndentSize = 0;
			lblPassword.Border.Margin = 0;
			lblPassword.Border.Shape = TelvarenBorderShape.Rectangle;
			lblPassword.Border.Size = 0;
			lblPassword.TelvarenImage = null;
			resources.ApplyResources(lblPassword, "lblPassword");
			lblPassword.ForeColor = Color.LightGoldenrodYellow;
			lblPassword.Image = null;
			lblPassword.ImageAlign = TelvarenAlignment.MiddleRight;
			lblPassword.Name = "lblPassword";
			lblPassword.TabStop = false;
			lblPassword.TextAlign = TelvarenAlignment.MiddleLeft;
			//
			// lblUsername
			//
			lblUsername.BackColor = Color.Transparent;
			lblUsername.Border.Effect = TelvarenBorderEffect.None;
			lblUsername.Border.IndentSize = 0;
			lblUsername.Border.Margin = 0;
			lblUsername.Border.Shape = TelvarenBorderShape.Rectangle;
			lblUsername.Border.Size = 0;
			lblUsername.TelvarenImage = null;
			resources.ApplyResources(lblUsername, "lblUsername");
			lblUsername.ForeColor = Color.LightGoldenrodYellow;
			lblUsername.Image = null;
			lblUsername.ImageAlign = TelvarenAlignment.MiddleRight;
			lblUsername.Name = "lblUsername";
			lblUsername.TabStop = false;
			lblUsername.TextAlign = TelvarenAlignment.MiddleLeft;
			//
			// lblLocation
			//
			lblLocation.BackColor = Color.Transparent;
			lblLocation.Border.Effect = TelvarenBorderEffect.None;
			lblLocation.Border.IndentSize = 0;
			lblLocation.Border.Margin = 0;
			lblLocation.Border.Shape = TelvarenBorderShape.Rectangle;
			lblLocation.Border.Size = 0;
			resources.ApplyResources(lblLocation, "lblLocation");
			lblLocation.ForeColor = Color.LightGoldenrodYellow;
			lblLocation.Image = Properties.Resources.GoldDiamond;
			lblLocation.ImageAlign = TelvarenAlignment.MiddleRight;
			lblLocation.Name = "lblLocation";
			lblLocation.TabStop = false;
			lblLocation.TextAlign = TelvarenAlignment.MiddleLeft;
			//
			// selSaveLocation
			//
			selSaveLocation.BackColor = Color.FromArgb(64, 64, 64);
			selSaveLocation.Border.Margin = 0;
			selSaveLocation.ButtonBackColor = Color.FromArgb(90, 98, 119);
			telvarenSelectionOption1.Image = null;
			resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
			telvarenSelectionOption1.Value = 0;
			telvarenSelectionOption2.Image = null;
			resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
			telvarenSelectionOption2.Value = 1;
			selSaveLocation.Choices = new TelvarenSelectionOption[] { telvarenSelectionOption1, telvarenSelectionOption2 };
			resources.ApplyResources(selSaveLocation, "selSaveLocation");
			selSaveLocation.ForeColor = Color.LightGoldenrodYellow;
			selSaveLocation.ImageAlign = TelvarenAlignment.MiddleRight;
			selSaveLocation.MaxSelections = 2;
			selSaveLocation.Name = "selSaveLocation";
			selSaveLocation.RenderVertical = false;
			selSaveLocation.SelectedButtonBackColor = Color.FromArgb(83, 119, 86);
			selSaveLocation.SelectedButtonForeColor = Color.LightGoldenrodYellow;
			selSaveLocation.SelectedIndex = 0;
			selSaveLocation.SelectedValue = 0;
			selSaveLocation.TextAlign = TelvarenAlignment.MiddleCenter;
			selSaveLocation.TextDecoration.DropShadow = true;
			selSaveLocation.SelectedIndexChanged += new EventHandler(OnSelectSaveLocation_Changed);
			//
			// grpNetworkOuter
			//
			resources.ApplyResources(grpNetworkOuter, "grpNetworkOuter");
			grpNetworkOuter.BackColor = Color.Gray;
			grpNetworkOuter.Controls.Add(grpNetworkInner);
			grpNetworkOuter.Controls.Add(selSaveLocation);
			grpNetworkOuter.ImageAlign = TelvarenAlignment.MiddleRight;
			grpNetworkOuter.Name = "grpNetworkOuter";
			grpNetworkOuter.TextAlign = TelvarenAlignment.TopLeft;
			//
			// lblLegend
			//
			resources.ApplyResources(lblLegend, "lblLegend");
			lblLegend.BackColor = Color.Transparent;
			lblLegend.Border.Effect = TelvarenBorderEffect.None;
			lblLegend.Border.IndentSize = 0;
			lblLegend.Border.Shape = TelvarenBorderShape.Rectangle;
			lblLegend.Border.Size = 0;
			lblLegend.ForeColor = Color.FromArgb(255, 219, 66);
			lblLegend.Image = Properties.Resources.GoldDiamond;
			lblLegend.ImageAlign = TelvarenAlignment.MiddleLeft;
			lblLegend.Name = "lblLegend";
			lblLegend.TextAlign = TelvarenAlignment.MiddleLeft;
			//
			// TelvarenTestRunSaveScreen
			//
			Controls.Add(lblLegend);
			Controls.Add(grpNetworkOuter);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(lblTitle);
			Name = "TelvarenTestRunSaveScreen";
			resources.ApplyResources(this, "$this");
			grpNetworkInner.ResumeLayout(false);
			grpNetworkOuter.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
