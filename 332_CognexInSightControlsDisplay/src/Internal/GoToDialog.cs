/*
 * Dialog where the user types a cell reference to move the cell pointer to. Each text change is
 * passed to a GoToController, which is built over this dialog as its view. The IGoToView members
 * and public properties expose four things: the sheet context, the stored range, the error text
 * beside the reference box and the OK button's enabled state. Reference and Range read the same
 * stored range.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Dialog used to enter cell address to move cell pointer to.
	/// </summary>
	internal class GoToDialog : Dialog, IGoToView
	{
		private System.Windows.Forms.TextBox txtReference;
		private System.Windows.Forms.Label lblReference;
		private System.Windows.Forms.ErrorProvider errorProvider;
        private OkayCancelPanel pnlOkCancel;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Set only by the public constructors. The private constructor just runs
        /// InitializeComponent first.
        /// </summary>
        readonly GoToController m_Controller;
        readonly SolmetorSheetContext m_SheetContext = SolmetorSheetContext.SingleSheetContext;
        /// <summary>
        /// Stays Empty until something assigns Range.
        /// </summary>
        SolmetorCellRange m_Range = SolmetorCellRange.Empty;

		#region Construction and Destruction

        private GoToDialog()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Constructor that initializes the sensor name
        /// </summary>
        /// <param name="sensorName">The name of the connected sensor.</param>
        public GoToDialog( String sensorName )
            : this()
        {
            // An empty name leaves the title unchanged. Otherwise a name such as "cam1" and a
            // title "Go To" become "cam1 - Go To". sensorName must not be null, because Equals is
            // called on it.
            String namePrefix = "";

            if( !sensorName.Equals( "" ) )
            {
                namePrefix = sensorName + " - ";
            }

            Text = namePrefix + Text;
            m_SheetContext = SolmetorSheetContext.SingleSheetContext;
            // The controller is created last, after the title is set, and receives this dialog as
            // its view.
            m_Controller = new GoToController( this);
        }

        /// <summary>
        /// Chains through the single-sheet constructor, then replaces the default sheet context
        /// with the given one.
        /// </summary>
        public GoToDialog( String sensorName, SolmetorSheetContext sheetContext )
            : this( sensorName )
        {
            m_SheetContext = sheetContext;
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if( components != null )
                {
                    components.Dispose();
                }				
			}
			base.Dispose( disposing );
		}
		#endregion

        #region Component Designer generated Implementation
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoToDialog));
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.lblReference = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlOkCancel, 2);
            resources.ApplyResources( this.pnlOkCancel, "pnlOkCancel" );
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // txtReference
            // 
            resources.ApplyResources( this.txtReference, "txtReference" );
            this.txtReference.Name = "txtReference";
            this.txtReference.TextChanged += new System.EventHandler( this.txtReference_TextChanged );
            // 
            // lblReference
            // 
            resources.ApplyResources( this.lblReference, "lblReference" );
            this.tableLayoutPanel1.SetColumnSpan(this.lblReference, 2);
            this.lblReference.Name = "lblReference";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources( this.errorProvider, "errorProvider" );
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblReference, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtReference, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // GoToDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GoToDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GoToDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Write-only. AcceptButton must be a non-null Control when this is set, because it is cast
        /// and dereferenced.
        /// </summary>
        [Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public bool OKEnabled
        {
            set { ((Control)AcceptButton).Enabled = value; }
        }

        [Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public SolmetorSheetContext SheetContext
        {
            get { return m_SheetContext; }
        }

	    [Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
	    public SolmetorCellRange Range
	    {
	        get { return m_Range; }
	        set { m_Range = value; }
	    }

        /// <summary>
        /// Setting an empty string clears the error icon next to the reference box. Any other text
        /// shows the icon with that text.
        /// </summary>
        [Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public string ReferenceErrorInfo
        {
            get { return errorProvider.GetError(txtReference); }
            set { errorProvider.SetError(txtReference, value); }
        }

        #region TextBox Event Handler
        /// <summary>
        /// Passes the full current text to the controller on every edit, including when the box is
        /// emptied.
        /// </summary>
        private void txtReference_TextChanged( object sender, EventArgs e )
        {
            m_Controller.OnTextChanged(txtReference.Text);
        }
        #endregion

        #region IGoToView Members

        /// <summary>
        /// Reference and Range share the same field, which starts as SolmetorCellRange.Empty.
        /// </summary>
        public SolmetorCellRange Reference
        {
            get { return m_Range; }
        }

        #endregion

        /// <summary>
        /// Handles the HelpRequested event of the GoToDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="hlpevent">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
        private void GoToDialog_HelpRequested( object sender, HelpEventArgs hlpevent )
        {
            SolmetorHelpProvider.ShowHelp( hlpevent, InSightDisplay.GoToDialogHelpTopic );
        }
    }
}
