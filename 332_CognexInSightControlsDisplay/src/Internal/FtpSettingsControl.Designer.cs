using System.ComponentModel;

namespace Cognex.InSight.Controls.Display.Internal
{
	partial class FtpSettingsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

        private System.Windows.Forms.ErrorProvider errorProvider1;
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FtpSettingsControl));
			chkPassiveTransfers = new Cognex.InSight.Controls.UI.CheckBox();
			m_lblRemotePort = new System.Windows.Forms.Label();
			m_lblLocalPort = new System.Windows.Forms.Label();
			m_lblConnectionRetry = new System.Windows.Forms.Label();
			m_lblReadTimeout = new System.Windows.Forms.Label();
			m_lblIdleTimeout = new System.Windows.Forms.Label();
			m_numRemotePort = new Cognex.InSight.Controls.UI.NumericEdit();
			m_numLocalPort = new Cognex.InSight.Controls.UI.NumericEdit();
			m_numConnectionRetries = new Cognex.InSight.Controls.UI.NumericEdit();
			m_numReadTimeout = new Cognex.InSight.Controls.UI.NumericEdit();
			m_numIdleTimeout = new Cognex.InSight.Controls.UI.NumericEdit();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
			((System.ComponentModel.ISupportInitialize)(chkPassiveTransfers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_numRemotePort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_numLocalPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_numConnectionRetries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_numReadTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_numIdleTimeout)).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(errorProvider1)).BeginInit();
			SuspendLayout();
			// 
			// chkPassiveTransfers
			// 
			resources.ApplyResources(chkPassiveTransfers, "chkPassiveTransfers");
			chkPassiveTransfers.Name = "chkPassiveTransfers";
			chkPassiveTransfers.RootElement.AccessibleDescription = resources.GetString("chkPassiveTransfers.RootElement.AccessibleDescription");
			chkPassiveTransfers.RootElement.AccessibleName = resources.GetString("chkPassiveTransfers.RootElement.AccessibleName");
			chkPassiveTransfers.RootElement.Alignment = (System.Drawing.ContentAlignment)(resources.GetObject("chkPassiveTransfers.RootElement.Alignment"));
			chkPassiveTransfers.RootElement.AngleTransform = (float)(resources.GetObject("chkPassiveTransfers.RootElement.AngleTransform"));
			chkPassiveTransfers.RootElement.FlipText = (bool)(resources.GetObject("chkPassiveTransfers.RootElement.FlipText"));
			chkPassiveTransfers.RootElement.Margin = (System.Windows.Forms.Padding)(resources.GetObject("chkPassiveTransfers.RootElement.Margin"));
			chkPassiveTransfers.RootElement.Text = resources.GetString("chkPassiveTransfers.RootElement.Text");
			chkPassiveTransfers.RootElement.TextOrientation = (System.Windows.Forms.Orientation)(resources.GetObject("chkPassiveTransfers.RootElement.TextOrientation"));
			// 
			// m_lblRemotePort
			// 
			resources.ApplyResources(m_lblRemotePort, "m_lblRemotePort");
			m_lblRemotePort.Name = "m_lblRemotePort";
			// 
			// m_lblLocalPort
			// 
			resources.ApplyResources(m_lblLocalPort, "m_lblLocalPort");
			m_lblLocalPort.Name = "m_lblLocalPort";
			// 
			// m_lblConnectionRetry
			// 
			resources.ApplyResources(m_lblConnectionRetry, "m_lblConnectionRetry");
			m_lblConnectionRetry.Name = "m_lblConnectionRetry";
			// 
			// m_lblReadTimeout
			// 
			resources.ApplyResources(m_lblReadTimeout, "m_lblReadTimeout");
			m_lblReadTimeout.Name = "m_lblReadTimeout";
			// 
			// m_lblIdleTimeout
			// 
			resources.ApplyResources(m_lblIdleTimeout, "m_lblIdleTimeout");
			m_lblIdleTimeout.Name = "m_lblIdleTimeout";
			// 
			// m_numRemotePort
			// 
			resources.ApplyResources(m_numRemotePort, "m_numRemotePort");
			m_numRemotePort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			m_numRemotePort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			m_numRemotePort.Name = "m_numRemotePort";
			m_numRemotePort.RootElement.AccessibleDescription = resources.GetString("m_numRemotePort.RootElement.AccessibleDescription");
			m_numRemotePort.RootElement.AccessibleName = resources.GetString("m_numRemotePort.RootElement.AccessibleName");
			m_numRemotePort.RootElement.Alignment = (System.Drawing.ContentAlignment)(resources.GetObject("m_numRemotePort.RootElement.Alignment"));
			m_numRemotePort.RootElement.AngleTransform = (float)(resources.GetObject("m_numRemotePort.RootElement.AngleTransform"));
			m_numRemotePort.RootElement.FlipText = (bool)(resources.GetObject("m_numRemotePort.RootElement.FlipText"));
			m_numRemotePort.RootElement.Margin = (System.Windows.Forms.Padding)(resources.GetObject("m_numRemotePort.RootElement.Margin"));
			m_numRemotePort.RootElement.MinSize = new System.Drawing.Size(58, 20);
			m_numRemotePort.RootElement.Text = resources.GetString("m_numRemotePort.RootElement.Text");
			m_numRemotePort.RootElement.TextOrientation = (System.Windows.Forms.Orientation)(resources.GetObject("m_numRemotePort.RootElement.TextOrientation"));
			m_numRemotePort.TabStop = false;
			m_numRemotePort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			m_numRemotePort.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// m_numLocalPort
			// 
			resources.ApplyResources(m_numLocalPort, "m_numLocalPort");
			m_numLocalPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			m_numLocalPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			m_numLocalPort.Name = "m_numLocalPort";
			m_numLocalPort.RootElement.AccessibleDescription = resources.GetString("m_numLocalPort.RootElement.AccessibleDescription");
			m_numLocalPort.RootElement.AccessibleName = resources.GetString("m_numLocalPort.RootElement.AccessibleName");
			m_numLocalPort.RootElement.Alignment = (System.Drawing.ContentAlignment)(resources.GetObject("m_numLocalPort.RootElement.Alignment"));
			m_numLocalPort.RootElement.AngleTransform = (float)(resources.GetObject("m_numLocalPort.RootElement.AngleTransform"));
			m_numLocalPort.RootElement.FlipText = (bool)(resources.GetObject("m_numLocalPort.RootElement.FlipText"));
			m_numLocalPort.RootElement.Margin = (System.Windows.Forms.Padding)(resources.GetObject("m_numLocalPort.RootElement.Margin"));
			m_numLocalPort.RootElement.MinSize = new System.Drawing.Size(58, 20);
			m_numLocalPort.RootElement.Text = resources.GetString("m_numLocalPort.RootElement.Text");
			m_numLocalPort.RootElement.TextOrientation = (System.Windows.Forms.Orientation)(resources.GetObject("m_numLocalPort.RootElement.TextOrientation"));
			m_numLocalPort.TabStop = false;
			m_numLocalPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			m_numLocalPort.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// m_numConnectionRetries
			// 
			resources.ApplyResources(m_numConnectionRetries, "m_numConnectionRetries");
			m_numConnectionRetries.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			m_numConnectionRetries.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			m_numConnectionRetries.Name = "m_numConnectionRetries";
			m_numConnectionRetries.RootElement.AccessibleDescription = resources.GetString("m_numConnectionRetries.RootElement.AccessibleDescription");
			m_numConnectionRetries.RootElement.AccessibleName = resources.GetString("m_numConnectionRetries.RootElement.AccessibleName");
			m_numConnectionRetries.RootElement.Alignment = (System.Drawing.ContentAlignment)(resources.GetObject("m_numConnectionRetries.RootElement.Alignment"));
			m_numConnectionRetries.RootElement.AngleTransform = (float)(resources.GetObject("m_numConnectionRetries.RootElement.AngleTransform"));
			m_numConnectionRetries.RootElement.FlipText = (bool)(resources.GetObject("m_numConnectionRetries.RootElement.FlipText"));
			m_numConnectionRetries.RootElement.Margin = (System.Windows.Forms.Padding)(resources.GetObject("m_numConnectionRetries.RootElement.Margin"));
			m_numConnectionRetries.RootElement.MinSize = new System.Drawing.Size(58, 20);
			m_numConnectionRetries.RootElement.Text = resources.GetString("m_numConnectionRetries.RootElement.Text");
			m_numConnectionRetries.RootElement.TextOrientation = (System.Windows.Forms.Orientation)(resources.GetObject("m_numConnectionRetries.RootElement.TextOrientation"));
			m_numConnectionRetries.TabStop = false;
			m_numConnectionRetries.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			m_numConnectionRetries.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// m_numReadTimeout
			// 
			resources.ApplyResources(m_numReadTimeout, "m_numReadTimeout");
			m_numReadTimeout.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			m_numReadTimeout.Name = "m_numReadTimeout";
			m_numReadTimeout.RootElement.AccessibleDescription = resources.GetString("m_numReadTimeout.RootElement.AccessibleDescription");
			m_numReadTimeout.RootElement.AccessibleName = resources.GetString("m_numReadTimeout.RootElement.AccessibleName");
			m_numReadTimeout.RootElement.Alignment = (System.Drawing.ContentAlignment)(resources.GetObject("m_numReadTimeout.RootElement.Alignment"));
			m_numReadTimeout.RootElement.AngleTransform = (float)(resources.GetObject("m_numReadTimeout.RootElement.AngleTransform"));
			m_numReadTimeout.RootElement.FlipText = (bool)(resources.GetObject("m_numReadTimeout.RootElement.FlipText"));
			m_numReadTimeout.RootElement.Margin = (System.Windows.Forms.Padding)(resources.GetObject("m_numReadTimeout.RootElement.Margin"));
			m_numReadTimeout.RootElement.MinSize = new System.Drawing.Size(58, 20);
			m_numReadTimeout.RootElement.Text = resources.GetString("m_numReadTimeout.RootElement.Text");
			m_numReadTimeout.RootElement.TextOrientation = (System.Windows.Forms.Orientation)(resources.GetObject("m_numReadTimeout.RootElement.TextOrientation"));
			m_numReadTimeout.TabStop = false;
			m_numReadTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			m_numReadTimeout.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// m_numIdleTimeout
			// 
			resources.ApplyResources(m_numIdleTimeout, "m_numIdleTimeout");
			m_numIdleTimeout.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			m_numIdleTimeout.Name = "m_numIdleTimeout";
			m_numIdleTimeout.RootElement.AccessibleDescription = resources.GetString("m_numIdleTimeout.RootElement.AccessibleDescription");
			m_numIdleTimeout.RootElement.AccessibleName = resources.GetString("m_numIdleTimeout.RootElement.AccessibleName");
			m_numIdleTimeout.RootElement.Alignment = (System.Drawing.ContentAlignment)(resources.GetObject("m_numIdleTimeout.RootElement.Alignment"));
			m_numIdleTimeout.RootElement.AngleTransform = (float)(resources.GetObject("m_numIdleTimeout.RootElement.AngleTransform"));
			m_numIdleTimeout.RootElement.FlipText = (bool)(resources.GetObject("m_numIdleTimeout.RootElement.FlipText"));
			m_numIdleTimeout.RootElement.Margin = (System.Windows.Forms.Padding)(resources.GetObject("m_numIdleTimeout.RootElement.Margin"));
			m_numIdleTimeout.RootElement.MinSize = new System.Drawing.Size(58, 20);
			m_numIdleTimeout.RootElement.Text = resources.GetString("m_numIdleTimeout.RootElement.Text");
			m_numIdleTimeout.RootElement.TextOrientation = (System.Windows.Forms.Orientation)(resources.GetObject("m_numIdleTimeout.RootElement.TextOrientation"));
			m_numIdleTimeout.TabStop = false;
			m_numIdleTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			m_numIdleTimeout.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(m_lblIdleTimeout, 0, 0);
			tableLayoutPanel1.Controls.Add(chkPassiveTransfers, 0, 5);
			tableLayoutPanel1.Controls.Add(m_numIdleTimeout, 2, 0);
			tableLayoutPanel1.Controls.Add(m_numRemotePort, 2, 4);
			tableLayoutPanel1.Controls.Add(m_lblRemotePort, 0, 4);
			tableLayoutPanel1.Controls.Add(m_lblReadTimeout, 0, 1);
			tableLayoutPanel1.Controls.Add(m_lblLocalPort, 0, 3);
			tableLayoutPanel1.Controls.Add(m_numLocalPort, 2, 3);
			tableLayoutPanel1.Controls.Add(m_numReadTimeout, 2, 1);
			tableLayoutPanel1.Controls.Add(m_lblConnectionRetry, 0, 2);
			tableLayoutPanel1.Controls.Add(m_numConnectionRetries, 2, 2);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// FtpSettingsControl
			// 
			this.Controls.Add(tableLayoutPanel1);
			this.Name = "FtpSettingsControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(chkPassiveTransfers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_numRemotePort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_numLocalPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_numConnectionRetries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_numReadTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_numIdleTimeout)).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(errorProvider1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
