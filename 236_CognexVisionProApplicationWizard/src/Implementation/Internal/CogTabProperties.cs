/*
 * Edits one designer tab item: a caption text box and a three-entry security-level drop-down write
 * straight back to the item as the user changes them. RefreshControls pulls the item's caption and
 * access level into the controls, and the two change handlers push them back, so setting a control
 * from code also writes to the item. A caption change is copied to the tree node and to every tab
 * page the base reports, so the node must be stored before the caption field is first filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	public class CogTabProperties : CogJobTabsPage.CogDesignerGUIItemEditor
	{
		#region Private Data Members
		private System.ComponentModel.Container components = null;
		private Panel panel1;
		// The caption of the tab page.
		private Label _captionFieldCaption;
		private TextBox _captionField;
		// The security level field
		private Panel panel2;
		private Label _securityLevelCaption;
		private ComboBox _securityLevel;
		// The node in the treeview that corresponds to this tab.
		private readonly CogJobTabsPage.CogItemTypeNode _node;
		#endregion Private Data Members
		#region Public Member Functions
		public CogTabProperties(CogDesignerGUITab item,
			CogDesignerApplicationInfo app, CogJobManager jobManager,
			CogDesignerGUITab tab, CogJobTabsPage.CogItemTypeNode node) : 
			this(item, app, jobManager, node)
		{
		}
		
		/// <summary>
		/// Order matters here: the drop-down items are added before any index can be chosen, and
		/// _node is stored before the caption is set, because setting the text raises TextChanged,
		/// whose handler writes _node.Text. The security selection stays empty until
		/// RefreshControls runs.
		/// </summary>
		public CogTabProperties(CogDesignerGUITab tab,
			CogDesignerApplicationInfo app, 
			CogJobManager jobManager, CogJobTabsPage.CogItemTypeNode node) : 
			base(tab, app, jobManager, tab)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Localize text on GUI
			this.localizeGUI();

			// Remember node
			_node = node;

			// Initialize the fields.
			_captionField.Text = ((CogDesignerGUITab) DesignerGUIItem).Caption;
		}
		#endregion Public Member Functions
		#region Private Member Functions
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this._securityLevel = new System.Windows.Forms.ComboBox();
			this._securityLevelCaption = new System.Windows.Forms.Label();
			this._captionField = new System.Windows.Forms.TextBox();
			this._captionFieldCaption = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this._captionField);
			this.panel1.Controls.Add(this._captionFieldCaption);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(448, 88);
			this.panel1.TabIndex = 4;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panel2.Controls.Add(this._securityLevel);
			this.panel2.Controls.Add(this._securityLevelCaption);
			this.panel2.Location = new System.Drawing.Point(40, 40);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(352, 24);
			this.panel2.TabIndex = 5;
			// 
			// _securityLevel
			// 
			this._securityLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._securityLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._securityLevel.Location = new System.Drawing.Point(78, 0);
			this._securityLevel.Name = "_securityLevel";
			this._securityLevel.Size = new System.Drawing.Size(274, 21);
			this._securityLevel.TabIndex = 7;
			this._securityLevel.SelectedIndexChanged += new System.EventHandler(this._securityLevel_SelectedIndexChanged);
			// 
			// _securityLevelCaption
			// 
			this._securityLevelCaption.AutoSize = true;
			this._securityLevelCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this._securityLevelCaption.Location = new System.Drawing.Point(0, 0);
			this._securityLevelCaption.Name = "_securityLevelCaption";
			this._securityLevelCaption.Size = new System.Drawing.Size(78, 16);
			this._securityLevelCaption.TabIndex = 6;
			this._securityLevelCaption.Text = "Security Level:";
			// 
			// _captionField
			// 
			this._captionField.Dock = System.Windows.Forms.DockStyle.Fill;
			this._captionField.Location = new System.Drawing.Point(46, 0);
			this._captionField.Name = "_captionField";
			this._captionField.Size = new System.Drawing.Size(402, 20);
			this._captionField.TabIndex = 4;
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
			this._captionFieldCaption.TabIndex = 3;
			this._captionFieldCaption.Text = "Caption:";
			// 
			// CogTabProperties
			// 
			this.Controls.Add(this.panel1);
			this.Name = "CogTabProperties";
			this.Size = new System.Drawing.Size(448, 448);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public override void RefreshControls()
		{
			// Initialize the fields.
			_captionField.Text = ((CogDesignerGUITab) DesignerGUIItem).Caption;

			// Now handle the security level.
			switch (((CogDesignerGUITab) DesignerGUIItem).AccessLevel)
			{
				// Indices follow the order in which localizeGUI adds the items: Operator 0,
				// Supervisor 1, Administrator 2.
				case CogAccessLevel.Operator:
					_securityLevel.SelectedIndex = 0;
					break;
				case CogAccessLevel.Supervisor:
					_securityLevel.SelectedIndex = 1;
					break;
				// Any other level is shown as index 2, and setting the index raises
				// SelectedIndexChanged, which then stores Administrator on the item.
				default:
					_securityLevel.SelectedIndex = 2;
					break;
			}

			// Get the base to update stuff.
			base.RefreshControls();
		}


		#region Event Handlers

		/// <summary>
		/// Runs on every keystroke, so the item, node and pages follow the text as it is typed; an
		/// empty box gives an empty caption.
		/// </summary>
		private void _captionField_TextChanged(object sender, System.EventArgs e)
		{
			// Change the caption in the graphics.
			((CogDesignerGUITab) DesignerGUIItem).Caption = _captionField.Text;

			// Change the label in the tree view.
			_node.Text = _captionField.Text;

			// Change the caption of all existing tab pages.
			for (int i = 0; i < this.GetTabPageCount(); ++i)
			{
				TabPage page = this.GetTabPage(i);

				page.Text = _captionField.Text;
			}
		}

		private void _securityLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Map the index to the access level.
			CogAccessLevel accessLevel;
		
			switch (_securityLevel.SelectedIndex)
			{
				case 0:
					accessLevel = CogAccessLevel.Operator;
					break;
				case 1:
					accessLevel = CogAccessLevel.Supervisor;
					break;
				// Index 2 and any other value, such as -1, map to Administrator.
				default:
					accessLevel = CogAccessLevel.Administrator;
					break;
			}

			// Set the item's access level.
			((CogDesignerGUITab) DesignerGUIItem).AccessLevel = accessLevel;
		}
		#endregion Event Handlers

		/// <summary>
		/// Localize GUI text
		/// </summary>
		private void localizeGUI()
		{
			_securityLevelCaption.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkSecLevel");
			_captionFieldCaption.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkTabPropCaption");
			// This entry order fixes the index-to-level mapping used by RefreshControls and the
			// selection handler, so the three entries must stay in this order.
			_securityLevel.Items.AddRange(new string[]
			{
				Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkOperator"),
				Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkSupervisor"),
				Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkAdministrator"),
			});
		}
		#endregion Private Member Functions
	}
}
