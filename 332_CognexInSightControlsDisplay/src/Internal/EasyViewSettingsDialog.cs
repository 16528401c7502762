/*
 * Modal dialog that hosts EasyViewSettingsControl above an OK/Cancel panel. It passes its InSight
 * and Display through to that control. When the form loads, it loads the easy view.
 * StoreEasyViewConfiguration hands saving to the control. The OK button is enabled only for users
 * with the job edit permission.
 */
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
  public class EasyViewSettingsDialog : Dialog, IFenvavelPermissionBased
  {
    public EasyViewSettingsDialog()
    {
      InitializeComponent();

      //  lock the minimum size
      MinimumSize = Size;
    }

    public SolmetorInSight InSight
    {
      get { return easyViewSettingsControl.InSight; }
      // Passing the sensor on also refreshes OK-button permissions from the sensor's connected
      // user.
      set
      {
        easyViewSettingsControl.InSight = value;
        this.UpdatePermissionsFromInSight( value );
      }
    }

    public SolmetorInSightDisplay Display
    {
      get { return easyViewSettingsControl.Display; }
      set { easyViewSettingsControl.Display = value; }
    }

    public void StoreEasyViewConfiguration()
    {
      easyViewSettingsControl.SaveEasyView();
    }

    protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
    {
      // While a cell is being edited, Escape cancels the edit and Return commits it. Returning
      // true marks the key as handled, so base processing does not act on it as a dialog key.
      if ( keyData == Keys.Escape || keyData == Keys.Return )
      {
        if ( easyViewSettingsControl.Editing == true )
        {
          if ( keyData == Keys.Escape )
          {
            easyViewSettingsControl.CancelEdit();
          }
          else
          {
            easyViewSettingsControl.ConfirmEdit();
          }

          return true;
        }
      }

      return base.ProcessCmdKey( ref msg, keyData );
    }

    private void EasyViewSettingsDialog_Load( object sender, System.EventArgs e )
    {
      easyViewSettingsControl.LoadEasyView();
    }

    private void EasyViewSettingsDialog_HelpRequested( object sender, HelpEventArgs hlpevent )
    {
      SolmetorHelpProvider.ShowHelp( hlpevent, InSightDisplay.EasyViewSettingsDialogHelpTopic );
    }

    #region IFenvavelPermissionBased Members

    public void UpdatePermissions( ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser )
    {
      // Only the InSight user's "IS.EDITJOB" modify permission is checked.
      pnlOkCancel.OkEnabled = inSightUser.HasModifyPermission( "IS.EDITJOB" );
    }

    #endregion IFenvavelPermissionBased Members

    #region Windows Form Designer generated code

    private IContainer components;
    private OkayCancelPanel pnlOkCancel;
    private EasyViewSettingsControl easyViewSettingsControl;
    private TableLayoutPanel tableLayoutPanel1;

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// The control fills row 0 and the OK/Cancel panel row 1 of the table, with sizes and layout
    /// taken from the form's resources.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager( typeof( EasyViewSettingsDialog ) );
      this.pnlOkCancel = new OkayCancelPanel();
      this.easyViewSettingsControl = new EasyViewSettingsControl();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.tableLayoutPanel1.SuspendLayout();
      ( (ISupportInitialize)( this ) ).BeginInit();
      this.SuspendLayout();
      // 
      // pnlOkCancel
      // 
      this.pnlOkCancel.CancelEnabled = true;
      this.pnlOkCancel.CancelVisible = true;
      resources.ApplyResources( this.pnlOkCancel, "pnlOkCancel" );
      this.pnlOkCancel.Name = "pnlOkCancel";
      this.pnlOkCancel.OkEnabled = true;
      this.pnlOkCancel.OkErrorProviderMessage = "";
      this.pnlOkCancel.OkVisible = true;
      // 
      // easyViewSettingsControl
      // 
      resources.ApplyResources( this.easyViewSettingsControl, "easyViewSettingsControl" );
      this.easyViewSettingsControl.Name = "easyViewSettingsControl";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources( this.tableLayoutPanel1, "tableLayoutPanel1" );
      this.tableLayoutPanel1.Controls.Add( this.easyViewSettingsControl, 0, 0 );
      this.tableLayoutPanel1.Controls.Add( this.pnlOkCancel, 0, 1 );
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // EasyViewSettingsDialog
      // 
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add( this.tableLayoutPanel1 );
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "EasyViewSettingsDialog";
      this.RootElement.ApplyShapeToControl = true;
      this.SizeGripStyle = SizeGripStyle.Show;
      this.Load += new System.EventHandler( this.EasyViewSettingsDialog_Load );
      this.HelpRequested += new HelpEventHandler( this.EasyViewSettingsDialog_HelpRequested );
      this.tableLayoutPanel1.ResumeLayout( false );
      ( (ISupportInitialize)( this ) ).EndInit();
      this.ResumeLayout( false );
    }

    #endregion
  }
}
