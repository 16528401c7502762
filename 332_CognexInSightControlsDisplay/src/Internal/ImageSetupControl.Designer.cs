using System;
using Cognex.InSight.Controls.UI.Behavior;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class ImageSetupControl : UserControl, IImageSetupView, IHaveLayoutConstraints
    {
        private readonly ImageSetupController controller;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Interface implementations

        public SolmetorInSight InSight
        {
            get { return this.controller.InSight; }
            set { this.controller.InSight = value; }
        }

        public SolmetorInSightDisplay Display
        {
            get { return this.controller.Display; }
            set { this.controller.Display = value; }
        }

        #endregion

        public event EventHandler ProcessArgumentUpdatesEvent
        {
            add { this.controller.ProcessArgumentUpdatesEvent += value; }
            remove { this.controller.ProcessArgumentUpdatesEvent -= value; }
        }

        public ImageSetupControl()
        {
            InitializeComponent();
            this.controller = new ImageSetupController(this);
        }

        public void Initialize(SolmetorCellLocation cell, string expression, bool sendRunSingleInit, System.Collections.Hashtable options)
        {
            this.controller.Initialize(cell, expression, sendRunSingleInit, options);
        }

        public bool CloseDialog(DialogResult result)
        {
            return this.controller.CloseDialog(result);
        }

        public void RefreshContents()
        {
            this.controller.RefreshImageReference();
        }

        public void StopLiveImage()
        {
            this.controller.StopLiveImage();
        }

        private void buttonLive_Click(object sender, System.EventArgs e)
        {
            this.controller.StartStopLiveImage();
        }

        private void buttonOpenImage_Click(object sender, System.EventArgs e)
        {
            this.controller.OpenImage();
        }

        private void buttonChangeImageReference_Click(object sender, System.EventArgs e)
        {
            this.controller.ChangeImageReference();
        }

        #region IImageSetupView Members

        public Cursor CurrentCursor
        {
            set
            {
                this.Cursor = value;
            }
        }

        public Cognex.InSight.Controls.Internal.SolmetorDialogResult ShowMessageBox(string text, string caption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons buttons, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons icon)
        {
            return Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(text, caption, buttons, icon);
        }

        public string ImageReferenceCell
        {
            set
            {
                string cell = string.Empty;
                for (int i = 0; i < value.Length; i++)
                {
                    if (value[i] != '$')
                    {
                        cell += value[i].ToString();
                    }
                }
                string cellRefString = Cognex.InSight.Explorer.Resources.Resource.OcvImageReferenceCell;
                string cellRef = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}{1}", cellRefString, cell);
                this.lblImageReferenceCell.Text = cellRef;
            }
        }

        public bool ShowImageReferenceControls
        {
            set
            {
                this.labelImageReferenceInfo.Visible = value;
                this.lblImageReferenceCell.Visible = value;
                this.buttonChangeImageReference.Visible = value;
            }
        }

        public string StartStopLiveButtonText
        {
            get
            {
                return this.buttonLive.Text;
            }
            set
            {
                this.buttonLive.Text = value;
            }
        }

        public bool OpenImageEnabled
        {
            set
            {
                this.buttonOpenImage.Enabled = value;
            }
        }

        public bool SelectReferenceImageEnabled
        {
            set
            {
                this.buttonChangeImageReference.Enabled = value;
            }
        }

        public bool SelectReferenceImageVisible
        {
            set
            {
            }
        }

        #endregion
        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true,
            };
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageSetupControl));
            this.labelImageReferenceInfo = new System.Windows.Forms.Label();
            this.buttonChangeImageReference = new Cognex.InSight.Controls.UI.Button();
            this.buttonLive = new Cognex.InSight.Controls.UI.Button();
            this.buttonOpenImage = new Cognex.InSight.Controls.UI.Button();
            this.lblImageReferenceCell = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonChangeImageReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonLive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonOpenImage)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelImageReferenceInfo
            //
            resources.ApplyResources(this.labelImageReferenceInfo, "labelImageReferenceInfo");
            this.tableLayoutPanel1.SetColumnSpan(this.labelImageReferenceInfo, 2);
            this.labelImageReferenceInfo.Name = "labelImageReferenceInfo";
            // 
            // buttonChangeImageReference
            // 
            resources.ApplyResources(this.buttonChangeImageReference, "buttonChangeImageReference");
            this.buttonChangeImageReference.Name = "buttonChangeImageReference";
            this.buttonChangeImageReference.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.buttonChangeImageReference.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("buttonChangeImageReference.RootElement.Padding")));
            this.buttonChangeImageReference.Click += new System.EventHandler(this.buttonChangeImageReference_Click);
            // 
            // buttonLive
            // 
            resources.ApplyResources(this.buttonLive, "buttonLive");
            this.buttonLive.Name = "buttonLive";
            this.buttonLive.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.buttonLive.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("buttonLive.RootElement.Padding")));
            this.buttonLive.Click += new System.EventHandler(this.buttonLive_Click);
            // 
            // buttonOpenImage
            // 
            resources.ApplyResources(this.buttonOpenImage, "buttonOpenImage");
            this.buttonOpenImage.Name = "buttonOpenImage";
            this.buttonOpenImage.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.buttonOpenImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("buttonOpenImage.RootElement.Padding")));
            this.buttonOpenImage.Click += new System.EventHandler(this.buttonOpenImage_Click);
            // 
            // lblImageReferenceCell
            // 
            resources.ApplyResources(this.lblImageReferenceCell, "lblImageReferenceCell");
            this.tableLayoutPanel1.SetColumnSpan(this.lblImageReferenceCell, 2);
            this.lblImageReferenceCell.Name = "lblImageReferenceCell";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonLive, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelImageReferenceInfo, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.buttonOpenImage, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblImageReferenceCell, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonChangeImageReference, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ImageSetupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ImageSetupControl";
            ((System.ComponentModel.ISupportInitialize)(this.buttonChangeImageReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonLive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonOpenImage)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelImageReferenceInfo;
        private Cognex.InSight.Controls.UI.Button buttonChangeImageReference;
        private Cognex.InSight.Controls.UI.Button buttonLive;
        private Cognex.InSight.Controls.UI.Button buttonOpenImage;
        private System.Windows.Forms.Label lblImageReferenceCell;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
