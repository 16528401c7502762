/*
 * Modal dialog for picking a property path on an object: callers set Subject, and optionally Path,
 * show the form, and read Path back after OK. Both properties pass straight through to the
 * embedded path selector, whose PathChanged event mirrors the current path into a read-only text
 * field. OK and Cancel close the dialog through their DialogResult values, and closing unhooks the
 * selector's property-grid events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// This control implements a selectable tree whose nodes
	/// are the properties of a VisionPro tool.
	/// </summary>
	public class CogToolPropertyBrowser : Form
	{
		public CogToolPropertyBrowser()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so that the localized strings replace the designer's
			// English captions.
			localizeGUI();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Public Member Functions
		public object Subject
		{
			get
			{
				return _pathBrowser.Subject;
			}
			set
			{
				_pathBrowser.Subject = value;
			}
		}

		public string Path
		{
			get
			{
				return _pathBrowser.Path;
			}
			set
			{
				_pathBrowser.Path = value;
			}
		}
		#endregion Public Member Functions

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._pathBrowser = new Cognex.VisionPro.Implementation.CogPropertyPathSelector();
			this._pathFieldPanel = new System.Windows.Forms.Panel();
			this._pathField = new System.Windows.Forms.TextBox();
			this._pathFieldCaption = new System.Windows.Forms.Label();
			this._OK = new System.Windows.Forms.Button();
			this._cancel = new System.Windows.Forms.Button();
			this._pathFieldPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _pathBrowser
			// 
			this._pathBrowser.Anchor = (((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this._pathBrowser.Location = new System.Drawing.Point(8, 32);
			this._pathBrowser.Name = "_pathBrowser";
			this._pathBrowser.Path = "";
			this._pathBrowser.Size = new System.Drawing.Size(640, 320);
#pragma warning disable 0618
			this._pathBrowser.Subject = null;
#pragma warning restore 0618
			this._pathBrowser.TabIndex = 5;
			this._pathBrowser.PathChanged += new System.EventHandler(this._pathBrowser_PathChanged);
			// 
			// _pathFieldPanel
			// 
			this._pathFieldPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this._pathFieldPanel.Controls.Add(this._pathField);
			this._pathFieldPanel.Controls.Add(this._pathFieldCaption);
			this._pathFieldPanel.Location = new System.Drawing.Point(8, 8);
			this._pathFieldPanel.Name = "_pathFieldPanel";
			this._pathFieldPanel.Size = new System.Drawing.Size(640, 24);
			this._pathFieldPanel.TabIndex = 9;
			// 
			// _pathField
			// 
			this._pathField.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._pathField.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pathField.Location = new System.Drawing.Point(77, 0);
			this._pathField.Name = "_pathField";
			this._pathField.ReadOnly = true;
			this._pathField.Size = new System.Drawing.Size(563, 13);
			this._pathField.TabIndex = 8;
			// 
			// _pathFieldCaption
			// 
			this._pathFieldCaption.AutoSize = true;
			this._pathFieldCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this._pathFieldCaption.Location = new System.Drawing.Point(0, 0);
			this._pathFieldCaption.Name = "_pathFieldCaption";
			this._pathFieldCaption.Size = new System.Drawing.Size(77, 13);
			this._pathFieldCaption.TabIndex = 7;
			this._pathFieldCaption.Text = "Selected Path:";
			// 
			// _OK
			// 
			this._OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._OK.Location = new System.Drawing.Point(224, 360);
			this._OK.Name = "_OK";
			this._OK.Size = new System.Drawing.Size(96, 24);
			this._OK.TabIndex = 10;
			this._OK.Text = "OK";
			// 
			// _cancel
			// 
			this._cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancel.Location = new System.Drawing.Point(336, 360);
			this._cancel.Name = "_cancel";
			this._cancel.Size = new System.Drawing.Size(96, 24);
			this._cancel.TabIndex = 11;
			this._cancel.Text = "Cancel";
			// 
			// CogToolPropertyBrowser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(656, 390);
			this.Controls.Add(this._cancel);
			this.Controls.Add(this._OK);
			this.Controls.Add(this._pathFieldPanel);
			this.Controls.Add(this._pathBrowser);
			this.Name = "CogToolPropertyBrowser";
			this.Text = "Select Input Property";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CogToolPropertyBrowser_FormClosing);
			this._pathFieldPanel.ResumeLayout(false);
			this._pathFieldPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Keeps the read-only field in step each time the selector raises PathChanged.
		/// </summary>
		private void _pathBrowser_PathChanged(object sender, System.EventArgs e)
		{
			_pathField.Text = _pathBrowser.Path;
		}
		/// <summary>
		/// Localize GUI text
		/// </summary>
		private void localizeGUI()
		{
			_pathFieldCaption.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkSelectedPath");
			this.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkSelInProp");
			_OK.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkOK");
			_cancel.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkCancel");
		}

		#region Private Member Functions
		/// <summary>
		/// Runs on every close, whether by OK, Cancel or the title bar, so the selector's event
		/// hooks are released each time the form closes.
		/// </summary>
		private void CogToolPropertyBrowser_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			_pathBrowser.UnRegisterPropertyGridEvents();
		}
		#endregion Private Member Functions
		#region Private Data Members

		private CogPropertyPathSelector _pathBrowser;
		private System.Windows.Forms.Panel _pathFieldPanel;
		private System.Windows.Forms.Label _pathFieldCaption;
		private Button _OK;
		private Button _cancel;
		private System.Windows.Forms.TextBox _pathField;
		private System.ComponentModel.Container components = null;
		#endregion Private Data Members
	}
}
