/*
 * A tabbed property dialog that adds one ColorMatchModelControl page to the base pages. Cell,
 * expression, sensor and display go to the base first and then to the control, which is
 * initialised with the expression and false. Argument updates from the control are routed to the
 * base's ProcessArgUpdates, and the page's contents are refreshed whenever it becomes the selected
 * page.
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
/// A dialog that contains editors for configuring a ColorMatchTool
/// </summary>
internal class ColorMatchEditDialog : TabbedPropertyDialog
{
  // Construction
  //
  public ColorMatchEditDialog()
  {
    InitializeComponent();
  }

  protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
  {
    base.Initialize(currentCell, expr, inDialog, sensorName, options);
    mCtrl.Initialize(currentCell, expr, false);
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
      return InSightDisplay.ColorMatchHelpTopic;
    }
  }

  protected override void AddPages()
  {
    base.AddPages();
    // Subscribed before the page is added, so updates from the page always reach the dialog's
    // argument processing.
    mCtrl.ProcessArgumentUpdatesEvent += ProcessArgUpdates;
    AddPage(mCtrl, null, InSightDisplay.ColorMatchModelPageName);
  }

  protected override void OnSelectedPageChanged()
  {
    base.OnSelectedPageChanged();
    if (IsSelectedPage(mCtrl))
    {
      mCtrl.RefreshContents();
    }
  }

  #region Designer Support...

  /// <summary>
  /// Required designer method.
  /// </summary>
  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorMatchEditDialog));
    ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
    this.SuspendLayout();
    // 
    // ColorMatchEditDialog
    // 
    resources.ApplyResources(this, "$this");
    this.Name = "ColorMatchEditDialog";
    this.RootElement.ApplyShapeToControl = true;
    ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion

  /// <summary>
  /// Created with the dialog so the overrides can forward to it before the page is added.
  /// </summary>
  private readonly ColorMatchModelControl mCtrl = new ColorMatchModelControl();
}
}
