/*
 * Dialog for training a color match, laid out as three tabs: color-match training, image setup,
 * and external training properties. The InSight and Display setters pass the value on to all three
 * child controls, and Initialize sets each one up for the same cell and expression. Argument
 * updates raised by the image and training controls, and pending updates on demand, all go to the
 * external training control's HandleArgUpdates. Closing is vetoed when that control rejects the
 * dialog result, and leaving the image tab stops the live image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace Cognex.InSight.Controls.Display.Internal
{
  using Cognex.InSight.Graphic;
  using Cognex.InSight.Controls.Display.Resources;


  internal class TrainMatchColorDialog : PropertySheetBase
  {
    /// <summary>
    /// InitializeComponent must run first, because the child controls wired below are created
    /// there; the shortcut merge is undone in Dispose.
    /// </summary>
    public TrainMatchColorDialog()
    {
      InitializeComponent();

      imageSetupCtrl1.ProcessArgumentUpdatesEvent += new System.EventHandler(this.OnProcessArgumentUpdatesEvent);
      this.colorMatchCtrl1.ProcessArgumentUpdatesEvent += new System.EventHandler(this.OnProcessArgumentUpdatesEvent);
      menuShortcutManager1.Merge(propertiesCtrl1.ShortcutManager);

      this.AllowPlayback = true;
    }

    /// <summary>
    /// Unmerges the shortcuts only on explicit disposal, mirroring the merge done in the
    /// constructor.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        this.menuShortcutManager1.Unmerge(propertiesCtrl1.ShortcutManager);

      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    protected override Cognex.InSight.SolmetorInSight InSight
    {
      get
      {
        return base.InSight;
      }
      // Base class first, then each child control, so every tab works against the same InSight
      // object.
      set
      {
        base.InSight = value;
        this.propertiesCtrl1.InSight = value;
        this.imageSetupCtrl1.InSight = value;
        this.colorMatchCtrl1.InSight = value;
      }
    }

    protected override SolmetorInSightDisplay Display
    {
      get
      {
        return base.Display;
      }
      set
      {
        base.Display = value;
        this.propertiesCtrl1.Display = value;
        this.imageSetupCtrl1.Display = value;
        this.colorMatchCtrl1.Display = value;
      }
    }

    /// <summary>
    /// The image setup control always receives false for inDialog, while the external training
    /// control receives the caller's value.
    /// </summary>
    protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName,
                                       System.Collections.Hashtable options)
    {
      bool? hideCellReferences = false;
      if (options != null)
      {
        // The cast yields null when the option is missing or not a bool, and a null value keeps
        // the tab.
        hideCellReferences = options["HideCellReferences"] as bool?;
      }

      propertiesCtrl1.Initialize(currentCell, expr, inDialog, sensorName);
      imageSetupCtrl1.Initialize(currentCell, expr, false, options);
      colorMatchCtrl1.Initialize(currentCell);

      this.Text = string.Format(InSightDisplay.ColorMatchTrainDialogTitle, sensorName);

      // The external training tab is removed only when the option is exactly true.
      if (hideCellReferences == true)
      {
        this.tabControl1.Pages.Remove(this.tabPageExternal);
      }
    }

    /// <summary>
    /// Pending updates are handled only by the external training control; the other two tabs are
    /// not consulted here.
    /// </summary>
    internal override void ProcessPendingUpdates()
    {
      this.propertiesCtrl1.HandleArgUpdates();
    }

    private void OnProcessArgumentUpdatesEvent(object sender, System.EventArgs e)
    {
      this.propertiesCtrl1.HandleArgUpdates();
    }

    /// <summary>
    /// The dialog stays open whenever the external training control returns false for the current
    /// DialogResult.
    /// </summary>
    private void ColorExtractTrainingDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (!propertiesCtrl1.OnFormClosing(this.DialogResult))
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Runs before the selection changes, so SelectedPage is still the page being left.
    /// </summary>
    private void tabControl1_SelectedPageChanging(object sender, Telerik.WinControls.UI.RadPageViewCancelEventArgs e)
    {
      if (tabControl1.SelectedPage == tabPageImage)
      {
        // moving page from train image tab to somewhere else
        // stop live image so tab displays previous image again
        imageSetupCtrl1.StopLiveImage();
      }
    }

    /// <summary>
    /// Builds the tab control with its three pages and child controls above the OK/Cancel panel,
    /// and wires the page-changing and form-closing handlers.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrainMatchColorDialog));
      this.tabControl1 = new Cognex.InSight.Controls.UI.TabControl();
      this.tabPageTraining = new Telerik.WinControls.UI.RadPageViewPage();
      this.colorMatchCtrl1 = new TrainMatchColorControl();
      this.tabPageImage = new Telerik.WinControls.UI.RadPageViewPage();
      this.imageSetupCtrl1 = new ImageSetupControl();
      this.tabPageExternal = new Telerik.WinControls.UI.RadPageViewPage();
      this.propertiesCtrl1 = new ExternalTrainingControl();
      this.tableMain = new System.Windows.Forms.TableLayoutPanel();
      this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
      this.tabControl1.SuspendLayout();
      this.tabPageTraining.SuspendLayout();
      this.tabPageImage.SuspendLayout();
      this.tabPageExternal.SuspendLayout();
      this.tableMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPageTraining);
      this.tabControl1.Controls.Add(this.tabPageImage);
      this.tabControl1.Controls.Add(this.tabPageExternal);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedPage = this.tabPageTraining;
      this.tabControl1.SelectedPageChanging += new System.EventHandler<Telerik.WinControls.UI.RadPageViewCancelEventArgs>(this.tabControl1_SelectedPageChanging);
      // 
      // tabPageTraining
      // 
      this.tabPageTraining.Controls.Add(this.colorMatchCtrl1);
      resources.ApplyResources(this.tabPageTraining, "tabPageTraining");
      this.tabPageTraining.Name = "tabPageTraining";
      // 
      // colorMatchCtrl1
      // 
      resources.ApplyResources(this.colorMatchCtrl1, "colorMatchCtrl1");
      this.colorMatchCtrl1.BackColor = System.Drawing.SystemColors.Control;
      this.colorMatchCtrl1.Display = null;
      this.colorMatchCtrl1.InSight = null;
      this.colorMatchCtrl1.Name = "colorMatchCtrl1";
      // 
      // tabPageImage
      // 
      this.tabPageImage.Controls.Add(this.imageSetupCtrl1);
      resources.ApplyResources(this.tabPageImage, "tabPageImage");
      this.tabPageImage.Name = "tabPageImage";
      // 
      // imageSetupCtrl1
      // 
      resources.ApplyResources(this.imageSetupCtrl1, "imageSetupCtrl1");
      this.imageSetupCtrl1.BackColor = System.Drawing.SystemColors.Control;
      this.imageSetupCtrl1.Display = null;
      this.imageSetupCtrl1.InSight = null;
      this.imageSetupCtrl1.Name = "imageSetupCtrl1";
      this.imageSetupCtrl1.StartStopLiveButtonText = "&Start Live";
      // 
      // tabPageExternal
      // 
      this.tabPageExternal.Controls.Add(this.propertiesCtrl1);
      resources.ApplyResources(this.tabPageExternal, "tabPageExternal");
      this.tabPageExternal.Name = "tabPageExternal";
      // 
      // propertiesCtrl1
      // 
      resources.ApplyResources(this.propertiesCtrl1, "propertiesCtrl1");
      this.propertiesCtrl1.BackColor = System.Drawing.SystemColors.Control;
      this.propertiesCtrl1.Display = null;
      this.propertiesCtrl1.InSight = null;
      this.propertiesCtrl1.Name = "propertiesCtrl1";
      // 
      // tableMain
      // 
      resources.ApplyResources(this.tableMain, "tableMain");
      this.tableMain.Controls.Add(this.tabControl1, 0, 0);
      this.tableMain.Controls.Add(this.pnlOkayCancel, 0, 1);
      this.tableMain.Name = "tableMain";
      // 
      // pnlOkayCancel
      // 
      this.pnlOkayCancel.CancelEnabled = true;
      this.pnlOkayCancel.CancelVisible = true;
      resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
      this.pnlOkayCancel.Name = "pnlOkayCancel";
      this.pnlOkayCancel.OkEnabled = true;
      this.pnlOkayCancel.OkErrorProviderMessage = "";
      this.pnlOkayCancel.OkVisible = true;
      // 
      // TrainMatchColorDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableMain);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TrainMatchColorDialog";
      this.RootElement.ApplyShapeToControl = true;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ColorExtractTrainingDialog_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
      this.tabControl1.ResumeLayout(false);
      this.tabPageTraining.ResumeLayout(false);
      this.tabPageImage.ResumeLayout(false);
      this.tabPageExternal.ResumeLayout(false);
      this.tableMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private Cognex.InSight.Controls.UI.TabControl tabControl1;
    private Telerik.WinControls.UI.RadPageViewPage tabPageTraining;
    private Telerik.WinControls.UI.RadPageViewPage tabPageImage;
    private Telerik.WinControls.UI.RadPageViewPage tabPageExternal;
    private ExternalTrainingControl propertiesCtrl1;
    private ImageSetupControl imageSetupCtrl1;
    private TrainMatchColorControl colorMatchCtrl1;
    private System.Windows.Forms.TableLayoutPanel tableMain;
    private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
  }
}
