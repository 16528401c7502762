/*
 * Shows a color-match editor's models as a checkable grid and sends check changes back to them.
 * The constructor creates a ColorMatchModelController bound to this view. The controller fills the
 * grid through RemoveAllColorModelItems and AddColorModelItem, which wrap each model in a
 * ColorMatchModelItem stored in mItems, the grid's data source. A toggled check box raises the
 * item's IsCheckedChanged, which reaches the controller's OnColorModelChecked with the item's Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{

  internal class ColorMatchModelControl : UserControl, IColorMatchModelEditView
  {
    public ColorMatchModelControl()
    {
      InitializeComponent();
      mController = new ColorMatchModelController(this);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      InitializeGridView();
    }
    private void InitializeGridView()
    {
      mModelListCtrl.SetPropertiesToList(false);
      mModelListCtrl.UseSmallStyleGridView();
      mModelListCtrl.ShowCellBorders = false;
      // Setup the grid view data source
      mModelListCtrl.DataSource = mItems;
      // Columns are looked up by ColorMatchModelItem property names once the DataSource binding
      // exists; Tag holds the model object and stays hidden.
      mModelListCtrl.Columns["Tag"].IsVisible = false;
      mModelListCtrl.Columns.LockColumnWidth("IsChecked", 32, true);
      mModelListCtrl.Columns.LockColumnWidth("Image", 24, true);
      // Setup the editing events, etc.
      mModelListCtrl.ValueChanged += mModelListCtrl_ValueChanged;
      // Editing is enabled for the whole grid, then Image and Text are made read-only, so
      // IsChecked is the only column the user can change.
      mModelListCtrl.AllowEditRow = true;
      mModelListCtrl.ReadOnly = false;
      mModelListCtrl.Columns["Image"].ReadOnly = true;
      mModelListCtrl.Columns["Text"].ReadOnly = true;
    }

    public void Initialize(SolmetorCellLocation currentCell, string expr, bool sendRunSingleInit)
    {
      mController.Initialize(currentCell, expr, sendRunSingleInit);
    }

    public bool OnFormClosing(DialogResult result, bool SendRunOKCancel)
    {
      return mController.OnFormClosing(result, SendRunOKCancel);
    }

    public void RefreshContents()
    {
      mController.RefreshContents();
    }

    public SolmetorInSight InSight
    {
      get
      {
        return mController.InSight;
      }
      set
      {
        mController.InSight = value;
      }
    }

    public SolmetorInSightDisplay Display
    {
      get
      {
        return mController.Display;
      }
      set
      {
        mController.Display = value;
      }
    }
    public event EventHandler ProcessArgumentUpdatesEvent;
    public void HandleArgUpdates()
    {
      if (this.ProcessArgumentUpdatesEvent != null)
      {
        this.ProcessArgumentUpdatesEvent(this, new EventArgs());
      }
    }

    /// <summary>
    /// The initializer sets IsChecked before Tag, so an item added checked fires IsCheckedChanged
    /// while Tag is still null, and mModelListCtrl_ItemChecked drops it; adding items therefore
    /// never writes back to the models.
    /// </summary>
    public void AddColorModelItem(string itemText, bool itemChecked, Color itemColor, object itemTag)
    {
      int imageIndex = AddColorToImageList(itemColor);
      mItems.Add(
        new ColorMatchModelItem(mModelListCtrl_ItemChecked)
        {
          Image = imageList1.Images[imageIndex],
          IsChecked = itemChecked,
          Tag = itemTag,
          Text = itemText
        });
    }

    public void RemoveAllColorModelItems()
    {
      // Handlers are detached before clearing; the swatches stay in imageList1 and are reused when
      // the same color is added again.
      foreach (ColorMatchModelItem item in mItems)
      {
        item.IsCheckedChanged -= mModelListCtrl_ItemChecked;
      }
      mItems.Clear();
    }
    /// <summary>
    /// The key uses RGB only, so pure red gives 255,0,0, and colors that differ only in alpha share
    /// one swatch.
    /// </summary>
    private static string KeyFromColor(Color color)
    {
      string key = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", color.R, color.G, color.B);
      return key;
    }
    private int FindColorInImageList(Color color)
    {
      string key = KeyFromColor(color);
      return imageList1.Images.IndexOfKey(key);
    }
    private int AddColorToImageList(Color color)
    {
      int index = FindColorInImageList(color);
      if (index >= 0)
      {
        return index;
      }

      using (var bitmap = new Bitmap(16, 16))
      {
        // The frame color is also passed to Images.Add as the transparent color, so the one-pixel
        // border becomes transparent; red models get blue so their own fill stays visible.
        Color highlightColor = (color.ToArgb() == Color.Red.ToArgb() ? Color.Blue : Color.Red);
        Brush brush = ((color.ToArgb() == Color.Red.ToArgb() ? Brushes.Blue : Brushes.Red));
        using (var g = Graphics.FromImage(bitmap))
        {
          Rectangle rect = new Rectangle(Point.Empty, bitmap.Size);
          g.FillRectangle(brush, rect);
          // The 16x16 rectangle shrinks to 14x14 at (1,1), which is already even, so the two size
          // checks do nothing at this bitmap size.
          rect.Inflate(-1, -1);
          if ((rect.Width % 2) != 0) rect.Width--;
          if ((rect.Height % 2) != 0) rect.Height--;
          using (var b = new SolidBrush(color))
          {
            g.FillRectangle(b, 1, 1, 15, 15);
          }
          using (var p = new Pen(SystemBrushes.ControlText))
          {
            g.DrawRectangle(p, rect);
          }
        }

        index = imageList1.Images.Add(bitmap, highlightColor);
        string indexKey = KeyFromColor(color);
        imageList1.Images.SetKeyName(index, indexKey);
      }
      
      return index;
    }

    void mModelListCtrl_ItemChecked(object sender, EventArgs e)
    {
      var item = sender as ColorMatchModelItem;
      if (item == null)
        return;
      mController.OnColorModelChecked(item.Tag, item.IsChecked);
    }

    void mModelListCtrl_ValueChanged(object sender, EventArgs e)
    {
      // Ending the edit as soon as the value changes commits the check box at once, so IsChecked
      // and the model update without waiting for the cell to lose focus.
      mModelListCtrl.EndEdit();
    }

    private class ColorMatchModelItem
    {
      /// <summary>
      /// The empty starting handler lets the event be raised without a null check, and the
      /// IsChecked setter raises it only when the value really changes.
      /// </summary>
      public event EventHandler IsCheckedChanged = (o, e) => { };
      private bool mIsChecked;
      public ColorMatchModelItem(EventHandler isCheckedChanged)
      {
        this.IsCheckedChanged += isCheckedChanged;
      }
      public bool IsChecked
      {
        get
        {
          return mIsChecked;
        }
        set
        {
          if (mIsChecked != value)
          {
            mIsChecked = value;
            IsCheckedChanged(this, EventArgs.Empty);
          }
        }
      }
      public Image Image { get; set; }
      public string Text { get; set; }
      public object Tag { get; set; }
    }

    BindingList<ColorMatchModelItem> mItems = new BindingList<ColorMatchModelItem>();
    private readonly ColorMatchModelController mController;

    #region Component designer generated code
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// imageList1 starts with one resource image keyed 16clrlib.png, so generated swatches are
    /// appended after index 0.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorMatchModelControl));
      label1 = new System.Windows.Forms.Label();
      mModelListCtrl = new GridView();
      imageList1 = new ImageList(components);
      tableLayoutPanel1 = new TableLayoutPanel();
      ((ISupportInitialize)mModelListCtrl).BeginInit();
      ((ISupportInitialize)mModelListCtrl.MasterTemplate).BeginInit();
      tableLayoutPanel1.SuspendLayout();
      SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // mModelListCtrl
      // 
      resources.ApplyResources(mModelListCtrl, "mModelListCtrl");
      mModelListCtrl.MasterTemplate.AllowCellContextMenu = false;
      mModelListCtrl.MasterTemplate.AllowColumnHeaderContextMenu = false;
      mModelListCtrl.Name = "mModelListCtrl";
      mModelListCtrl.ShowCellToolTips = false;
      // 
      // imageList1
      // 
      imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      imageList1.TransparentColor = System.Drawing.Color.Transparent;
      imageList1.Images.SetKeyName(0, "16clrlib.png");
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
      tableLayoutPanel1.Controls.Add(label1, 0, 0);
      tableLayoutPanel1.Controls.Add(mModelListCtrl, 0, 1);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // ColorMatchModelControl
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(tableLayoutPanel1);
      Name = "ColorMatchModelControl";
      ((ISupportInitialize)mModelListCtrl.MasterTemplate).EndInit();
      ((ISupportInitialize)mModelListCtrl).EndInit();
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      ResumeLayout(false);
    }
    private IContainer components;
    private System.Windows.Forms.Label label1;
    private GridView mModelListCtrl;
    private ImageList imageList1;
    private TableLayoutPanel tableLayoutPanel1;
    #endregion

  }
}
