/*
 * Hosts the symbolic tag editor control above an OK/Cancel panel and forwards InSight, Display,
 * the tag collection and the current cell to it. The control's validity event enables or disables
 * OK, and closing while OK is disabled forces a Cancel result. Setting InSight subscribes to its
 * state changes, so the dialog closes on disconnect, and puts the sensor's host name in the title.
 */
namespace Cognex.InSight.Controls.Display {
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;

  using Cognex.Telvaren.Services;
  using Cognex.InSight.Controls.Edit;
  using Cognex.InSight.Controls.UI;
  using Cognex.InSight.Controls.Display.Internal;

  using Resource = Cognex.InSight.Controls.Display.Resources.InSightDisplay;

  public class SymbolicTagEditorDialog : Dialog {
    private SolmetorInSight mInSight;
    private string mBaseTitle;
    private System.ComponentModel.Container components = null;
    private SymbolicTagEditorControl ctlSymbolicTagEditor;
    private OkayCancelPanel pnlOkCancel;
    private TableLayoutPanel tableLayoutPanel1;
    private SolmetorCellLocation mCurrentCell = SolmetorCellLocation.Invalid;

    public SymbolicTagEditorDialog()  {
      this.InitializeComponent();
      this.ctlSymbolicTagEditor.OnValidChanged += this.DataValidChangedEventSink;
    }

    protected override void OnClosing(CancelEventArgs e) {
      // Forces Cancel when OK is disabled, so closing while the tags are invalid never reports OK.
      if (!((Control)this.AcceptButton).Enabled) {
        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      }
      base.OnClosing(e);
    }

    private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e) {
      if (e.State == SolmetorInSightState.Disconnected) {
        this.Close();
      }
    }

    public SolmetorInSight InSight {
      get { return this.mInSight; }
      set {
        // Unhooks the previous sensor first, so a replaced or cleared sensor can no longer close
        // this dialog.
        if (this.mInSight != null) {
          this.mInSight.StateChanged -= this.mInSight_StateChanged;
        }

        this.mInSight = value;
        if (this.mInSight != null) {
          this.mInSight.StateChanged += this.mInSight_StateChanged;

          // Append the sensor name to the form's title.
          try {
            var name = this.mInSight.Sensor.HostName;

            // The base title is captured only once, so setting InSight again replaces the host
            // name instead of stacking it. If reading the name throws, the title stays as it was.
            if (this.mBaseTitle == null) {
              this.mBaseTitle = this.Text;
            }
            this.Text = string.Format(Resource.OpcTagEditorDialogTitle, name, this.mBaseTitle);
          } catch (Exception) {
          }
        }
        this.ctlSymbolicTagEditor.InSight = value;
      }
    }

    public SolmetorInSightDisplay Display {
      get { return this.ctlSymbolicTagEditor.Display; }
      set { this.ctlSymbolicTagEditor.Display = value; }
    }

    public SolmetorSymbolicTagCollection SymbolicTagMaps {
      get { return this.ctlSymbolicTagEditor.SymbolicTags; }
      set { this.ctlSymbolicTagEditor.SymbolicTags = value; }
    }

    public SolmetorCellLocation CurrentCell {
      get { return this.mCurrentCell; }
      set { 
      this.mCurrentCell = value;
      this.ctlSymbolicTagEditor.CurrentCell = value;
      }
    }

    private void DataValidChangedEventSink(object sender, ControlDataValidEventArgs e) {
      // OK follows the control's validity.
      this.pnlOkCancel.OkEnabled = e.ControlDataIsValid;
    }

    private void SymbolicTagEditorDialog_HelpRequested(object sender, HelpEventArgs hlpevent) {
      SolmetorHelpProvider.ShowHelp(hlpevent, Resource.OpcTagDialogHelpTopic);
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        // Setting InSight to null unhooks the StateChanged handler and clears the control's
        // sensor.
        this.InSight = null;
        if (this.components != null) {
          this.components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolicTagEditorDialog));
      this.ctlSymbolicTagEditor = new SymbolicTagEditorControl();
      this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // ctlSymbolicTagEditor
      // 
      this.ctlSymbolicTagEditor.AddEnabled = true;
      this.ctlSymbolicTagEditor.AuditMessageCheckState = System.Windows.Forms.CheckState.Unchecked;
      this.ctlSymbolicTagEditor.AuditMessageEnabled = true;
      this.ctlSymbolicTagEditor.AuditMessageVisible = true;
      this.ctlSymbolicTagEditor.DeleteEnabled = true;
      resources.ApplyResources(this.ctlSymbolicTagEditor, "ctlSymbolicTagEditor");
      this.ctlSymbolicTagEditor.EditNameEnabled = true;
      this.ctlSymbolicTagEditor.ExposeToOpcCheckState = System.Windows.Forms.CheckState.Unchecked;
      this.ctlSymbolicTagEditor.ExposeToOpcEnabled = true;
      this.ctlSymbolicTagEditor.InEasyViewCheckState = System.Windows.Forms.CheckState.Unchecked;
      this.ctlSymbolicTagEditor.InEasyViewEnabled = true;
      this.ctlSymbolicTagEditor.InSight = null;
      this.ctlSymbolicTagEditor.Name = "ctlSymbolicTagEditor";
      this.ctlSymbolicTagEditor.SelectCellEnabled = true;
      // 
      // pnlOkCancel
      // 
      resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
      this.pnlOkCancel.Name = "pnlOkCancel";
      this.pnlOkCancel.OkayErrorProviderMessage = "";
      this.pnlOkCancel.OkayWarningProviderMessage = "";
      this.pnlOkCancel.OkEnabled = true;
      this.pnlOkCancel.OkErrorProviderMessage = "";
      this.pnlOkCancel.OkVisible = true;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.ctlSymbolicTagEditor, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // SymbolicTagEditorDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Name = "SymbolicTagEditorDialog";
      this.RootElement.ApplyShapeToControl = true;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.HelpRequested += this.SymbolicTagEditorDialog_HelpRequested;
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
