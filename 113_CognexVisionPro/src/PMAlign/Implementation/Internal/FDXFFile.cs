/*
 * Lets the user choose which shapes to pull from a CAD file object and how adjacent shapes are
 * joined, then keeps the resulting shape models for the caller. Assigning DXFOperator fills the
 * layer and group check lists from the file. It then re-runs the enable rules, which also run
 * whenever a selection-mode radio button changes. OK copies the connect choice onto the file
 * object, builds ShapeModels from the checked layers, the checked groups or the whole file, and
 * closes the form. Cancel clears ShapeModels and closes. Callers assign DXFOperator before showing
 * the form and read ShapeModels after it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
	public class FDXFFile : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grShapeExtractionData;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Source of layer names, group names and shape models; while it is null the OK button
		/// stays disabled.
		/// </summary>
		private CogCADFile	mDXFOperator;
		private System.Windows.Forms.RadioButton rbLayers;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.RadioButton rbAllShapes;
		private System.Windows.Forms.RadioButton rbGroups;
		private System.Windows.Forms.CheckedListBox lstShapeExtractionLayers;
		private System.Windows.Forms.CheckedListBox lstShapeExtractionGroups;
		private System.Windows.Forms.GroupBox gbConnectAdjacentShapes;
		private System.Windows.Forms.RadioButton rbConnectNeighboringPoints;
		private System.Windows.Forms.RadioButton rbConnectCoincidentPoints;
		private System.Windows.Forms.RadioButton rbDoNotConnect;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSelectAll;
		private System.Windows.Forms.Button btnDeselectAll;

		/// <summary>
		/// Result of the dialog: null until OK builds it, and reset to null by Cancel.
		/// </summary>
		private ICogShapeModelCollection mShapeModels;

		public CogCADFile DXFOperator
		{
			get
			{
				return mDXFOperator;
			}
			set
			{
				// UpdateReferences must run before UpdateControlDependencies, because the enable
				// rules read the item counts of the freshly filled lists.
				mDXFOperator = value;
				UpdateReferences();
				UpdateControlDependencies();
			}
		}

		public ICogShapeModelCollection ShapeModels
		{
			get
			{
				return mShapeModels;
			}
		}

		public bool ShowToolTips
		{
			set
			{
				toolTip1.Active = value;
			}
		}

		public FDXFFile()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Localized texts replace the designer texts. The enable rules then run with no file
			// object, so OK starts disabled.
			LoadLocalizedResources();
			UpdateControlDependencies();

		}

		private void LoadLocalizedResources()
		{
			this.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileTitle");
            
			grShapeExtractionData.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileShapeExtractionData");
			
			rbLayers.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileLayers");
			
			rbGroups.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileGroups");
			
			rbAllShapes.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileAllShapes");
			
			gbConnectAdjacentShapes.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileConnectAdjacentShapes");
						
			rbDoNotConnect.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileDoNotConnect");
							
			rbConnectCoincidentPoints.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileConnectCoincidentPoints");
			
			rbConnectNeighboringPoints.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileConnectNeighboringPoints");
			
			btnOK.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileOK");
			
			btnCancel.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileCancel");
			
			btnSelectAll.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileSelectAll");
			
			btnDeselectAll.Text = CogPMAlignEditV2.LocalizeString("RkFDXFFileDeselectAll");

			toolTip1.SetToolTip(rbLayers, CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipLayers"));
			toolTip1.SetToolTip(rbGroups, CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipGroups"));
			toolTip1.SetToolTip(rbAllShapes, CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipAllShapes"));
			toolTip1.SetToolTip(lstShapeExtractionLayers, CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipListBoxLayers"));
			toolTip1.SetToolTip(lstShapeExtractionGroups, CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipListBoxGroups"));
			toolTip1.SetToolTip(btnOK, CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipButtonOK"));
			toolTip1.SetToolTip(btnCancel, CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipButtonCancel"));
			toolTip1.SetToolTip(btnSelectAll, CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipButtonSelectAll"));
			toolTip1.SetToolTip(btnDeselectAll, CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipButtonDeSelectAll"));
			
		}

		private void UpdateReferences()
		{
			// Both lists are cleared even for a null file object, so assigning null empties them.
			// A null layer or group collection also leaves its list empty.
			lstShapeExtractionLayers.Items.Clear();
			if (mDXFOperator != null)
			{
				CogStringCollection layers = mDXFOperator.GetLayers();
				if (layers != null)
                    foreach (string layer in layers) 
					{
						lstShapeExtractionLayers.Items.Add(layer);
					}
			}
			
			lstShapeExtractionGroups.Items.Clear();
			if (mDXFOperator != null)
			{
				CogStringCollection groups = mDXFOperator.GetGroups();
				if (groups != null)
                    foreach (string group in groups) 
					{
						lstShapeExtractionGroups.Items.Add(group);
					}
			}
		}

		/// <summary>
		/// Example: with Layers chosen and 3 layers listed, the layer list, Select All, Deselect
		/// All and OK (if a file object is set) are enabled. With 0 layers, all of them are
		/// disabled. With All Shapes chosen, both lists and the select buttons are disabled and OK
		/// needs only a file object. OK does not require a checked item; btnOK_Click handles that
		/// case.
		/// </summary>
		private void UpdateControlDependencies()
		{
			lstShapeExtractionGroups.Enabled = rbGroups.Checked;
			lstShapeExtractionLayers.Enabled = rbLayers.Checked;

			bool enableSelectDeselect = false;
			if (rbLayers.Checked && lstShapeExtractionLayers.Items.Count > 0)
				enableSelectDeselect = true;
			
			if (rbGroups.Checked && lstShapeExtractionGroups.Items.Count > 0)
				enableSelectDeselect = true;
			
			btnSelectAll.Enabled = enableSelectDeselect;
			btnDeselectAll.Enabled = enableSelectDeselect;

			bool enableOKButton = false;
			if (mDXFOperator != null)
			{
				enableOKButton = rbAllShapes.Checked || enableSelectDeselect;
			}
			btnOK.Enabled = enableOKButton;
		}

		/// <summary>
		/// CheckedChanged fires for the button being cleared as well as the one being set, so the
		/// rules run twice per switch; only the final states matter.
		/// </summary>
		private void rbLayers_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControlDependencies();		
		}

		private void rbGroups_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControlDependencies();		
		}

		private void rbAllShapes_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControlDependencies();
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// A null result tells the caller that no models were chosen.
			mShapeModels = null;
			Close();
		}

		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			// Only the list belonging to the active mode is changed.
			if (rbLayers.Checked)
				Selectall(lstShapeExtractionLayers, true);
			if (rbGroups.Checked)
				Selectall(lstShapeExtractionGroups, true);
		}

		private void btnDeselectAll_Click(object sender, System.EventArgs e)
		{
			if (rbLayers.Checked)
				Selectall(lstShapeExtractionLayers, false);
			if (rbGroups.Checked)
				Selectall(lstShapeExtractionGroups, false);
		}

		private void Selectall(CheckedListBox cbListBox, bool select)
		{
			for (int i = 0; i < cbListBox.Items.Count; i++)
			{
				cbListBox.SetItemChecked(i, select);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (mDXFOperator != null)
			{
				// Do Not Connect disables joining. Coincident Points enables it with a tolerance
				// of 1e-9. Neighboring Points enables it but keeps whatever tolerance the file
				// object already holds.
				if (rbDoNotConnect.Checked)
				{
					mDXFOperator.ConnectEnabled = false;
				}
				else if (rbConnectCoincidentPoints.Checked)
				{
					mDXFOperator.ConnectEnabled = true;
					mDXFOperator.ConnectTolerance = 1.0e-9;
				}
				else if (rbConnectNeighboringPoints.Checked)
				{
					mDXFOperator.ConnectEnabled = true;
				}

				if (rbLayers.Checked)
				{
					// A new collection on each OK keeps models from an earlier attempt from
					// accumulating.
					mShapeModels = new CogShapeModelCollection();

					bool anyCheck = false;
					
					for (int i = 0; i < lstShapeExtractionLayers.Items.Count; i++)
					{
						if (lstShapeExtractionLayers.GetItemChecked(i))
						{
							anyCheck = true;
							string layerName = lstShapeExtractionLayers.Items[i].ToString();
							// If one layer fails, the error is shown and the loop goes on with the
							// remaining checked layers. Models already added stay in the result.
							try
							{
								ICogShapeModelCollection layerCollection = mDXFOperator.GetShapeModelsFromALayer(layerName);
								foreach(ICogShapeModel sm in layerCollection)
								{
									mShapeModels.Add(sm);
								}
							}
							catch (Exception Ecp)
							{
								displayErrorMessage(Ecp.Message);
							}
						}
					}
					
					// With nothing checked, the message is shown and the method returns without
					// closing, so the user can choose again. ShapeModels is left as the new empty
					// collection.
					if (anyCheck == false)
					{
						MessageBox.Show(CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipNoLayerSelected"));
						return;
					}


				}

				if (rbGroups.Checked)
				{
					// Same flow as the layer branch, using groups.
					mShapeModels = new CogShapeModelCollection();

					bool anyCheck = false;
					
					for (int i = 0; i < lstShapeExtractionGroups.Items.Count; i++)
					{
						if (lstShapeExtractionGroups.GetItemChecked(i))
						{
							anyCheck = true;
							string GroupName = lstShapeExtractionGroups.Items[i].ToString();
							try
							{
								ICogShapeModelCollection GroupCollection = mDXFOperator.GetShapeModelsFromAGroup(GroupName);
								foreach(ICogShapeModel sm in GroupCollection)
								{
									mShapeModels.Add(sm);
								}
							}
							catch (Exception Ecp)
							{
								displayErrorMessage(Ecp.Message);
							}
						}
						
					}
					if (anyCheck == false)
					{
						MessageBox.Show(CogPMAlignEditV2.LocalizeString("RkFDXFFileToolTipNoGroupSelected"));
						return;
					}
				}

				if (rbAllShapes.Checked)
				{
					try
					{
						// Replaces the result with the file's full collection. If that throws, the
						// error is shown, ShapeModels keeps its earlier value, and the form still
						// closes.
						mShapeModels = mDXFOperator.GetShapeModels();
					}
					catch (Exception Ecp)
					{
						displayErrorMessage(Ecp.Message);
					}
				}
			}
			// Also reached when no file object is set, in which case ShapeModels is left
			// unchanged.
			Close();
		}
        private void displayErrorMessage(String msg)
        {
            // The localized prefix comes first, then the exception text, separated by a space.
            MessageBox.Show(String.Format("{0} {1}",
                                          CogPMAlignEditV2.LocalizeString("RkDXFExtractError"), msg));
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The components container owns toolTip1, so disposing it releases the tooltip.
				if(components != null)
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			this.grShapeExtractionData = new System.Windows.Forms.GroupBox();
			this.lstShapeExtractionGroups = new System.Windows.Forms.CheckedListBox();
			this.lstShapeExtractionLayers = new System.Windows.Forms.CheckedListBox();
			this.rbAllShapes = new System.Windows.Forms.RadioButton();
			this.rbGroups = new System.Windows.Forms.RadioButton();
			this.rbLayers = new System.Windows.Forms.RadioButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.gbConnectAdjacentShapes = new System.Windows.Forms.GroupBox();
			this.rbConnectNeighboringPoints = new System.Windows.Forms.RadioButton();
			this.rbConnectCoincidentPoints = new System.Windows.Forms.RadioButton();
			this.rbDoNotConnect = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.btnDeselectAll = new System.Windows.Forms.Button();
			this.grShapeExtractionData.SuspendLayout();
			this.gbConnectAdjacentShapes.SuspendLayout();
			this.SuspendLayout();
			//
			// grShapeExtractionData
			//
			this.grShapeExtractionData.Controls.Add(this.lstShapeExtractionGroups);
			this.grShapeExtractionData.Controls.Add(this.lstShapeExtractionLayers);
			this.grShapeExtractionData.Controls.Add(this.rbAllShapes);
			this.grShapeExtractionData.Controls.Add(this.rbGroups);
			this.grShapeExtractionData.Controls.Add(this.rbLayers);
			this.grShapeExtractionData.Location = new System.Drawing.Point(12, 12);
			this.grShapeExtractionData.Name = "grShapeExtractionData";
			this.grShapeExtractionData.Size = new System.Drawing.Size(313, 318);
			this.grShapeExtractionData.TabIndex = 0;
			this.grShapeExtractionData.TabStop = false;
			this.grShapeExtractionData.Text = "~Shape Extraction Data~~~~~~~~~~~~>";
			//
			// lstShapeExtractionGroups
			//
			this.lstShapeExtractionGroups.FormattingEnabled = true;
			this.lstShapeExtractionGroups.Location = new System.Drawing.Point(26, 178);
			this.lstShapeExtractionGroups.Name = "lstShapeExtractionGroups";
			this.lstShapeExtractionGroups.Size = new System.Drawing.Size(281, 109);
			this.lstShapeExtractionGroups.TabIndex = 4;
			//
			// lstShapeExtractionLayers
			//
			this.lstShapeExtractionLayers.FormattingEnabled = true;
			this.lstShapeExtractionLayers.Items.AddRange(new object[] {
																		  "Base",
																		  "Middle",
																		  "Top"});
			this.lstShapeExtractionLayers.Location = new System.Drawing.Point(26, 43);
			this.lstShapeExtractionLayers.Name = "lstShapeExtractionLayers";
			this.lstShapeExtractionLayers.Size = new System.Drawing.Size(281, 109);
			this.lstShapeExtractionLayers.TabIndex = 3;
			//
			// rbAllShapes
			//
			this.rbAllShapes.AutoSize = true;
			this.rbAllShapes.Checked = true;
			this.rbAllShapes.Location = new System.Drawing.Point(7, 293);
			this.rbAllShapes.Name = "rbAllShapes";
			this.rbAllShapes.Size = new System.Drawing.Size(130, 17);
			this.rbAllShapes.TabIndex = 2;
			this.rbAllShapes.TabStop = true;
			this.rbAllShapes.Text = "~All Shapes~~~~~~>";
			this.rbAllShapes.UseVisualStyleBackColor = true;
			this.rbAllShapes.CheckedChanged += new System.EventHandler(this.rbAllShapes_CheckedChanged);
			//
			// rbGroups
			//
			this.rbGroups.AutoSize = true;
			this.rbGroups.Location = new System.Drawing.Point(7, 155);
			this.rbGroups.Name = "rbGroups";
			this.rbGroups.Size = new System.Drawing.Size(100, 17);
			this.rbGroups.TabIndex = 1;
			this.rbGroups.Text = "~Groups~~~~>";
			this.rbGroups.UseVisualStyleBackColor = true;
			this.rbGroups.CheckedChanged += new System.EventHandler(this.rbGroups_CheckedChanged);
			//
			// rbLayers
			//
			this.rbLayers.AutoSize = true;
			this.rbLayers.Location = new System.Drawing.Point(7, 20);
			this.rbLayers.Name = "rbLayers";
			this.rbLayers.Size = new System.Drawing.Size(97, 17);
			this.rbLayers.TabIndex = 0;
			this.rbLayers.Text = "~Layers~~~~>";
			this.rbLayers.UseVisualStyleBackColor = true;
			this.rbLayers.CheckedChanged += new System.EventHandler(this.rbLayers_CheckedChanged);
			//
			// gbConnectAdjacentShapes
			//
			this.gbConnectAdjacentShapes.Controls.Add(this.rbConnectNeighboringPoints);
			this.gbConnectAdjacentShapes.Controls.Add(this.rbConnectCoincidentPoints);
			this.gbConnectAdjacentShapes.Controls.Add(this.rbDoNotConnect);
			this.gbConnectAdjacentShapes.Location = new System.Drawing.Point(12, 336);
			this.gbConnectAdjacentShapes.Name = "gbConnectAdjacentShapes";
			this.gbConnectAdjacentShapes.Size = new System.Drawing.Size(313, 94);
			this.gbConnectAdjacentShapes.TabIndex = 1;
			this.gbConnectAdjacentShapes.TabStop = false;
			this.gbConnectAdjacentShapes.Text = "~Connect Adjacent Shapes";
			//
			// rbConnectNeighboringPoints
			//
			this.rbConnectNeighboringPoints.AutoSize = true;
			this.rbConnectNeighboringPoints.Location = new System.Drawing.Point(7, 68);
			this.rbConnectNeighboringPoints.Name = "rbConnectNeighboringPoints";
			this.rbConnectNeighboringPoints.Size = new System.Drawing.Size(261, 17);
			this.rbConnectNeighboringPoints.TabIndex = 2;
			this.rbConnectNeighboringPoints.Text = "~Connect Neighboring Points~~~~~~~~~~~~~>";
			this.rbConnectNeighboringPoints.UseVisualStyleBackColor = true;
			//
			// rbConnectCoincidentPoints
			//
			this.rbConnectCoincidentPoints.AutoSize = true;
			this.rbConnectCoincidentPoints.Checked = true;
			this.rbConnectCoincidentPoints.Location = new System.Drawing.Point(7, 44);
			this.rbConnectCoincidentPoints.Name = "rbConnectCoincidentPoints";
			this.rbConnectCoincidentPoints.Size = new System.Drawing.Size(247, 17);
			this.rbConnectCoincidentPoints.TabIndex = 1;
			this.rbConnectCoincidentPoints.TabStop = true;
			this.rbConnectCoincidentPoints.Text = "~Connect Coincident Points~~~~~~~~~~~~>";
			this.rbConnectCoincidentPoints.UseVisualStyleBackColor = true;
			//
			// rbDoNotConnect
			//
			this.rbDoNotConnect.AutoSize = true;
			this.rbDoNotConnect.Location = new System.Drawing.Point(7, 20);
			this.rbDoNotConnect.Name = "rbDoNotConnect";
			this.rbDoNotConnect.Size = new System.Drawing.Size(164, 17);
			this.rbDoNotConnect.TabIndex = 0;
			this.rbDoNotConnect.Text = "~Do Not Connect~~~~~~~>";
			this.rbDoNotConnect.UseVisualStyleBackColor = true;
			//
			// btnOK
			//
			this.btnOK.Location = new System.Drawing.Point(331, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(122, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "~OK~~>";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// btnCancel
			//
			this.btnCancel.Location = new System.Drawing.Point(331, 41);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(122, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "~Cancel~~~~>";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// btnSelectAll
			//
			this.btnSelectAll.Location = new System.Drawing.Point(331, 92);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(122, 23);
			this.btnSelectAll.TabIndex = 4;
			this.btnSelectAll.Text = "~Select All~~~~~~>";
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			//
			// btnDeselectAll
			//
			this.btnDeselectAll.Location = new System.Drawing.Point(331, 121);
			this.btnDeselectAll.Name = "btnDeselectAll";
			this.btnDeselectAll.Size = new System.Drawing.Size(122, 23);
			this.btnDeselectAll.TabIndex = 5;
			this.btnDeselectAll.Text = "~Deselect All~~>";
			this.btnDeselectAll.UseVisualStyleBackColor = true;
			this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
			//
			// FDXFFile
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(467, 435);
			this.ControlBox = false;
			this.Controls.Add(this.btnDeselectAll);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gbConnectAdjacentShapes);
			this.Controls.Add(this.grShapeExtractionData);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FDXFFile";
			this.ShowInTaskbar = false;
			this.Text = "~DXF Shape Extraction~~~~~~~~~~~>";
			this.grShapeExtractionData.ResumeLayout(false);
			this.grShapeExtractionData.PerformLayout();
			this.gbConnectAdjacentShapes.ResumeLayout(false);
			this.gbConnectAdjacentShapes.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
