/*
 * Shows a screen for browsing folders at a local or network location and picking a file. The
 * constructor takes a clone of the caller's location store and its service factory. It then runs
 * the location-change handler once, so that a list service and a list controller exist before any
 * user input. Each change of the location selector saves the current folder, asks the factory for
 * a service for the new location, and rebuilds the list controller around that service. The load
 * button, also fired by a double mouse-down on the list, either opens a folder or closes the
 * screen with OK. SelectedEntry and Locations expose the outcome.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren.VisionView;
using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Drawing;
using Drw=Cognex.Telvaren.Drawing.Implementation;
using Ftp=Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.UserInterface;
using Rect=Cognex.Telvaren.Geometry.TelvarenRectangle;

namespace Cognex.Telvaren.VisionView.Controls
{
	internal class TelvarenFolderBrowserScreen : TelvarenScreen
	{
		private TelvarenFolderEntryListBoxController _listController;
		private TelvarenFileLocationStore _locations;
		private ITelvarenFolderEntryListService _folderEntryListProvider;
		private TelvarenFolderEntryWithLocation.TelvarenFolderEntryListServiceFactory _CreateFolderEntryListProviderFor;
		private System.ComponentModel.IContainer components = null;
		private Cognex.Telvaren.Controls.TelvarenLabel lblPanelTitle;
		private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
		private Cognex.Telvaren.Controls.TelvarenGroupBox grpManageJob;
		private Cognex.Telvaren.Controls.TelvarenListBox lstFiles;
		private Cognex.Telvaren.Controls.TelvarenButton btnLoad;
		private Cognex.Telvaren.Controls.TelvarenSelector selLocation;

		public TelvarenFolderBrowserScreen(TelvarenFolderEntryWithLocation location)
		{
			_locations = location.Locations.Clone();
			_CreateFolderEntryListProviderFor = location.FolderEntryListServiceFactory;

            InitializeComponent();

			// Force load button to be disabled initially
			btnLoad.Enabled = false;
			lstFiles.SelectionChanged += lstFiles_SelectionChanged;

			// Index 0 means local and 1 means network, the same mapping
			// SelectedLocationIndexChanged uses when it reads the selector back.
			selLocation.SelectedIndex = _locations.CurrentLocation.Location == TelvarenFileLocation.LocationType.Local ? 0 : 1;

			// Force this to be called at the beginning so that _listController exists when a new selection is made before
			// OnVisibleChanged is called.
			SelectedLocationIndexChanged(this, EventArgs.Empty);

			selLocation.Visible = location.EnableDriveChange;
            // Adjust list box to fill if location selector not visible
            if (!location.EnableDriveChange)
            {
                // Growing by 30 and moving up by 30 keeps the bottom edge fixed while the list
                // takes the hidden selector's space.
                this.lstFiles.Height = this.lstFiles.Height + 30;
                this.lstFiles.Top = this.lstFiles.Top - 30; 
            }
		}

		public TelvarenFolderEntry SelectedEntry
		{
			get
			{
				return _listController.SelectedEntry;
			}
		}

		public TelvarenFileLocationStore Locations
		{
			get
			{
				return _locations;
			}
		}

		private void btnLoad_Click(object sender, EventArgs e)
		{
			// Entering a folder refreshes the list through the controller, records the new folder
			// in the store, and disables the button until something is selected again.
			if (_listController.SelectedEntry.IsFolder)
			{
				_listController.ChangeFolder(_listController.SelectedEntry.Name);
				_locations.SaveCurrentFolder(_folderEntryListProvider.CurrentFolder);
				btnLoad.Enabled = false;
			}
			else
			{
				this.Close(TelvarenDialogResult.OK);
			}
		}

		private void lstFiles_SelectionChanged(object sender, EventArgs e)
		{
			btnLoad.Enabled = lstFiles.SelectedItems.Length > 0;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close(TelvarenDialogResult.Cancel);
		}

		private void SelectedLocationIndexChanged(object sender, EventArgs e)
		{
			if (_folderEntryListProvider != null)
			{
				// Records the outgoing location's folder before the location type is switched
				// below.
				_locations.SaveCurrentFolder(this._folderEntryListProvider.CurrentFolder);
			}

			TelvarenFileLocation.LocationType previousLocation = _locations.CurrentLocation.Location;
			_locations.CurrentLocation.Location = (selLocation.SelectedIndex == 0 ? TelvarenFileLocation.LocationType.Local : TelvarenFileLocation.LocationType.Net);
			ITelvarenFolderEntryListService provider = _CreateFolderEntryListProviderFor(_locations.CurrentLocation);

			// With no provider the old list controller remains, still bound to the previous
			// location's list, so the previous location is kept as well.
			if (provider == null)
			{
				_locations.CurrentLocation.Location = previousLocation;
				return;
			}
			_folderEntryListProvider = provider;

			// A service that reports an error is not moved to the stored folder, but it still
			// becomes the list's source.
			if (_folderEntryListProvider.ErrorMessage == null)
			{
				_folderEntryListProvider.ChangeToFolder(_locations.CurrentFolder);
			}

			btnLoad.Enabled = false;

			// Recreate the TelvarenFolderEntryListBoxController with the new _folderEntryListProvider.
			_listController = new TelvarenFolderEntryListBoxController(lstFiles, _folderEntryListProvider);
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenFolderBrowserScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblPanelTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpManageJob = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.selLocation = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.lstFiles = new Cognex.Telvaren.Controls.TelvarenListBox();
            this.btnLoad = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpManageJob.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPanelTitle
            // 
            resources.ApplyResources(this.lblPanelTitle, "lblPanelTitle");
            this.lblPanelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(80)))), ((int)(((byte)(89)))));
            this.lblPanelTitle.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblPanelTitle.Border.Inset = true;
            this.lblPanelTitle.Border.Margin = 0;
            this.lblPanelTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.HorizontalLine;
            this.lblPanelTitle.Border.Size = 0;
            this.lblPanelTitle.TelvarenImage = null;
            this.lblPanelTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblPanelTitle.Image = null;
            this.lblPanelTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblPanelTitle.Name = "lblPanelTitle";
            this.lblPanelTitle.TabStop = false;
            this.lblPanelTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblPanelTitle.TextDecoration.DropShadow = true;
            // 
            // grpManageJob
            // 
            resources.ApplyResources(this.grpManageJob, "grpManageJob");
            this.grpManageJob.BackColor = System.Drawing.Color.Gray;
            this.grpManageJob.Border.Margin = 0;
            this.grpManageJob.Controls.Add(this.selLocation);
            this.grpManageJob.Controls.Add(this.lstFiles);
            this.grpManageJob.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
            this.grpManageJob.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.grpManageJob.Name = "grpManageJob";
            this.grpManageJob.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpManageJob.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // selLocation
            // 
            resources.ApplyResources(this.selLocation, "selLocation");
            this.selLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.selLocation.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.RemovableMedia;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.NetworkStorage;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            this.selLocation.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2};
            this.selLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.selLocation.MaxSelections = 2;
            this.selLocation.Name = "selLocation";
            this.selLocation.RenderVertical = false;
            this.selLocation.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selLocation.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selLocation.SelectedIndex = 0;
            this.selLocation.SelectedValue = 0;
            this.selLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.selLocation.TextDecoration.DropShadow = true;
            this.selLocation.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.selLocation.SelectedIndexChanged += new System.EventHandler(this.SelectedLocationIndexChanged);
            // 
            // lstFiles
            // 
            this.lstFiles.AllowSelection = true;
            resources.ApplyResources(this.lstFiles, "lstFiles");
            this.lstFiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lstFiles.Border.IndentSize = 6;
            this.lstFiles.Border.Inset = true;
            this.lstFiles.Border.Margin = 0;
            this.lstFiles.Border.Size = 2;
            this.lstFiles.DoubleClickEnabled = true;
            this.lstFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(219)))), ((int)(((byte)(66)))));
            this.lstFiles.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lstFiles.MultipleSelection = false;
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.RowHeight = 54F;
            this.lstFiles.ScrollBarWidth = 50;
            this.lstFiles.ShowGrid = true;
            this.lstFiles.SingleSelection = true;
            this.lstFiles.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lstFiles.DoubleMouseDown += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnLoad
            // 
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnLoad.TelvarenDisabledImage = null;
            this.btnLoad.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnLoad.DisabledImage = null;
            this.btnLoad.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnLoad.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.ChangeJob_32x32;
            this.btnLoad.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnLoad.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnLoad.Latched = false;
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Pushed = false;
            this.btnLoad.PushedBackgroundImage = null;
            this.btnLoad.Secured = true;
            this.btnLoad.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnLoad.TextDecoration.DropShadow = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // TelvarenFolderBrowserScreen
            // 
            this.Controls.Add(this.grpManageJob);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.lblPanelTitle);
            resources.ApplyResources(this, "$this");
            this.Name = "TelvarenFolderBrowserScreen";
            this.grpManageJob.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
