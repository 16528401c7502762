namespace Cognex.VisionPro.TwoDSymbol
{
    partial class Cog2DSymbolTrainResultEditV2
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        // *******************************************
        // * Do not hand-edit this method (generated
        // * by Microsoft Visual Studio .NET Designer.
        // ******************************************* 
        //
        private void InitializeComponent()
        {
			this.grpTrainResultDecoded = new System.Windows.Forms.GroupBox();
			this.txtTrainNumErrorsResult = new System.Windows.Forms.TextBox();
			this.txtTrainNumErrorBitsResult = new System.Windows.Forms.TextBox();
			this.lblTrainString = new System.Windows.Forms.Label();
			this.lblTrainDecodedResult = new System.Windows.Forms.Label();
			this.lblLeftmTrainNumErrorBitsResult = new System.Windows.Forms.Label();
			this.lblLeftmTrainNumErrorsResult = new System.Windows.Forms.Label();
			this.txtTrainResultString = new System.Windows.Forms.TextBox();
			this.txtTrainDecodedResult = new System.Windows.Forms.TextBox();
			this.grpTrainedParams = new System.Windows.Forms.GroupBox();
			this.txtTrainedColumns = new System.Windows.Forms.TextBox();
			this.lblECCLevel = new System.Windows.Forms.Label();
			this.lblTrainedPolarity = new System.Windows.Forms.Label();
			this.lblTrainedMirrored = new System.Windows.Forms.Label();
			this.lblTrainedAIMCompatible = new System.Windows.Forms.Label();
			this.lblTrainedModelType = new System.Windows.Forms.Label();
			this.lblLeftmTrainedColumns = new System.Windows.Forms.Label();
			this.txtTrainedECCLevel = new System.Windows.Forms.TextBox();
			this.txtTrainedPolarity = new System.Windows.Forms.TextBox();
			this.txtTrainedMirrored = new System.Windows.Forms.TextBox();
			this.txtTrainedAIMCompatible = new System.Windows.Forms.TextBox();
			this.txtTrainedModelType = new System.Windows.Forms.TextBox();
			this.lblLeftmTrainedRows = new System.Windows.Forms.Label();
			this.lblTrainedQRGridSize = new System.Windows.Forms.Label();
			this.txtTrainedRows = new System.Windows.Forms.TextBox();
			this.txtTrainedQRGridSize = new System.Windows.Forms.TextBox();
			this.grpTrainedNominalGrid = new System.Windows.Forms.GroupBox();
			this.shpRectangleAffineEdit = new Cognex.VisionPro.CogRectangleAffineEditV2();
			this.grpTrainResultFound = new System.Windows.Forms.GroupBox();
			this.txtTrainResultScore = new System.Windows.Forms.TextBox();
			this.txtTrainResultScale = new System.Windows.Forms.TextBox();
			this.txtTrainResultCenterY = new System.Windows.Forms.TextBox();
			this.txtTrainResultCenterX = new System.Windows.Forms.TextBox();
			this.lblLeftTrainResultScore = new System.Windows.Forms.Label();
			this.lblLeftTrainResultScale = new System.Windows.Forms.Label();
			this.lblLeftTrainResultCenterY = new System.Windows.Forms.Label();
			this.lblLeftTrainResultCenterX = new System.Windows.Forms.Label();
			this.grpTrainResultDecoded.SuspendLayout();
			this.grpTrainedParams.SuspendLayout();
			this.grpTrainedNominalGrid.SuspendLayout();
			this.grpTrainResultFound.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpTrainResultDecoded
			// 
			this.grpTrainResultDecoded.Controls.Add(this.txtTrainNumErrorsResult);
			this.grpTrainResultDecoded.Controls.Add(this.txtTrainNumErrorBitsResult);
			this.grpTrainResultDecoded.Controls.Add(this.lblTrainString);
			this.grpTrainResultDecoded.Controls.Add(this.lblTrainDecodedResult);
			this.grpTrainResultDecoded.Controls.Add(this.lblLeftmTrainNumErrorBitsResult);
			this.grpTrainResultDecoded.Controls.Add(this.lblLeftmTrainNumErrorsResult);
			this.grpTrainResultDecoded.Controls.Add(this.txtTrainResultString);
			this.grpTrainResultDecoded.Controls.Add(this.txtTrainDecodedResult);
			this.grpTrainResultDecoded.Location = new System.Drawing.Point(3, 307);
			this.grpTrainResultDecoded.Name = "grpTrainResultDecoded";
			this.grpTrainResultDecoded.Size = new System.Drawing.Size(465, 89);
			this.grpTrainResultDecoded.TabIndex = 5;
			this.grpTrainResultDecoded.TabStop = false;
			this.grpTrainResultDecoded.Text = "~Train Decode Result";
			// 
			// txtTrainNumErrorsResult
			// 
			this.txtTrainNumErrorsResult.Location = new System.Drawing.Point(125, 38);
			this.txtTrainNumErrorsResult.Name = "txtTrainNumErrorsResult";
			this.txtTrainNumErrorsResult.ReadOnly = true;
			this.txtTrainNumErrorsResult.Size = new System.Drawing.Size(93, 20);
			this.txtTrainNumErrorsResult.TabIndex = 9;
			// 
			// txtTrainNumErrorBitsResult
			// 
			this.txtTrainNumErrorBitsResult.Location = new System.Drawing.Point(362, 37);
			this.txtTrainNumErrorBitsResult.Name = "txtTrainNumErrorBitsResult";
			this.txtTrainNumErrorBitsResult.ReadOnly = true;
			this.txtTrainNumErrorBitsResult.Size = new System.Drawing.Size(95, 20);
			this.txtTrainNumErrorBitsResult.TabIndex = 10;
			// 
			// lblTrainString
			// 
			this.lblTrainString.AutoSize = true;
			this.lblTrainString.Location = new System.Drawing.Point(16, 64);
			this.lblTrainString.Name = "lblTrainString";
			this.lblTrainString.Size = new System.Drawing.Size(44, 13);
			this.lblTrainString.TabIndex = 0;
			this.lblTrainString.Text = "~String:";
			// 
			// lblTrainDecodedResult
			// 
			this.lblTrainDecodedResult.AutoSize = true;
			this.lblTrainDecodedResult.Location = new System.Drawing.Point(16, 16);
			this.lblTrainDecodedResult.Name = "lblTrainDecodedResult";
			this.lblTrainDecodedResult.Size = new System.Drawing.Size(61, 13);
			this.lblTrainDecodedResult.TabIndex = 0;
			this.lblTrainDecodedResult.Text = "~Decoded:";
			// 
			// lblLeftmTrainNumErrorBitsResult
			// 
			this.lblLeftmTrainNumErrorBitsResult.AutoSize = true;
			this.lblLeftmTrainNumErrorBitsResult.Location = new System.Drawing.Point(224, 40);
			this.lblLeftmTrainNumErrorBitsResult.Name = "lblLeftmTrainNumErrorBitsResult";
			this.lblLeftmTrainNumErrorBitsResult.Size = new System.Drawing.Size(84, 13);
			this.lblLeftmTrainNumErrorBitsResult.TabIndex = 0;
			this.lblLeftmTrainNumErrorBitsResult.Text = "~Num Error Bits:";
			// 
			// lblLeftmTrainNumErrorsResult
			// 
			this.lblLeftmTrainNumErrorsResult.AutoSize = true;
			this.lblLeftmTrainNumErrorsResult.Location = new System.Drawing.Point(16, 40);
			this.lblLeftmTrainNumErrorsResult.Name = "lblLeftmTrainNumErrorsResult";
			this.lblLeftmTrainNumErrorsResult.Size = new System.Drawing.Size(69, 13);
			this.lblLeftmTrainNumErrorsResult.TabIndex = 0;
			this.lblLeftmTrainNumErrorsResult.Text = "~Num Errors:";
			// 
			// txtTrainResultString
			// 
			this.txtTrainResultString.Location = new System.Drawing.Point(125, 64);
			this.txtTrainResultString.Multiline = true;
			this.txtTrainResultString.Name = "txtTrainResultString";
			this.txtTrainResultString.ReadOnly = true;
			this.txtTrainResultString.Size = new System.Drawing.Size(332, 19);
			this.txtTrainResultString.TabIndex = 0;
			// 
			// txtTrainDecodedResult
			// 
			this.txtTrainDecodedResult.Location = new System.Drawing.Point(125, 16);
			this.txtTrainDecodedResult.Multiline = true;
			this.txtTrainDecodedResult.Name = "txtTrainDecodedResult";
			this.txtTrainDecodedResult.ReadOnly = true;
			this.txtTrainDecodedResult.Size = new System.Drawing.Size(93, 19);
			this.txtTrainDecodedResult.TabIndex = 0;
			// 
			// grpTrainedParams
			// 
			this.grpTrainedParams.Controls.Add(this.txtTrainedColumns);
			this.grpTrainedParams.Controls.Add(this.lblECCLevel);
			this.grpTrainedParams.Controls.Add(this.lblTrainedPolarity);
			this.grpTrainedParams.Controls.Add(this.lblTrainedMirrored);
			this.grpTrainedParams.Controls.Add(this.lblTrainedAIMCompatible);
			this.grpTrainedParams.Controls.Add(this.lblTrainedModelType);
			this.grpTrainedParams.Controls.Add(this.lblLeftmTrainedColumns);
			this.grpTrainedParams.Controls.Add(this.txtTrainedECCLevel);
			this.grpTrainedParams.Controls.Add(this.txtTrainedPolarity);
			this.grpTrainedParams.Controls.Add(this.txtTrainedMirrored);
			this.grpTrainedParams.Controls.Add(this.txtTrainedAIMCompatible);
			this.grpTrainedParams.Controls.Add(this.txtTrainedModelType);
			this.grpTrainedParams.Controls.Add(this.lblLeftmTrainedRows);
			this.grpTrainedParams.Controls.Add(this.lblTrainedQRGridSize);
			this.grpTrainedParams.Controls.Add(this.txtTrainedRows);
			this.grpTrainedParams.Controls.Add(this.txtTrainedQRGridSize);
			this.grpTrainedParams.Location = new System.Drawing.Point(3, 3);
			this.grpTrainedParams.Name = "grpTrainedParams";
			this.grpTrainedParams.Size = new System.Drawing.Size(465, 82);
			this.grpTrainedParams.TabIndex = 6;
			this.grpTrainedParams.TabStop = false;
			this.grpTrainedParams.Text = "~Trained Parameters";
			// 
			// txtTrainedColumns
			// 
			this.txtTrainedColumns.Location = new System.Drawing.Point(114, 59);
			this.txtTrainedColumns.Name = "txtTrainedColumns";
			this.txtTrainedColumns.ReadOnly = true;
			this.txtTrainedColumns.Size = new System.Drawing.Size(47, 20);
			this.txtTrainedColumns.TabIndex = 10;
			this.txtTrainedColumns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblECCLevel
			// 
			this.lblECCLevel.AutoSize = true;
			this.lblECCLevel.Location = new System.Drawing.Point(16, 19);
			this.lblECCLevel.Name = "lblECCLevel";
			this.lblECCLevel.Size = new System.Drawing.Size(67, 13);
			this.lblECCLevel.TabIndex = 0;
			this.lblECCLevel.Text = "~ECC Level:";
			// 
			// lblTrainedPolarity
			// 
			this.lblTrainedPolarity.AutoSize = true;
			this.lblTrainedPolarity.Location = new System.Drawing.Point(192, 16);
			this.lblTrainedPolarity.Name = "lblTrainedPolarity";
			this.lblTrainedPolarity.Size = new System.Drawing.Size(51, 13);
			this.lblTrainedPolarity.TabIndex = 0;
			this.lblTrainedPolarity.Text = "~Polarity:";
			// 
			// lblTrainedMirrored
			// 
			this.lblTrainedMirrored.AutoSize = true;
			this.lblTrainedMirrored.Location = new System.Drawing.Point(192, 37);
			this.lblTrainedMirrored.Name = "lblTrainedMirrored";
			this.lblTrainedMirrored.Size = new System.Drawing.Size(55, 13);
			this.lblTrainedMirrored.TabIndex = 0;
			this.lblTrainedMirrored.Text = "~Mirrored:";
			// 
			// lblTrainedAIMCompatible
			// 
			this.lblTrainedAIMCompatible.AutoSize = true;
			this.lblTrainedAIMCompatible.Location = new System.Drawing.Point(192, 58);
			this.lblTrainedAIMCompatible.Name = "lblTrainedAIMCompatible";
			this.lblTrainedAIMCompatible.Size = new System.Drawing.Size(91, 13);
			this.lblTrainedAIMCompatible.TabIndex = 0;
			this.lblTrainedAIMCompatible.Text = "~AIM Compatible:";
			// 
			// lblTrainedModelType
			// 
			this.lblTrainedModelType.AutoSize = true;
			this.lblTrainedModelType.Location = new System.Drawing.Point(16, 16);
			this.lblTrainedModelType.Name = "lblTrainedModelType";
			this.lblTrainedModelType.Size = new System.Drawing.Size(73, 13);
			this.lblTrainedModelType.TabIndex = 0;
			this.lblTrainedModelType.Text = "~Model Type:";
			// 
			// lblLeftmTrainedColumns
			// 
			this.lblLeftmTrainedColumns.AutoSize = true;
			this.lblLeftmTrainedColumns.Location = new System.Drawing.Point(16, 61);
			this.lblLeftmTrainedColumns.Name = "lblLeftmTrainedColumns";
			this.lblLeftmTrainedColumns.Size = new System.Drawing.Size(57, 13);
			this.lblLeftmTrainedColumns.TabIndex = 0;
			this.lblLeftmTrainedColumns.Text = "~Columns:";
			// 
			// txtTrainedECCLevel
			// 
			this.txtTrainedECCLevel.Location = new System.Drawing.Point(101, 15);
			this.txtTrainedECCLevel.Name = "txtTrainedECCLevel";
			this.txtTrainedECCLevel.ReadOnly = true;
			this.txtTrainedECCLevel.Size = new System.Drawing.Size(60, 20);
			this.txtTrainedECCLevel.TabIndex = 0;
			this.txtTrainedECCLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtTrainedPolarity
			// 
			this.txtTrainedPolarity.Location = new System.Drawing.Point(320, 16);
			this.txtTrainedPolarity.Multiline = true;
			this.txtTrainedPolarity.Name = "txtTrainedPolarity";
			this.txtTrainedPolarity.ReadOnly = true;
			this.txtTrainedPolarity.Size = new System.Drawing.Size(137, 19);
			this.txtTrainedPolarity.TabIndex = 0;
			// 
			// txtTrainedMirrored
			// 
			this.txtTrainedMirrored.Location = new System.Drawing.Point(320, 37);
			this.txtTrainedMirrored.Multiline = true;
			this.txtTrainedMirrored.Name = "txtTrainedMirrored";
			this.txtTrainedMirrored.ReadOnly = true;
			this.txtTrainedMirrored.Size = new System.Drawing.Size(137, 19);
			this.txtTrainedMirrored.TabIndex = 0;
			// 
			// txtTrainedAIMCompatible
			// 
			this.txtTrainedAIMCompatible.Location = new System.Drawing.Point(320, 58);
			this.txtTrainedAIMCompatible.Multiline = true;
			this.txtTrainedAIMCompatible.Name = "txtTrainedAIMCompatible";
			this.txtTrainedAIMCompatible.ReadOnly = true;
			this.txtTrainedAIMCompatible.Size = new System.Drawing.Size(137, 19);
			this.txtTrainedAIMCompatible.TabIndex = 0;
			// 
			// txtTrainedModelType
			// 
			this.txtTrainedModelType.Location = new System.Drawing.Point(101, 16);
			this.txtTrainedModelType.Multiline = true;
			this.txtTrainedModelType.Name = "txtTrainedModelType";
			this.txtTrainedModelType.ReadOnly = true;
			this.txtTrainedModelType.Size = new System.Drawing.Size(60, 19);
			this.txtTrainedModelType.TabIndex = 0;
			// 
			// lblLeftmTrainedRows
			// 
			this.lblLeftmTrainedRows.AutoSize = true;
			this.lblLeftmTrainedRows.Location = new System.Drawing.Point(17, 40);
			this.lblLeftmTrainedRows.Name = "lblLeftmTrainedRows";
			this.lblLeftmTrainedRows.Size = new System.Drawing.Size(44, 13);
			this.lblLeftmTrainedRows.TabIndex = 0;
			this.lblLeftmTrainedRows.Text = "~Rows:";
			// 
			// lblTrainedQRGridSize
			// 
			this.lblTrainedQRGridSize.AutoSize = true;
			this.lblTrainedQRGridSize.Location = new System.Drawing.Point(16, 40);
			this.lblTrainedQRGridSize.Name = "lblTrainedQRGridSize";
			this.lblTrainedQRGridSize.Size = new System.Drawing.Size(59, 13);
			this.lblTrainedQRGridSize.TabIndex = 0;
			this.lblTrainedQRGridSize.Text = "~Grid Size:";
			// 
			// txtTrainedRows
			// 
			this.txtTrainedRows.Location = new System.Drawing.Point(114, 37);
			this.txtTrainedRows.Name = "txtTrainedRows";
			this.txtTrainedRows.ReadOnly = true;
			this.txtTrainedRows.Size = new System.Drawing.Size(47, 20);
			this.txtTrainedRows.TabIndex = 9;
			this.txtTrainedRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtTrainedQRGridSize
			// 
			this.txtTrainedQRGridSize.Location = new System.Drawing.Point(114, 37);
			this.txtTrainedQRGridSize.Name = "txtTrainedQRGridSize";
			this.txtTrainedQRGridSize.ReadOnly = true;
			this.txtTrainedQRGridSize.Size = new System.Drawing.Size(47, 20);
			this.txtTrainedQRGridSize.TabIndex = 0;
			this.txtTrainedQRGridSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// grpTrainedNominalGrid
			// 
			this.grpTrainedNominalGrid.Controls.Add(this.shpRectangleAffineEdit);
			this.grpTrainedNominalGrid.Location = new System.Drawing.Point(219, 87);
			this.grpTrainedNominalGrid.Name = "grpTrainedNominalGrid";
			this.grpTrainedNominalGrid.Size = new System.Drawing.Size(249, 217);
			this.grpTrainedNominalGrid.TabIndex = 7;
			this.grpTrainedNominalGrid.TabStop = false;
			this.grpTrainedNominalGrid.Text = "~Trained Result Grid";
			// 
			// shpRectangleAffineEdit
			// 
			this.shpRectangleAffineEdit.HideFitInImage = true;
			this.shpRectangleAffineEdit.HideSelectedSpaceName = false;
			this.shpRectangleAffineEdit.Location = new System.Drawing.Point(11, 19);
			this.shpRectangleAffineEdit.Name = "shpRectangleAffineEdit";
			this.shpRectangleAffineEdit.ReadOnly = false;
			this.shpRectangleAffineEdit.Size = new System.Drawing.Size(223, 192);
			this.shpRectangleAffineEdit.TabIndex = 1;
			// 
			// grpTrainResultFound
			// 
			this.grpTrainResultFound.Controls.Add(this.txtTrainResultScore);
			this.grpTrainResultFound.Controls.Add(this.txtTrainResultScale);
			this.grpTrainResultFound.Controls.Add(this.txtTrainResultCenterY);
			this.grpTrainResultFound.Controls.Add(this.txtTrainResultCenterX);
			this.grpTrainResultFound.Controls.Add(this.lblLeftTrainResultScore);
			this.grpTrainResultFound.Controls.Add(this.lblLeftTrainResultScale);
			this.grpTrainResultFound.Controls.Add(this.lblLeftTrainResultCenterY);
			this.grpTrainResultFound.Controls.Add(this.lblLeftTrainResultCenterX);
			this.grpTrainResultFound.Location = new System.Drawing.Point(3, 87);
			this.grpTrainResultFound.Name = "grpTrainResultFound";
			this.grpTrainResultFound.Size = new System.Drawing.Size(209, 217);
			this.grpTrainResultFound.TabIndex = 4;
			this.grpTrainResultFound.TabStop = false;
			this.grpTrainResultFound.Text = "~Train Found Result";
			// 
			// txtTrainResultScore
			// 
			this.txtTrainResultScore.Location = new System.Drawing.Point(86, 100);
			this.txtTrainResultScore.Name = "txtTrainResultScore";
			this.txtTrainResultScore.ReadOnly = true;
			this.txtTrainResultScore.Size = new System.Drawing.Size(100, 20);
			this.txtTrainResultScore.TabIndex = 8;
			this.txtTrainResultScore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtTrainResultScale
			// 
			this.txtTrainResultScale.Location = new System.Drawing.Point(86, 75);
			this.txtTrainResultScale.Name = "txtTrainResultScale";
			this.txtTrainResultScale.ReadOnly = true;
			this.txtTrainResultScale.Size = new System.Drawing.Size(100, 20);
			this.txtTrainResultScale.TabIndex = 7;
			this.txtTrainResultScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtTrainResultCenterY
			// 
			this.txtTrainResultCenterY.Location = new System.Drawing.Point(86, 49);
			this.txtTrainResultCenterY.Name = "txtTrainResultCenterY";
			this.txtTrainResultCenterY.ReadOnly = true;
			this.txtTrainResultCenterY.Size = new System.Drawing.Size(100, 20);
			this.txtTrainResultCenterY.TabIndex = 6;
			this.txtTrainResultCenterY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtTrainResultCenterX
			// 
			this.txtTrainResultCenterX.Location = new System.Drawing.Point(86, 24);
			this.txtTrainResultCenterX.Name = "txtTrainResultCenterX";
			this.txtTrainResultCenterX.ReadOnly = true;
			this.txtTrainResultCenterX.Size = new System.Drawing.Size(100, 20);
			this.txtTrainResultCenterX.TabIndex = 5;
			this.txtTrainResultCenterX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblLeftTrainResultScore
			// 
			this.lblLeftTrainResultScore.AutoSize = true;
			this.lblLeftTrainResultScore.Location = new System.Drawing.Point(3, 100);
			this.lblLeftTrainResultScore.Name = "lblLeftTrainResultScore";
			this.lblLeftTrainResultScore.Size = new System.Drawing.Size(45, 13);
			this.lblLeftTrainResultScore.TabIndex = 0;
			this.lblLeftTrainResultScore.Text = "~Score:";
			// 
			// lblLeftTrainResultScale
			// 
			this.lblLeftTrainResultScale.AutoSize = true;
			this.lblLeftTrainResultScale.Location = new System.Drawing.Point(3, 75);
			this.lblLeftTrainResultScale.Name = "lblLeftTrainResultScale";
			this.lblLeftTrainResultScale.Size = new System.Drawing.Size(44, 13);
			this.lblLeftTrainResultScale.TabIndex = 0;
			this.lblLeftTrainResultScale.Text = "~Scale:";
			// 
			// lblLeftTrainResultCenterY
			// 
			this.lblLeftTrainResultCenterY.AutoSize = true;
			this.lblLeftTrainResultCenterY.Location = new System.Drawing.Point(3, 49);
			this.lblLeftTrainResultCenterY.Name = "lblLeftTrainResultCenterY";
			this.lblLeftTrainResultCenterY.Size = new System.Drawing.Size(58, 13);
			this.lblLeftTrainResultCenterY.TabIndex = 0;
			this.lblLeftTrainResultCenterY.Text = "~Center Y:";
			// 
			// lblLeftTrainResultCenterX
			// 
			this.lblLeftTrainResultCenterX.AutoSize = true;
			this.lblLeftTrainResultCenterX.Location = new System.Drawing.Point(3, 24);
			this.lblLeftTrainResultCenterX.Name = "lblLeftTrainResultCenterX";
			this.lblLeftTrainResultCenterX.Size = new System.Drawing.Size(58, 13);
			this.lblLeftTrainResultCenterX.TabIndex = 0;
			this.lblLeftTrainResultCenterX.Text = "~Center X:";
			// 
			// Cog2DSymbolTrainResultEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpTrainResultDecoded);
			this.Controls.Add(this.grpTrainedParams);
			this.Controls.Add(this.grpTrainedNominalGrid);
			this.Controls.Add(this.grpTrainResultFound);
			this.Name = "Cog2DSymbolTrainResultEditV2";
			this.Size = new System.Drawing.Size(481, 401);
			this.grpTrainResultDecoded.ResumeLayout(false);
			this.grpTrainResultDecoded.PerformLayout();
			this.grpTrainedParams.ResumeLayout(false);
			this.grpTrainedParams.PerformLayout();
			this.grpTrainedNominalGrid.ResumeLayout(false);
			this.grpTrainResultFound.ResumeLayout(false);
			this.grpTrainResultFound.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpTrainResultDecoded;
		private System.Windows.Forms.Label lblTrainString;
		private System.Windows.Forms.Label lblTrainDecodedResult;
		private System.Windows.Forms.Label lblLeftmTrainNumErrorBitsResult;
		private System.Windows.Forms.Label lblLeftmTrainNumErrorsResult;
		private System.Windows.Forms.TextBox txtTrainResultString;
		private System.Windows.Forms.TextBox txtTrainDecodedResult;
		private System.Windows.Forms.GroupBox grpTrainedParams;
		private System.Windows.Forms.Label lblECCLevel;
		private System.Windows.Forms.Label lblTrainedPolarity;
		private System.Windows.Forms.Label lblTrainedMirrored;
		private System.Windows.Forms.Label lblTrainedAIMCompatible;
		private System.Windows.Forms.Label lblTrainedModelType;
		private System.Windows.Forms.Label lblTrainedQRGridSize;
		private System.Windows.Forms.Label lblLeftmTrainedColumns;
		private System.Windows.Forms.Label lblLeftmTrainedRows;
		private System.Windows.Forms.TextBox txtTrainedECCLevel;
		private System.Windows.Forms.TextBox txtTrainedPolarity;
		private System.Windows.Forms.TextBox txtTrainedMirrored;
		private System.Windows.Forms.TextBox txtTrainedAIMCompatible;
		private System.Windows.Forms.TextBox txtTrainedModelType;
		private System.Windows.Forms.TextBox txtTrainedQRGridSize;
		private System.Windows.Forms.GroupBox grpTrainedNominalGrid;
		private Cognex.VisionPro.CogRectangleAffineEditV2 shpRectangleAffineEdit;
		private System.Windows.Forms.GroupBox grpTrainResultFound;
		private System.Windows.Forms.Label lblLeftTrainResultScore;
		private System.Windows.Forms.Label lblLeftTrainResultScale;
		private System.Windows.Forms.Label lblLeftTrainResultCenterY;
		private System.Windows.Forms.Label lblLeftTrainResultCenterX;
		private System.Windows.Forms.TextBox txtTrainResultScore;
		private System.Windows.Forms.TextBox txtTrainResultScale;
		private System.Windows.Forms.TextBox txtTrainResultCenterY;
		private System.Windows.Forms.TextBox txtTrainResultCenterX;
		private string GString(string key)
		{
			return Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.TwoDSymbol.Implementation.Resources.Cog2DSymbolResourceKeys), key);
		}

		private void LocalizeGUI()
		{
			this.lblTrainedQRGridSize.Text = GString("Rk1044");
			this.mToolTips.SetToolTip(this.txtTrainedQRGridSize, GString("Rk2094"));
			this.mToolTips.SetToolTip(this.lblTrainedQRGridSize, GString("Rk2094"));
			this.lblTrainedModelType.Text = GString("Rk2106");
			this.mToolTips.SetToolTip(this.lblTrainedModelType, GString("Rk2095"));
			this.mToolTips.SetToolTip(this.txtTrainedModelType, GString("Rk2095"));
			this.lblTrainedAIMCompatible.Text = GString("Rk2108");
			this.mToolTips.SetToolTip(this.lblTrainedAIMCompatible, GString("Rk2096"));
			this.mToolTips.SetToolTip(this.txtTrainedAIMCompatible,GString("Rk2096"));
			this.lblTrainedMirrored.Text = GString("Rk2110");
			this.mToolTips.SetToolTip(this.lblTrainedMirrored, GString("Rk2097"));
			this.mToolTips.SetToolTip(this.txtTrainedMirrored, GString("Rk2097"));
			this.lblTrainedPolarity.Text = GString("Rk1042");
			this.mToolTips.SetToolTip(this.lblTrainedPolarity, GString("Rk2098"));
			this.mToolTips.SetToolTip(this.txtTrainedPolarity, GString("Rk2098"));
			this.lblECCLevel.Text = GString("Rk1049");
			this.mToolTips.SetToolTip(this.lblECCLevel, GString("Rk2099"));
			this.mToolTips.SetToolTip(this.txtTrainedECCLevel, GString("Rk2099"));
			this.grpTrainResultDecoded.Text = GString("Rk2116");
			this.lblTrainDecodedResult.Text = GString("RkPDF417Edit1039");
			this.mToolTips.SetToolTip(this.txtTrainDecodedResult, GString("Rk2118"));
			this.mToolTips.SetToolTip(this.lblTrainDecodedResult, GString("Rk2118"));
			this.lblTrainString.Text = GString("RkPDF417Edit1041");
			this.mToolTips.SetToolTip(this.txtTrainResultString, GString("Rk2119"));
			this.mToolTips.SetToolTip(this.lblTrainString, GString("Rk2119"));
			this.grpTrainResultFound.Text = GString("Rk2128");
			this.mToolTips.SetToolTip(this.grpTrainResultFound, GString("Rk2090"));
			this.grpTrainedNominalGrid.Text = GString("Rk2089");
			this.mToolTips.SetToolTip(this.grpTrainedNominalGrid, GString("Rk2090"));
			this.grpTrainedParams.Text = GString("Rk2092");
			this.mToolTips.SetToolTip(this.grpTrainedParams, GString("Rk2093"));
			this.lblLeftTrainResultCenterX.Text = GString("Rk2025");
			this.mToolTips.SetToolTip(this.txtTrainResultCenterX, GString("Rk2131"));
			this.mToolTips.SetToolTip(this.lblLeftTrainResultCenterX, GString("Rk2131"));
			this.lblLeftTrainResultCenterY.Text = GString("Rk2027");
			this.mToolTips.SetToolTip(this.txtTrainResultCenterY, GString("Rk2133"));
			this.mToolTips.SetToolTip(this.lblLeftTrainResultCenterY, GString("Rk2133"));
			this.lblLeftTrainResultScale.Text = GString("Rk2029");
			this.mToolTips.SetToolTip(this.txtTrainResultScale, GString("Rk2135"));
			this.mToolTips.SetToolTip(this.lblLeftTrainResultScale, GString("Rk2135"));
			this.lblLeftTrainResultScore.Text = GString("Rk2031");
			this.mToolTips.SetToolTip(this.txtTrainResultScore, GString("Rk2137"));
			this.mToolTips.SetToolTip(this.lblLeftTrainResultScore, GString("Rk2137"));
			this.lblLeftmTrainedRows.Text = GString("Rk1047");
			this.mToolTips.SetToolTip(this.txtTrainedRows, GString("Rk2101"));
			this.mToolTips.SetToolTip(this.lblLeftmTrainedRows, GString("Rk2101"));
			this.lblLeftmTrainedColumns.Text = GString("Rk1048");
			this.mToolTips.SetToolTip(this.txtTrainedColumns, GString("Rk2103"));
			this.mToolTips.SetToolTip(this.lblLeftmTrainedColumns, GString("Rk2103"));
			this.lblLeftmTrainNumErrorsResult.Text = GString("RkPDF417Edit1032");
			this.mToolTips.SetToolTip(this.txtTrainNumErrorsResult, GString("Rk2121"));
			this.mToolTips.SetToolTip(this.lblLeftmTrainNumErrorsResult, GString("Rk2121"));
			this.lblLeftmTrainNumErrorBitsResult.Text = GString("Rk2039");
			this.mToolTips.SetToolTip(this.txtTrainNumErrorBitsResult, GString("Rk2123"));
			this.mToolTips.SetToolTip(this.lblLeftmTrainNumErrorBitsResult, GString("Rk2123"));
			mECCLevelMAP = new System.Collections.Generic.Dictionary<Cog2DSymbolDataMatrixECCLevelConstants,string>();
			mECCLevelMAP.Add(Cog2DSymbolDataMatrixECCLevelConstants.None,"0");
			mECCLevelMAP.Add(Cog2DSymbolDataMatrixECCLevelConstants.Level_50,"50");
			mECCLevelMAP.Add(Cog2DSymbolDataMatrixECCLevelConstants.Level_80,"80");
			mECCLevelMAP.Add(Cog2DSymbolDataMatrixECCLevelConstants.Level_100,"100");
			mECCLevelMAP.Add(Cog2DSymbolDataMatrixECCLevelConstants.Level_140,"140");
			mECCLevelMAP.Add(Cog2DSymbolDataMatrixECCLevelConstants.Level_200,"200");
			
			mQRCodeModelMAP = new System.Collections.Generic.Dictionary<Cog2DSymbolQRCodeModelConstants,string>();
			mQRCodeModelMAP.Add(Cog2DSymbolQRCodeModelConstants.Original,GString("Rk2235"));
			mQRCodeModelMAP.Add(Cog2DSymbolQRCodeModelConstants.Enhanced,GString("Rk2236"));
			mQRCodeModelMAP.Add(Cog2DSymbolQRCodeModelConstants.Micro,GString("Rk2245"));
		}

		#region Protected Members

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
