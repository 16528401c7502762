/*
 * Shows a Cognex property grid for any object in a form, with a toolbar drop-down that picks the
 * grid's filter threshold and a button that raises AddEvent. The grid is built in the Load handler
 * rather than in InitializeComponent. Until the form loads, the grid and the grid property are
 * null, and the object stored through Subject is handed to the grid only at that point. Two
 * handlers keep the drop-down and the grid's FilterThreshold in step in both directions, and each
 * writes only when the value differs. Closing the form clears Subject.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogJobPropertyBrowser : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnAddToRealTimeQueue;
		private Cognex.VisionPro.Implementation.Internal.CogPropertyGrid cogPropertyGrid1;
        /// <summary>
        /// Object to be shown in the grid. It is read once when the form loads and set to null when
        /// the form closes.
        /// </summary>
        private object mSubject;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripLabel filterViewCaption;
        private System.Windows.Forms.ToolStripComboBox filterView;
        private System.ComponentModel.Container components = null;

		public CogJobPropertyBrowser()
		{
			InitializeComponent();
            // Runs after InitializeComponent so the localized button texts replace the ones
            // applied from the form's resources.
            localizeGUI();
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogJobPropertyBrowser));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAddToRealTimeQueue = new System.Windows.Forms.Button();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this.filterViewCaption = new System.Windows.Forms.ToolStripLabel();
            this.filterView = new System.Windows.Forms.ToolStripComboBox();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAddToRealTimeQueue
            // 
            resources.ApplyResources(this.btnAddToRealTimeQueue, "btnAddToRealTimeQueue");
            this.btnAddToRealTimeQueue.Name = "btnAddToRealTimeQueue";
            this.btnAddToRealTimeQueue.Click += new System.EventHandler(this.btnAddToRealTimeQueue_Click);
            // 
            // _toolStrip
            // 
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterViewCaption,
            this.filterView});
            resources.ApplyResources(this._toolStrip, "_toolStrip");
            this._toolStrip.Name = "_toolStrip";
            // 
            // filterViewCaption
            // 
            this.filterViewCaption.Name = "filterViewCaption";
            resources.ApplyResources(this.filterViewCaption, "filterViewCaption");
            // 
            // filterView
            // 
            this.filterView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterView.Items.AddRange(new object[] {
            resources.GetString("filterView.Items"),
            resources.GetString("filterView.Items1"),
            resources.GetString("filterView.Items2")});
            this.filterView.Name = "filterView";
            resources.ApplyResources(this.filterView, "filterView");
            this.filterView.SelectedIndexChanged += new System.EventHandler(this.filterView_SelectedIndexChanged);
            // 
            // CogJobPropertyBrowser
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._toolStrip);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAddToRealTimeQueue);
            this.Name = "CogJobPropertyBrowser";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.JobPropertyBrowser_Closing);
            this.Load += new System.EventHandler(this.CogJobPropertyBrowser_Load);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void cogPropertyGrid1_FilterThresholdChanged(object sender, System.EventArgs e)
        {
            FilterThresholdChanged();
        }

        private void FilterThresholdChanged()
        {
            // Stays -1 when the grid does not exist yet, which leaves the drop-down with no
            // selection.
            int selectedIndex = -1;
            if (cogPropertyGrid1 != null)
            {
                CogFilterThresholdConstants newThreshold = cogPropertyGrid1.FilterThreshold;
                // Maps the grid threshold to the drop-down position in the order the items were
                // added: None is 0, Basic is 1, Advanced is 2, and any other value shows as None.
                switch (newThreshold)
                {
                    case CogFilterThresholdConstants.None:
                        selectedIndex = 0;
                        break;
                    case CogFilterThresholdConstants.Basic:
                        selectedIndex = 1;
                        break;
                    case CogFilterThresholdConstants.Advanced:
                        selectedIndex = 2;
                        break;
                    default:
                        selectedIndex = 0;
                        break;
                }
            }
            // Assigning SelectedIndex raises filterView_SelectedIndexChanged. This comparison
            // skips that round trip when nothing changed, and that handler's own check keeps the
            // grid from being written back with the value it already has.
            if (filterView.SelectedIndex != selectedIndex)
                filterView.SelectedIndex = selectedIndex;
        }

        private void filterView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CogFilterThresholdConstants threshold;
            int index = filterView.SelectedIndex;
            // Reverses the mapping in FilterThresholdChanged. Index -1, meaning no selection,
            // falls to the default case and gives a value that matches none of the three named
            // thresholds.
            switch (index)
            {
                case 0:
                    threshold = CogFilterThresholdConstants.None;
                    break;
                case 1:
                    threshold = CogFilterThresholdConstants.Basic;
                    break;
                case 2:
                    threshold = CogFilterThresholdConstants.Advanced;
                    break;
                default:
                    threshold = (CogFilterThresholdConstants)Int32.MinValue;
                    break;
            }
            // The grid is null before Load, so a selection made earlier reaches nothing. The
            // inequality check skips the write when the grid already holds this threshold.
            if ((cogPropertyGrid1 != null)
                && (cogPropertyGrid1.FilterThreshold != threshold))
                cogPropertyGrid1.FilterThreshold = threshold;
            
        }
		public delegate void CogAddToQueueEventHandler(  object sender, EventArgs e );

		[System.ComponentModel.Description("Event fired when the Add To Realtime Queue button is pressed.")]
		public event CogAddToQueueEventHandler AddEvent;

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

		private void btnAddToRealTimeQueue_Click(object sender, EventArgs e)
		{
            // With no subscribers the click does nothing. The form itself is passed as the sender.
            if (AddEvent != null)
                AddEvent(this, new EventArgs());
		}
        private void JobPropertyBrowser_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only clears the stored reference. The grid keeps the subject it was given in Load.
            Subject = null;
        }

        private void localizeGUI()
        {
            btnAddToRealTimeQueue.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkbtnAddToRealTimeQueueJobPropertyBrowserGUI");
            btnClose.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkbtnCloseJobPropertyBrowserGUI");
        }

        private void CogJobPropertyBrowser_Load(object sender, System.EventArgs e)
        {
            // Manually create cognex property grid since designer is inside dll.
            cogPropertyGrid1 = new Cognex.VisionPro.Implementation.Internal.CogPropertyGrid();

            cogPropertyGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Places the grid directly below the toolbar. If the toolbar had Top 0 and Height 25,
            // the grid would start at y 25 and, on the Size line, get height 440 - 25 = 415, since
            // Top already reflects this Location.
            cogPropertyGrid1.Location = new System.Drawing.Point(0, _toolStrip.Top + _toolStrip.Height);
            cogPropertyGrid1.Name = "cogPropertyGrid1";
            cogPropertyGrid1.Size = new System.Drawing.Size(480, 440 - cogPropertyGrid1.Top);
            cogPropertyGrid1.Subject = null;
            cogPropertyGrid1.TabIndex = 6;

            // Add Cognex property grid to the form.
            this.Controls.Add(cogPropertyGrid1);

            // Set subject of the Property grid.
            cogPropertyGrid1.Subject = mSubject;
            // Syncs the drop-down to the grid's starting threshold before the change handler is
            // attached, so this first sync does not come back through
            // cogPropertyGrid1_FilterThresholdChanged.
            FilterThresholdChanged();
            cogPropertyGrid1.FilterThresholdChanged += new System.EventHandler(this.cogPropertyGrid1_FilterThresholdChanged);
        }

        /// <summary>
        /// Returns null until the form has loaded, because the grid is created in the Load handler.
        /// </summary>
        public Cognex.VisionPro.Implementation.Internal.CogPropertyGrid grid
        {
            get
            {
                return cogPropertyGrid1;
            }
        }

        /// <summary>
        /// Must be set before the form loads to appear in the grid. Setting it later only updates
        /// the stored field.
        /// </summary>
        public object Subject
        {
            get
            {
                return mSubject;
            }
            set
            {
                mSubject = value;
            }
        }
    }
}
