/*
 * Wraps a CogPropertyGrid under a toolbar so a user can pick a member of the Subject object,
 * exposing the pick as a string Path and raising PathChanged whenever the grid's selected property
 * changes. Two drop-downs mirror the grid's filter threshold and auto-expand mode in both
 * directions: toolbar selections are written to the grid, and grid change events move the toolbar
 * selection back. Each direction writes only when the value differs, so a change settles after one
 * round trip instead of looping. Auto-expand changes reach this control only between
 * RegisterPropertyGridEvents and UnRegisterPropertyGridEvents.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation
{
	public class CogPropertyPathSelector : System.Windows.Forms.UserControl
	{
        CogPropertyGrid _propertyBrowser;
        ToolStrip _toolStrip;
        ToolStripLabel filterViewCaption;
        ToolStripComboBox filterView;
        ToolStripLabel toolStripLabel1;
        ToolStripComboBox toolStripComboBox1;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Raised for every selected-property change in the grid, including one caused by assigning
        /// Path.
        /// </summary>
        public event EventHandler PathChanged;

        protected virtual void OnPathChanged()
        {
            if (this.PathChanged != null)
            {
                this.PathChanged(this, EventArgs.Empty);
            }
        }

		public CogPropertyPathSelector()
		{
			// This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // The designer filled the drop-downs with fixed English text, and these lines replace
            // it with localized strings. Item order must stay All, Expanded, Typical and then
            // Common, None, because the index switches below map positions to constants.
            this.filterViewCaption.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkfilterViewCaptionCogFloatingPropertyBrowser");
            this.filterView.Items.Clear();
            this.filterView.Items.AddRange(new object[] {
                CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkfilterViewAllCogFloatingPropertyBrowser"),
                CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkfilterViewExpandCogFloatingPropertyBrowser"),
                CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkfilterViewTypicalCogFloatingPropertyBrowser")});
            this.filterView.ToolTipText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkPropertyPathSelectorViewTip");
            this.toolStripLabel1.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkautoExpandCogFloatingPropertyBrowser");
            this.toolStripComboBox1.Items.Clear();
            this.toolStripComboBox1.Items.AddRange(new object[] {
                CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkautoExpandCommonCogFloatingPropertyBrowser"),
                CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkautoExpandNoneCogFloatingPropertyBrowser")});

            // Runs after the items are replaced, since clearing them drops the selection. Setting
            // the index raises filterView_SelectedIndexChanged, which writes nothing back because
            // the grid already holds that threshold.
            FilterThresholdChanged();

            // Subscribed after the initial sync so later threshold changes made directly on the
            // grid update the drop-down.
            this._propertyBrowser.FilterThresholdChanged += new EventHandler(this._propertyBrowser_FilterThresholdChanged);
            // Shows the current auto-expand mode at construction. Later changes arrive only
            // through the static event wired in RegisterPropertyGridEvents.
            AutoExpandModeChanged();
        }

		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

        public object Subject
        {
            get { return _propertyBrowser.Subject; }
            set { _propertyBrowser.Subject = value; }
        }

        /// <summary>
        /// Converts between the grid's selected member chain and a path string through
        /// CogToolTerminals.
        /// </summary>
        public string Path
        {
            get 
            {
                try
                {
                    return CogToolTerminals.ConvertMemberInfosToPath(_propertyBrowser.SelectedProperty.Path, _propertyBrowser.Subject);
                }
                catch
                {
                    // Any conversion failure, such as no Subject or no selection, yields an empty
                    // string.
                    return "";
                }
            }
            set
            {
                try
                {
                    _propertyBrowser.SelectedProperty = new CogPropertyGrid.CogPropertyPath(_propertyBrowser.Subject, CogToolTerminals.ConvertPathToMemberInfos(_propertyBrowser.Subject, value));
                }
                catch
                {
                    // A path that cannot be resolved against Subject falls back to an empty member
                    // chain rather than leaving the previous selection in place.
                    _propertyBrowser.SelectedProperty = new CogPropertyGrid.CogPropertyPath(_propertyBrowser.Subject, new System.Reflection.MemberInfo[0]);
                }
            }
        }

        public void RegisterPropertyGridEvents()
        {
            // AutoExpandModeChanged is static on CogPropertyGrid, so the subscription holds a
            // reference to this instance until UnRegisterPropertyGridEvents removes it. Calling
            // Register twice adds two handlers.
            CogPropertyGrid.AutoExpandModeChanged += new EventHandler(this._propertyBrowser_autoExpandModeChanged);
        }

        public void UnRegisterPropertyGridEvents()
        {
            // Removal works with a fresh delegate because delegates with the same target and
            // method compare equal.
            CogPropertyGrid.AutoExpandModeChanged -= new EventHandler(this._propertyBrowser_autoExpandModeChanged);
        }

		/// <summary>
		/// Also wires the grid's SelectedPropertyChanged to raise PathChanged, and docks the grid
		/// to fill the space below the toolbar.
		/// </summary>
		private void InitializeComponent()
		{
            this._propertyBrowser = new CogPropertyGrid();
            this._toolStrip = new ToolStrip();
            this.filterViewCaption = new System.Windows.Forms.ToolStripLabel();
            this.filterView = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();

            //
            // _propertyBrowser
            //
            this._propertyBrowser.Dock = DockStyle.Fill;
            this._propertyBrowser.Location = new System.Drawing.Point(0, 25);
            this._propertyBrowser.Name = "_propertyBrowser";
            this._propertyBrowser.Size = new System.Drawing.Size(279, 111);
            this._propertyBrowser.Subject = null;
            this._propertyBrowser.TabIndex = 0;
            this._propertyBrowser.SelectedPropertyChanged += this._propertyBrowser_SelectedPropertyChanged;

            //
            // _toolStrip
            //
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterViewCaption,
            this.filterView,
            this.toolStripLabel1,
            this.toolStripComboBox1});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(279, 25);
            this._toolStrip.TabIndex = 8;
            this._toolStrip.Text = "toolStrip1";

            //
            // filterViewCaption
            //
            this.filterViewCaption.Name = "filterViewCaption";
            this.filterViewCaption.Size = new System.Drawing.Size(46, 22);
            this.filterViewCaption.Text = "Browse:";

            //
            // filterView
            //
            this.filterView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterView.Items.AddRange(new object[] {
            "All (unfiltered)",
            "Expanded",
            "Typical"});
            this.filterView.Name = "filterView";
            this.filterView.Size = new System.Drawing.Size(125, 25);
            this.filterView.ToolTipText = "Sets which members will be displayed in the Property Browser";
            this.filterView.SelectedIndexChanged += new System.EventHandler(this.filterView_SelectedIndexChanged);

            //
            // toolStripLabel1
            //
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(76, 22);
            this.toolStripLabel1.Text = " Auto Expand:";

            //
            // toolStripComboBox1
            //
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Items.AddRange(new object[] {
            "Common Members",
            "None"});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(140, 21);
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.autoExpand_SelectedIndexChanged);

            //
            // CogPropertyPathSelector
            //
            this.Controls.Add(this._propertyBrowser);
            this.Controls.Add(this._toolStrip);
            this.Name = "CogPropertyPathSelector";
            this.Size = new System.Drawing.Size(279, 136);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        void _propertyBrowser_SelectedPropertyChanged(object sender, CogPropertyGrid.SelectedPropertyChangeEventArgs e)
        {
            OnPathChanged();
        }

        private void filterView_SelectedIndexChanged(object sender, EventArgs e)
        {
            CogFilterThresholdConstants targetFilter;
            // Index 1 maps to Expanded and index 2 to Typical. Every other index, including -1 for
            // no selection, maps to AllMembers.
            switch (this.filterView.SelectedIndex)
            {
                case 1: // Expand
                    targetFilter = CogFilterThresholdConstants.Expanded;
                    break;
                case 2: // Typical
                    targetFilter = CogFilterThresholdConstants.Typical;
                    break;
                default: // All
                    targetFilter = CogFilterThresholdConstants.AllMembers;
                    break;
            }
            // Skipping an unchanged value keeps the grid's FilterThresholdChanged event from
            // echoing back into FilterThresholdChanged.
            if (this._propertyBrowser.FilterThreshold != targetFilter)
            {
                this._propertyBrowser.FilterThreshold = targetFilter;
            }
        }

        private void _propertyBrowser_FilterThresholdChanged(object sender, EventArgs e)
        {
            this.FilterThresholdChanged();
        }

        private void autoExpand_SelectedIndexChanged(object sender, EventArgs e)
        {
            CogPropertyGridAutoExpandModeConstants newAutoExpandMode;
            // Index 1 maps to None. Every other index, including -1, maps to UseCommonMembers.
            switch (toolStripComboBox1.SelectedIndex)
            {
                case 1: // None
                    newAutoExpandMode = CogPropertyGridAutoExpandModeConstants.None;
                    break;
                default: // Common
                    newAutoExpandMode = CogPropertyGridAutoExpandModeConstants.UseCommonMembers;
                    break;
            }
            if (this._propertyBrowser != null && this._propertyBrowser.AutoExpandMode != newAutoExpandMode)
            {
                this._propertyBrowser.AutoExpandMode = newAutoExpandMode;
            }
        }

        private void _propertyBrowser_autoExpandModeChanged(object sender, EventArgs e)
        {
            AutoExpandModeChanged();
        }

        /// <summary>
        /// Applies the reverse mapping of filterView_SelectedIndexChanged, so any threshold other
        /// than Expanded or Typical selects item 0, All.
        /// </summary>
        private void FilterThresholdChanged()
        {
            int targetIndex = -1;
            switch (this._propertyBrowser.FilterThreshold)
            {
                case CogFilterThresholdConstants.Expanded:
                    targetIndex = 1;
                    break;
                case CogFilterThresholdConstants.Typical:
                    targetIndex = 2;
                    break;
                default:
                    targetIndex = 0;
                    break;
            }

            // The equality check stops the SelectedIndexChanged handler from firing when the index
            // is already correct.
            if (this.filterView.SelectedIndex != targetIndex)
            {
                this.filterView.SelectedIndex = targetIndex;
            }
        }

        private void AutoExpandModeChanged()
        {
            // Stays -1 when there is no grid, which clears the drop-down selection.
            int targetIndex = -1;
            if (this._propertyBrowser != null)
            {
                switch (this._propertyBrowser.AutoExpandMode)
                {
                    case CogPropertyGridAutoExpandModeConstants.None:
                        targetIndex = 1;
                        break;
                    default:
                        targetIndex = 0;
                        break;
                }
            }
            // Changing the index raises autoExpand_SelectedIndexChanged, which returns without
            // writing because the grid already holds the matching mode.
            if (this.toolStripComboBox1.SelectedIndex != targetIndex)
            {
                this.toolStripComboBox1.SelectedIndex = targetIndex;
            }
        }


        /// <summary>
        /// Exposes the inner grid itself, so filter-threshold changes made through it still reach
        /// the toolbar through the subscribed event.
        /// </summary>
        public CogPropertyGrid Browser
        {
            get { return this._propertyBrowser; }
        }

  	}
}
