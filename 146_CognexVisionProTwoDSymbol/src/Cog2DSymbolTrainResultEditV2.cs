using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.VisionPro.TwoDSymbol
{
	/// <summary>
	/// This control is the default user interface for the <see cref="Cog2DSymbolTrainResult"/>
	/// </summary>
	/// <remarks>
	/// There are 4 groups of parameters displayed.
    /// At the top, there is a group box titled "Trained Parameters" that lists some additional trained parameters.
    ///	The left group box titled "Train Found Result" lists the properties of the pose that is returned from the
    /// <see cref="Cog2DSymbolTrainResult"/>.
    /// The group box on the right titled "Trained Result Grid" shows the result grid
    /// that is stored in the <see cref="Cog2DSymbolTrainResult"/>.
    /// The bottom group box titled "Train Decode Result" lists the properties of the decode results that are stored in the
    /// <see cref="Cog2DSymbolTrainResult"/>.
	/// </remarks>
	public partial class Cog2DSymbolTrainResultEditV2 : Cognex.VisionPro.CogEditControlBaseV2
    {
        #region Private Members
		private IDictionary<Cog2DSymbolDataMatrixECCLevelConstants, string> mECCLevelMAP;
		private IDictionary<Cog2DSymbolQRCodeModelConstants, string> mQRCodeModelMAP;
		private Cog2DSymbolSymbologyConstants mMode;
		private TextBox txtTrainedRows;
		private TextBox txtTrainedColumns;
		private TextBox txtTrainNumErrorsResult;
		private TextBox txtTrainNumErrorBitsResult;
        #endregion

		#region Constructor
        /// <summary>
        /// Constructs the <see cref="Cog2DSymbolTrainResultEditV2"/>.
        /// </summary>
		public Cog2DSymbolTrainResultEditV2() : this(false, false)
		{
		}
		#endregion

		
		#region Private methods
		/// <summary>
		/// Constructs the <see cref="Cog2DSymbolTrainResultEditV2"/>.
		/// </summary>
		/// <param name="subjectInUse">default is false.</param>
		/// <param name="enableDelegateQueuing">Passed on to the base control.</param>
		public Cog2DSymbolTrainResultEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// This must run before any refresh, because it builds the ECC-level and QR-model maps
			// that RefreshControl indexes.
			LocalizeGUI();
			this.RegisterComponent(this.shpRectangleAffineEdit, false, false);
			SubjectInUse = subjectInUse;
		}
		/// <summary>
		/// Shows the values of the current subject.
		/// </summary>
        private void RefreshControl()
        {            
            AssertSafe();
            if (Subject == null)
            {
                ClearControl();
                return;
            }
            
            // An untrained subject blanks every trained-parameter field, but its Result is still
            // shown below.
            if (Subject.Trained)
            {
                if (Subject.Symbology == Cog2DSymbolSymbologyConstants.DataMatrix)
                {
                    // The same pair of resource keys supplies the yes and no text here, for
                    // mirroring, and for the decode flag.
                    txtTrainedAIMCompatible.Text = (Subject.DataMatrixAIMComplianceEnabled) ? GString("RkPDF417Edit1043") : GString("RkPDF417Edit1044");
                    // The indexer throws if the trained ECC level is not one of the six keys that
                    // LocalizeGUI adds to the map.
                    txtTrainedECCLevel.Text = mECCLevelMAP[Subject.DataMatrixECCLevel];
                    // "g6" keeps at most six significant digits, so 12.3456789 would show as
                    // "12.3457".
                    txtTrainedRows.Text = Subject.DataMatrixRows.ToString("g6");
			        txtTrainedColumns.Text = Subject.DataMatrixColumns.ToString("g6");
                }
                else if (Subject.Symbology == Cog2DSymbolSymbologyConstants.QRCode)
                {
                    // The grid size uses the default ToString, unlike the "g6" format used for the
                    // other numbers.
                    txtTrainedQRGridSize.Text = Subject.QRCodeGridSize.ToString();
                    // This also throws if the model is not Original, Enhanced or Micro, because
                    // the map has only those keys.
                    txtTrainedModelType.Text = mQRCodeModelMAP[Subject.QRCodeModel]; 
                }
                else
                {
                    txtTrainedAIMCompatible.Text = "";
                    txtTrainedECCLevel.Text = "";
                    txtTrainedRows.Text = "";
			        txtTrainedColumns.Text = "";
                    txtTrainedQRGridSize.Text = "";
                    txtTrainedModelType.Text = "";
                    txtTrainedPolarity.Text = "";
			        txtTrainedMirrored.Text = "";
                }
                // Polarity and mirroring are written after the symbology branch, so they are shown
                // for every trained symbology, including the case where the branch above has just
                // blanked them.
                txtTrainedPolarity.Text = (Subject.Polarity == Cog2DSymbolPolarityConstants.DarkOn) ? GString("Rk1112") : GString("Rk1111");
                txtTrainedMirrored.Text = (Subject.MirrorImageEnabled) ? GString("RkPDF417Edit1043") : GString("RkPDF417Edit1044");
            }
            else
            {
                txtTrainedAIMCompatible.Text = "";
                txtTrainedECCLevel.Text = "";
                txtTrainedRows.Text = "";
			    txtTrainedColumns.Text = "";
                txtTrainedQRGridSize.Text = "";
                txtTrainedModelType.Text = "";
                txtTrainedPolarity.Text = "";
			    txtTrainedMirrored.Text = "";
            }

			if (Subject.Result != null)
			{
                // The score is shown even when the symbol was not found. Only the pose and grid
                // depend on Found.
                txtTrainResultScore.Text = Subject.Result.Score.ToString("g6");
                if (Subject.Result.Found)
                {
			        txtTrainResultCenterX.Text = Subject.Result.LocationX.ToString("g6");
			        txtTrainResultCenterY.Text = Subject.Result.LocationY.ToString("g6");
			        txtTrainResultScale.Text = Subject.Result.Scale.ToString("g6");

				    // The grid editor displays the result's grid. It is cleared to null whenever
				    // there is no found result.
				    shpRectangleAffineEdit.Subject = Subject.Result.ResultGrid;
                }
                else
                {
			        txtTrainResultCenterX.Text = "";
			        txtTrainResultCenterY.Text = "";
			        txtTrainResultScale.Text = "";

				    shpRectangleAffineEdit.Subject = null;
                }

                // The error counts and decoded string are shown only when decoding succeeded, and
                // are blanked otherwise.
                if (Subject.Result.Decoded)
                {
                    txtTrainDecodedResult.Text = GString("RkPDF417Edit1043");
                    txtTrainNumErrorsResult.Text = Subject.Result.NumErrors.ToString("g6");
                    txtTrainNumErrorBitsResult.Text = Subject.Result.NumErrorBits.ToString("g6");
                    txtTrainResultString.Text = Subject.Result.DecodedString;
                }
                else
                {
                    txtTrainDecodedResult.Text = GString("RkPDF417Edit1044");
                    txtTrainNumErrorsResult.Text = "";
                    txtTrainNumErrorBitsResult.Text = "";
                    txtTrainResultString.Text = "";
			}
		}
            else
            {
                // With no result, only the result fields are cleared. The trained parameters
                // filled in above are kept.
                ClearResult();
            }
        }
        private void ClearControl()
        {
			txtTrainedRows.Text = "";
			txtTrainedColumns.Text = "";
            txtTrainedAIMCompatible.Text = "";
            txtTrainedECCLevel.Text = "";
            txtTrainedMirrored.Text = "";
            txtTrainedModelType.Text = "";
            txtTrainedPolarity.Text = "";
            txtTrainedQRGridSize.Text = "";
            // ClearControl blanks both the trained parameters and the result. ClearResult alone
            // leaves the trained parameters untouched.
            ClearResult();
        }
        private void ClearResult()
        {
			txtTrainResultString.Text = "";
			txtTrainResultCenterX.Text = "";
			txtTrainResultCenterY.Text = "";
			txtTrainResultScale.Text = "";
			txtTrainResultScore.Text = "";
			txtTrainNumErrorsResult.Text = "";
			txtTrainNumErrorBitsResult.Text = "";
			txtTrainDecodedResult.Text = "";

			shpRectangleAffineEdit.Subject = null;
		}
		#endregion

		
        #region Public Members
        /// <summary>
        /// Sets the object to be displayed/operated on by the control.
        /// </summary>
		public Cog2DSymbolTrainResult Subject
		{
			get
			{
				return (Cog2DSymbolTrainResult)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}
        /// <summary>
        /// Selects the symbology this edit control is set to showing.
        /// </summary>
		public Cog2DSymbolSymbologyConstants Mode
		{
			get
			{
				return mMode;
			}
			set
			{
				mMode = value;
				// Visibility is recomputed on every set, even when the value is unchanged.
				RefreshEnablement();
			}
		}
		#endregion
		

		#region Protected Members
		/// <summary>
        /// Refreshes the user interface.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
            if (Subject != null)
            {
            	// Mode is set before RefreshControl so the field visibility matches the subject's
            	// symbology. With a null subject, Mode keeps its last value and only the text is
            	// cleared.
            	Mode = Subject.Symbology;

            }
			RefreshControl();
		}
		private void RefreshEnablement()
		{
			// Visibility follows Mode, not the subject's symbology, so a caller can set Mode to a
			// value that differs from what RefreshControl fills in.
			bool IS_DATAMATRIX = (mMode == Cog2DSymbolSymbologyConstants.DataMatrix);
			bool IS_QRCODE = (mMode == Cog2DSymbolSymbologyConstants.QRCode);

			// The DataMatrix and QR Code fields share screen positions: Rows and Grid Size both
			// sit at (114, 37), and ECC Level overlaps Model Type. Exactly one set may be visible
			// at a time. Any other symbology hides both sets.
			lblTrainedAIMCompatible.Visible = (IS_DATAMATRIX);
			txtTrainedAIMCompatible.Visible = (IS_DATAMATRIX);
			lblECCLevel.Visible = (IS_DATAMATRIX);
			txtTrainedECCLevel.Visible = (IS_DATAMATRIX);
			lblLeftmTrainedColumns.Visible = (IS_DATAMATRIX);
			txtTrainedColumns.Visible = (IS_DATAMATRIX);
			lblLeftmTrainedRows.Visible = (IS_DATAMATRIX);
			txtTrainedRows.Visible = (IS_DATAMATRIX);

            lblTrainedQRGridSize.Visible = (IS_QRCODE);
            txtTrainedQRGridSize.Visible = (IS_QRCODE);
            lblTrainedModelType.Visible = (IS_QRCODE);
            txtTrainedModelType.Visible = (IS_QRCODE);
		}
		#endregion
	}
}
