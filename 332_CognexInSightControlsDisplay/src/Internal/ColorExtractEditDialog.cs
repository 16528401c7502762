/*
 * A tabbed property dialog that adds one ColorExtractGroupControl page to the base pages and keeps
 * it in step with the dialog. Cell, sensor and display assignments go to the base first and then
 * to the control. Argument updates that the control raises after a rerun are routed to the base's
 * ProcessArgUpdates, and the group list is rebuilt each time its page becomes the selected one.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
/// <summary>
/// A dialog that contains editors for configuring a ColorExtractTool
/// </summary>
internal class ColorExtractEditDialog : TabbedPropertyDialog
{
  // Construction
  //
  public ColorExtractEditDialog()
  {
    InitializeComponent();
  }

  protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
  {
    base.Initialize(currentCell, expr, inDialog, sensorName, options);
    mCtrl.Initialize(currentCell);
  }

  protected override SolmetorInSight InSight
  {
    get { return base.InSight;  }
    set { 
      base.InSight = value;
      mCtrl.InSight = value;
    }
  }

  protected override SolmetorInSightDisplay Display
  {
    get { return base.Display; }
    set
    {
      base.Display = value;
      mCtrl.Display = value;
    }
  }

  protected override string HelpTopic
  {
    get
    {
      return InSightDisplay.ColorExtractorHelpTopic;
    }
  }

  protected override void AddPages()
  {
    base.AddPages();
    // Subscribed before the page is added, so a rerun from the page always reaches the dialog's
    // argument processing.
    mCtrl.ProcessArgumentUpdatesEvent += ProcessArgUpdates;
    AddPage(mCtrl, null, InSightDisplay.ColorExtractorGroupPageName);
  }

  protected override void OnSelectedPageChanged()
  {
    base.OnSelectedPageChanged();
    if (IsSelectedPage(mCtrl))
    {
      mCtrl.RefreshGroupList();
    }
  }

  #region Designer Support...

  /// <summary>
  /// Required designer method.
  /// </summary>
  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorExtractEditDialog));
    ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
    this.SuspendLayout();
    // 
    // ColorExtractEditDialog
    // 
    resources.ApplyResources(this, "$this");
    this.Name = "ColorExtractEditDialog";
    this.RootElement.ApplyShapeToControl = true;
    ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion

  /// <summary>
  /// Created with the dialog, before Initialize or the property setters run, so those overrides can
  /// forward to it at once.
  /// </summary>
  private readonly ColorExtractGroupControl mCtrl = new ColorExtractGroupControl();
}
}
