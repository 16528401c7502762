namespace Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet
{
	partial class RemoteSubnetConfigScreen
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteSubnetConfigScreen));
			this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.grpPanel = new Cognex.Telvaren.Controls.TelvarenGroupBox();
			this.lstSubnets = new Cognex.Telvaren.Controls.TelvarenListBox();
			this.btnDelete = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnDetails = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnAdd = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
			this.grpPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
			this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.SoftRounded;
			this.lblTitle.Border.Size = 0;
			this.lblTitle.TelvarenImage = null;
			this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblTitle.Image = null;
			this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			// 
			// grpPanel
			// 
			resources.ApplyResources(this.grpPanel, "grpPanel");
			this.grpPanel.BackColor = System.Drawing.Color.Gray;
			this.grpPanel.Border.Margin = 2;
			this.grpPanel.Controls.Add(this.lstSubnets);
			this.grpPanel.Controls.Add(this.btnDelete);
			this.grpPanel.Controls.Add(this.btnDetails);
			this.grpPanel.Controls.Add(this.btnAdd);
			this.grpPanel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.grpPanel.Name = "grpPanel";
			this.grpPanel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			// 
			// lstSubnets
			// 
			this.lstSubnets.AllowSelection = true;
			resources.ApplyResources(this.lstSubnets, "lstSubnets");
			this.lstSubnets.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lstSubnets.Border.IndentSize = 6;
			this.lstSubnets.Border.Inset = true;
			this.lstSubnets.Border.Size = 2;
			this.lstSubnets.DoubleClickEnabled = true;
			this.lstSubnets.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(219)))), ((int)(((byte)(66)))));
			this.lstSubnets.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.lstSubnets.MultipleSelection = false;
			this.lstSubnets.Name = "lstSubnets";
			this.lstSubnets.RowHeight = 50F;
			this.lstSubnets.ScrollBarWidth = 50;
			this.lstSubnets.ShowGrid = true;
			this.lstSubnets.SingleSelection = true;
			this.lstSubnets.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.lstSubnets.DoubleMouseDown += new System.EventHandler(this.btnDetails_Click);
			this.lstSubnets.SelectionChanged += new System.EventHandler(this.lstSubnets_SelectionChanged);
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnDelete.TelvarenDisabledImage = null;
			this.btnDelete.DisabledImage = null;
			this.btnDelete.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDelete.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DeleteIcon;
			this.btnDelete.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnDelete.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
			this.btnDelete.Latched = false;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Pushed = false;
			this.btnDelete.PushedBackgroundImage = null;
			this.btnDelete.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnDelete.TextDecoration.DropShadow = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnDetails
			// 
			resources.ApplyResources(this.btnDetails, "btnDetails");
			this.btnDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnDetails.TelvarenDisabledImage = null;
			this.btnDetails.DisabledImage = null;
			this.btnDetails.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDetails.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
			this.btnDetails.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnDetails.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
			this.btnDetails.Latched = false;
			this.btnDetails.Name = "btnDetails";
			this.btnDetails.Pushed = false;
			this.btnDetails.PushedBackgroundImage = null;
			this.btnDetails.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnDetails.TextDecoration.DropShadow = true;
			this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnAdd.TelvarenDisabledImage = null;
			this.btnAdd.DisabledImage = null;
			this.btnAdd.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnAdd.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
			this.btnAdd.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnAdd.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
			this.btnAdd.Latched = false;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Pushed = false;
			this.btnAdd.PushedBackgroundImage = null;
			this.btnAdd.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnAdd.TextDecoration.DropShadow = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnOk.TelvarenDisabledImage = null;
			this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnOk.DisabledImage = null;
			this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
			this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnOk.Latched = false;
			this.btnOk.Name = "btnOk";
			this.btnOk.Pushed = false;
			this.btnOk.PushedBackgroundImage = null;
			this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnOk.TextDecoration.DropShadow = true;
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
			this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnCancel.Latched = false;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Pushed = false;
			this.btnCancel.PushedBackgroundImage = null;
			this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnCancel.TextDecoration.DropShadow = true;
			// 
			// RemoteSubnetConfigScreen
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpPanel);
			this.Controls.Add(this.lblTitle);
			this.Name = "RemoteSubnetConfigScreen";
			resources.ApplyResources(this, "$this");
			this.grpPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
		private Cognex.Telvaren.Controls.TelvarenGroupBox grpPanel;
		private Cognex.Telvaren.Controls.TelvarenButton btnOk;
		private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
		private Cognex.Telvaren.Controls.TelvarenButton btnDetails;
		private Cognex.Telvaren.Controls.TelvarenButton btnAdd;
		private Cognex.Telvaren.Controls.TelvarenButton btnDelete;
		private Cognex.Telvaren.Controls.TelvarenListBox lstSubnets;
	}
}
