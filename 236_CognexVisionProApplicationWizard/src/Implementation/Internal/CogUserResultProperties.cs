/*
 * Edits a designer GUI item that is bound to one of its job's user results. RefreshControls lists
 * the job's user result names, taken from a CogJobManagerAnalyzer, and selects the item's JobPath.
 * Choosing a name stores it as JobPath and sets the control type and flags from the matching
 * descriptor. Caption edits go to both the item and its tree node. _clearingPathField makes the
 * selection handler ignore events raised while the list is cleared.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.ApplicationWizard.Resources;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.QuickBuild;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	public class CogUserResultProperties : CogJobTabsPage.CogDesignerGUIItemEditor
	{
		private System.ComponentModel.Container components = null;
		private readonly CogDesignerGUIJobItem _jobItem;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label _captionFieldCaption;
		private System.Windows.Forms.TextBox _captionField;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ComboBox _pathField;
		private System.Windows.Forms.Label _pathFieldCaption;
		private readonly CogJobTabsPage.CogItemTypeNode _node;
		/// <summary>
		/// True only while RefreshControls clears the path list.
		/// </summary>
		private bool _clearingPathField;

		public CogUserResultProperties(CogDesignerGUIJobItem jobItem, 
			CogDesignerApplicationInfo app,
			CogJobManager jobManager, 
			CogDesignerGUITab tab,
			CogJobTabsPage.CogItemTypeNode node) : 
			base(jobItem, app, jobManager, tab)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Glue to Resource Manager to get localized strings
			localizeGUI();

			_jobItem	= jobItem;
			_node		= node;
			_captionField.Text = _jobItem.Caption;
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this._captionField = new System.Windows.Forms.TextBox();
			this._captionFieldCaption = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this._pathField = new System.Windows.Forms.ComboBox();
			this._pathFieldCaption = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._captionField);
			this.panel1.Controls.Add(this._captionFieldCaption);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(408, 40);
			this.panel1.TabIndex = 4;
			// 
			// _captionField
			// 
			this._captionField.Dock = System.Windows.Forms.DockStyle.Fill;
			this._captionField.Location = new System.Drawing.Point(46, 0);
			this._captionField.Name = "_captionField";
			this._captionField.Size = new System.Drawing.Size(362, 20);
			this._captionField.TabIndex = 2;
			this._captionField.Text = "";
			this._captionField.TextChanged += new System.EventHandler(this._captionField_TextChanged);
			// 
			// _captionFieldCaption
			// 
			this._captionFieldCaption.AutoSize = true;
			this._captionFieldCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this._captionFieldCaption.Location = new System.Drawing.Point(0, 0);
			this._captionFieldCaption.Name = "_captionFieldCaption";
			this._captionFieldCaption.Size = new System.Drawing.Size(46, 16);
			this._captionFieldCaption.TabIndex = 1;
			this._captionFieldCaption.Text = "Caption:";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 40);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(408, 48);
			this.panel3.TabIndex = 6;
			// 
			// panel2
			// 
			this.panel2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.panel2.Controls.Add(this._pathField);
			this.panel2.Controls.Add(this._pathFieldCaption);
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(408, 32);
			this.panel2.TabIndex = 6;
			// 
			// _pathField
			// 
			this._pathField.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pathField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._pathField.Location = new System.Drawing.Point(31, 0);
			this._pathField.Name = "_pathField";
			this._pathField.Size = new System.Drawing.Size(377, 21);
			this._pathField.TabIndex = 4;
			this._pathField.SelectedIndexChanged += new System.EventHandler(this._pathField_SelectedIndexChanged);
			// 
			// _pathFieldCaption
			// 
			this._pathFieldCaption.AutoSize = true;
			this._pathFieldCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this._pathFieldCaption.Location = new System.Drawing.Point(0, 0);
			this._pathFieldCaption.Name = "_pathFieldCaption";
			this._pathFieldCaption.Size = new System.Drawing.Size(31, 16);
			this._pathFieldCaption.TabIndex = 3;
			this._pathFieldCaption.Text = "Path:";
			// 
			// CogUserResultProperties
			// 
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "CogUserResultProperties";
			this.Size = new System.Drawing.Size(408, 320);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public override void RefreshControls()
		{
			_captionField.Text = _jobItem.Caption;

			// The list is rebuilt from the job's current user results on every refresh. Clearing
			// it can raise SelectedIndexChanged with no selection before the list is refilled, so
			// the handler ignores changes made while clearing.
			_clearingPathField = true;
			try
			{
				_pathField.Items.Clear();
			}
			finally
			{
				_clearingPathField = false;
			}

			CogJobManagerAnalyzer jobManagerAnalyzer = new CogJobManagerAnalyzer(_jobManager);
			CogJob job = jobManagerAnalyzer.Jobs[_jobItem.JobIndex];
			CogUserResultDescriptorCollection userResultDescriptors = jobManagerAnalyzer.GetUserResultDescriptors(job);

			foreach (CogUserResultDescriptor userResultDescriptor in userResultDescriptors)
			{
				_pathField.Items.Add(userResultDescriptor.ResultName);
			}

			// A change of selection here raises _pathField_SelectedIndexChanged, which reapplies
			// JobPath, control type and flags.
			_pathField.SelectedItem = _jobItem.JobPath;
			
			base.RefreshControls();
		}

		private void _captionField_TextChanged(object sender, System.EventArgs e)
		{
			_jobItem.Caption = _captionField.Text;
			_node.Text = _captionField.Text;
			// The base refresh keeps a caption keystroke from rebuilding the path list.
			base.RefreshControls();
		}

		private void _pathField_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_clearingPathField)
				return;
			_jobItem.JobPath = (string) _pathField.SelectedItem;
			CogJobManagerAnalyzer jobManagerAnalyzer = new CogJobManagerAnalyzer(_jobManager);
			CogJob job = jobManagerAnalyzer.Jobs[_jobItem.JobIndex];
			CogUserResultDescriptorCollection userResultDescriptors = jobManagerAnalyzer.GetUserResultDescriptors(job);
			// A CogRadian result gets TextBox with ConvertToDegrees, any other found result gets
			// TextBox with no flags, and a name with no descriptor gets Default with no flags.
			CogUserResultDescriptor userResultDescriptor =
				userResultDescriptors.Find(job, (string) _pathField.SelectedItem);
			if (userResultDescriptor != null)
			{
				_jobItem.ControlType = CogDesignerGUIItemType.TextBox;
				_jobItem.ItemFlags = (userResultDescriptor.ResultType == typeof(CogRadian)) ?
					CogJobItemFlags.ConvertToDegrees : CogJobItemFlags.None;
			}
			else
			{
				_jobItem.ControlType = CogDesignerGUIItemType.Default;
				_jobItem.ItemFlags = CogJobItemFlags.None;
			}
			// The base refresh avoids rebuilding the list from inside its own selection event.
			base.RefreshControls();
		}

		//
		// Localized string functions
		//
		private void localizeGUI()
		{
			_captionFieldCaption.Text	= CogLocalizer.GetString(typeof(CogResourceKeys), "RkCaption");
			_pathFieldCaption.Text		= CogLocalizer.GetString(typeof(CogResourceKeys), "RkPath");
		}
	}
}
