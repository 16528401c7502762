/*
 * Shows a rectangular block of result cells from an EasyBuilder tool as a bound list, with a train
 * button, a rename button and a thumbnail of the selected entry. The public constructor calls
 * Init. Init builds a DataTable from the tool's list range: the range's first row supplies column
 * captions, the later rows supply data, and the cell tags on the first data row set each column's
 * number format and alignment. OnLoad binds that table to the list view and restores the selection
 * read from the list-index cell. After that, each ResultsChanged event from the system refills the
 * existing rows in place and rebuilds the images through UpdateTable, which skips the refresh
 * during live acquisition; selection, rename and delete are written back to the system.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Extensions;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
  public class EasyBuilderTable : UserControl, IHaveLayoutConstraints
  {
    /// <summary>
    /// Chooses which label the train button shows when model regions are disabled; only the
    /// RegionType setter switches it.
    /// </summary>
    private enum RegionTypes
    {
      ModelRegion,
      SampleRegion
    }

    /// <summary>
    /// Per-column display state, one entry for each column of the list range, indexed by the
    /// column's offset from ListRange.Column.
    /// </summary>
    private class HeaderFormatInfo
    {
      public string Name { get; set; }
      public ISolmetorCellNumberFormatter NumberFormatter { get; set; }

      public ContentAlignment TextAlign { get; set; }
    }

    private readonly string TrainText = Resources.EZBuilderView.Train;

    /// <summary>
    /// Label used for the train button when ModelRegionEnabled is false; the RegionType setter
    /// replaces it.
    /// </summary>
    private string EditRegionText = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ModelRegion;

    /// <summary>
    /// Supplied by the owner and invoked from btnTrain_Click; it may be null, in which case clicks
    /// do nothing.
    /// </summary>
    private readonly EventHandler mTrainButtonHandler;

    /// <summary>
    /// Entry i describes string column i of mTable; the ImageIndex column has no entry, and
    /// UpdateTable and the formatting handler read this list by position.
    /// </summary>
    private readonly List<HeaderFormatInfo> mHeaderInfo = new List<HeaderFormatInfo>();

    /// <summary>
    /// Raised around programmatic Select calls so listView_SelectedIndexChanged does not write the
    /// index straight back to the system.
    /// </summary>
    private bool ignoreSelectionChangedEvents = false;

    private EasyBuilderSystem mEasyBuilderSystem;

    /// <summary>
    /// Image list currently attached to the list view, or null when the last rebuild produced no
    /// images; UpdateImageLists disposes it when replacing it.
    /// </summary>
    private ImageList mLargeImageList;

    private RegionTypes mRegionType;

    private View mView = View.Details;

    /// <summary>
    /// Row last selected by the user; the colour-swatch path in UpdateImageLists uses it to pick
    /// the thumbnail.
    /// </summary>
    private DataRow mSelectedRow;

    /// <summary>
    /// Zero-based selection taken from the one-based list-index cell during Init and applied again
    /// in OnLoad, once binding has created items; -1 means no selection.
    /// </summary>
    private int mInitialIndex = -1;

    /// <summary>
    /// Holds one string column per range column plus a hidden int ImageIndex column, and one row
    /// per range row below the header row.
    /// </summary>
    private DataTable mTable;

    private System.ComponentModel.IContainer components;
    private Cognex.InSight.Controls.UI.Button btnTrain;
    private Cognex.InSight.Controls.UI.Button btnRename;
    private System.Windows.Forms.PictureBox pboxThumbnail;
    private Cognex.InSight.Controls.UI.ListView listView;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private Cognex.InSight.Controls.UI.ContextMenuManager mnuMainManager;
    private Telerik.WinControls.UI.RadContextMenu mnuMain;
    private Telerik.WinControls.UI.RadMenuItem mnuDeleteModel;
    private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSeparator1;
    private Telerik.WinControls.UI.RadMenuItem mnuView;
    private Telerik.WinControls.UI.RadMenuItem mnuLargeIcons;
    private Telerik.WinControls.UI.RadMenuItem mnuDetails;
    private Telerik.WinControls.UI.RadMenuItem mnuTile;

    internal EasyBuilderTable()
    {
      InitializeComponent();

      this.mnuMain.DropDownOpening += mnuMain_DropDownOpening;

      // The list view must not remove rows by itself; deletion goes only through IsDeleteEnabled
      // and DeleteModel.
      this.listView.AllowRemove = false;
    }

    /// <summary>
    /// True only when the tool is enabled, a delete location exists, exactly one item is selected,
    /// the system is online and live acquisition is off; both the context menu and the Delete key
    /// check it.
    /// </summary>
    private bool IsDeleteEnabled()
    {
      if (null != Tool && Tool.EnabledStatus)
      {
        if (DeleteModelLocation.IsValid &&
            this.listView.SelectedItems.Count == 1 &&
            null != EZSystem &&
            null != EZSystem.InSight &&
            SolmetorInSightState.Online == EZSystem.InSight.State &&
            !EZSystem.InSightLiveAcquisition)
        {
          return true;
        } 
      }

      return false;
    }

    /// <summary>
    /// EZSystem and Tool must be assigned before Init, because Init reads the tool's ranges and the
    /// system's results; assigning EZSystem also subscribes to ResultsChanged.
    /// </summary>
    public EasyBuilderTable(EasyBuilderSystem system, EasyBuilderTool tool, EventHandler trainButtonHandler)
      : this()
    {
      EZSystem = system;
      Tool = tool;
      this.mTrainButtonHandler = trainButtonHandler;

      // Throws NullReferenceException when the results or the tool are null.
      Init(EZSystem.InSight.Results);

      this.mnuDetails.IsChecked = true;
    }

    /// <summary>
    /// Detaches handlers and disposes the child controls and menu items; Dispose calls it whatever
    /// the disposing flag is.
    /// </summary>
    private void DoDispose()
    {
      this.mnuMain.DropDownOpening -= mnuMain_DropDownOpening;

      this.listView.ColumnCreating -= listView_ColumnCreating;

      this.btnTrain.Dispose();
      this.btnRename.Dispose();
      this.listView.Dispose();
      this.mnuMainManager.Dispose();
      this.mnuMain.Dispose();
      this.mnuDeleteModel.Dispose();
      this.mnuSeparator1.Dispose();
      this.mnuView.Dispose();
      this.mnuLargeIcons.Dispose();
      this.mnuDetails.Dispose();
      this.mnuTile.Dispose();
    }

    /// <summary>
    /// These virtual pass-throughs let a subclass point the table at cells other than the tool's
    /// own; the rest of the class reads locations only through them.
    /// </summary>
    protected virtual SolmetorCellRange ListRange
    {
      get { return Tool.ListRange; }
    }

    protected virtual SolmetorCellLocation ListIndexLocation
    {
      get { return Tool.ListIndexLocation; }
    }

    protected virtual bool ModelRegionEnabled
    {
      get { return Tool.ModelRegionEnabled; }
    }

    protected virtual SolmetorCellLocation TrainModelLocation
    {
      get { return Tool.TrainModelLocation; }
    }

    protected virtual SolmetorCellLocation DeleteModelLocation
    {
      get { return Tool.DeleteModelLocation; }
    }

    protected virtual void DeleteModel()
    {
      Tool.DeleteModel();
    }

    /// <summary>
    /// The setter moves the ResultsChanged subscription from the old system to the new one; Dispose
    /// assigns null to detach it.
    /// </summary>
    private EasyBuilderSystem EZSystem
    {
      get { return mEasyBuilderSystem; }
      set
      {
        if (null != mEasyBuilderSystem)
        {
          mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
        }

        mEasyBuilderSystem = value;

        if (null != mEasyBuilderSystem)
        {
          mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
        }
      }
    }

    protected EasyBuilderTool Tool { get; set; }

    private RegionTypes RegionType
    {
      get { return mRegionType; }
      // Acts only on an actual change, picking the matching label and refreshing the button text.
      set
      {
        if (mRegionType != value)
        {
          mRegionType = value;
          switch (mRegionType)
          {
            case RegionTypes.ModelRegion:
              EditRegionText = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ModelRegion;
              break;

            case RegionTypes.SampleRegion:
              EditRegionText = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SampleRegion;
              break;
          }
          UpdateButtonText();
        }
      }
    }

    private View View
    {
      get { return mView; }
      // SmallIcon and List have no menu item, so choosing either leaves all three check marks
      // cleared.
      set
      {
        SetViewType(value);

        this.mnuLargeIcons.IsChecked = mView == View.LargeIcon;
        this.mnuDetails.IsChecked = mView == View.Details;
        this.mnuTile.IsChecked = mView == View.Tile;
      }
    }

    #region Event Handlers

    private void mnuMain_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Recomputed each time the menu opens, because selection and connection state change between
      // openings.
      this.mnuDeleteModel.Enabled = IsDeleteEnabled();
      this.mnuMain.NormalizeItems();
    }

    /// <summary>
    /// Called from the ResultsChanged event, so failures are logged here rather than thrown into
    /// the event source.
    /// </summary>
    private void UpdateResults()
    {
      if (mEasyBuilderSystem == null)
      {
        return;
      }
      try
      {
        UpdateTable();
        UpdateButtonText();
      }
      catch (Exception ex)
      {
        ExceptionHelper.LogAndDebug(ex, null);
      }
    }

    private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
    {
      UpdateResults();
    }

    private void UpdateButtonText()
    {
      // The label is left alone during live acquisition and is assigned only when it differs,
      // which avoids needless repaints.
      if (mEasyBuilderSystem != null && !mEasyBuilderSystem.InSightLiveAcquisition)
      {
        string text = ModelRegionEnabled ? TrainText : EditRegionText;
        if (!text.Equals(this.btnTrain.Text))
        {
          this.btnTrain.Text = text;
        }
      }
    }

    #endregion Event Handlers

    #region Results Generation

    /// <summary>
    /// Create dataTable to parse results. Then create LargeIconImageList
    /// </summary>
    protected void Init(SolmetorResultSet results)
    {
      if (null == results)
      {
        throw new NullReferenceException("EasyBuilderTable initialization failed. results is null.");
      }

      if (null == Tool)
      {
        throw new NullReferenceException("EasyBuilderTable initialization failed. Tool is null.");
      }

      // The table is built here once; later refreshes in UpdateTable write into these same rows
      // and never add or remove any.
      mTable = new DataTable("Results");

      try
      {
        // add tool to train button's tag so we can set viewer to RegionView visibility
        this.btnTrain.Tag = Tool;

        // With an empty range the table keeps no columns and rows, and OnLoad then skips setting
        // DisplayMember.
        if (ListRange.IsEmpty)
        {
          return;
        }

        // The train button starts disabled, and UpdateTable enables it later. Without a train
        // location, the train button, rename button and thumbnail are hidden.
        SolmetorCellLocation trainLocation = this.TrainModelLocation;
        if (trainLocation.IsValid)
        {
          this.btnTrain.Text = ModelRegionEnabled ? TrainText : EditRegionText;
          this.btnTrain.Enabled = false;
          this.btnTrain.Click += btnTrain_Click;
        }
        else
        {
          this.btnTrain.Visible = false;
          this.btnRename.Visible = false;
          this.pboxThumbnail.Visible = false;
        }

        // Add headers
        SolmetorCellLocation loc = ListRange.Location;
        // Column names use the absolute sheet column. For example, a range starting at column 3
        // with three columns yields column3, column4 and column5. A header cell that is not a
        // string cell gives an empty caption.
        for (int col = ListRange.Column; col <= ListRange.LastColumn; col++)
        {
          loc.Column = col;
          SolmetorCellString cell = results.Cells[loc] as SolmetorCellString;
          DataColumn dataColumn;

          dataColumn = new DataColumn(string.Format("column{0}", col), typeof(String));

          if (null != cell)
          {
            dataColumn.Caption = cell.Text;
          }
          else
          {
            dataColumn.Caption = "";
          }

          mTable.Columns.Add(dataColumn);

          // Defaults are a current-culture formatter and left alignment; the first data row's cell
          // tags may override both below.
          mHeaderInfo.Add(new HeaderFormatInfo()
          {
            NumberFormatter = SolmetorCellNumberFormatter.CurrentCulture,
            Name = dataColumn.ColumnName,
            TextAlign = ContentAlignment.MiddleLeft
          });

        }
        // Added after the data columns so those keep indices 0 to n-1, matching mHeaderInfo and
        // the positional writes in UpdateTable.
        mTable.Columns.Add("ImageIndex", typeof(int));

        // Add data rows (including headers)
        List<object> row = null;
        List<List<object>> stringRows = new List<List<object>>();

        int colIndex = -1;
        ContentAlignment ta = ContentAlignment.MiddleLeft;

        loc = ListRange.Location;
        bool headerRow = true;
        // Data starts one row below the header row. headerRow is true only on the first pass, so
        // formatting comes only from the first data row's tags.
        for (int r = ListRange.Row + 1; r <= ListRange.LastRow; r++)
        {
          loc.Row = r;
          for (int c = ListRange.Column; c <= ListRange.LastColumn; c++)
          {
            loc.Column = c;
            colIndex = c - ListRange.Column;
            HeaderFormatInfo info = mHeaderInfo[colIndex];
            SolmetorCell tempCell = results.Cells[loc];

            if (headerRow)
            {
              // Every tag whose range covers the cell is applied in turn, so a later matching tag
              // overrides an earlier one's alignment.
              foreach (SolmetorCellTag tag in EZSystem.InSight.Results.CellTags)
              {
                if (tag.CellRange.Contains(loc))
                {
                  SolmetorCellFormat style = SolmetorCellFormat.FromTag(tag);
                  ta = ContentAlignment.MiddleLeft;
                  if (null != style)
                  {
                    // A float cell gets a formatter with the tag's decimal places and right
                    // alignment; an explicit horizontal alignment on the tag then overrides that
                    // alignment.
                    if (tempCell is SolmetorCellFloat)
                    {
                      int decimalPlaces = style.DecimalPlaces;

                      info.NumberFormatter = new SolmetorCellNumberFormatter(System.Globalization.CultureInfo.CurrentCulture, decimalPlaces);
                      ta = ContentAlignment.MiddleRight;
                    }

                    // concept:StringAlignment - Left - Near, Center - Center, Right - Far
                    // concept: ContentAlignment - MiddleLeft, MiddleRight, MiddleCenter
                    if (style.HorizontalAlignment == StringAlignment.Near)
                    {
                      ta = ContentAlignment.MiddleLeft;
                    }
                    else if (style.HorizontalAlignment == StringAlignment.Far)
                    {
                      ta = ContentAlignment.MiddleRight;
                    }
                    else if (style.HorizontalAlignment == StringAlignment.Center)
                    {
                      ta = ContentAlignment.MiddleCenter;
                    }

                    // SetTextAlign forces column 0 to stay left-aligned whatever the tag says.
                    SetTextAlign(info, ta, colIndex);
                  }
                }
              }
            }

            ISolmetorCellNumberFormatter formatter = info.NumberFormatter;
            string value = string.Empty;

            // Float cells go through the column's formatter and other cells use their text; a
            // missing cell yields an empty string.
            if (null != formatter && tempCell is SolmetorCellFloat)
            {
              SolmetorCellFloat floatCell = tempCell as SolmetorCellFloat;
              value = formatter.Format(floatCell.Value);
            }
            else if (null != tempCell)
            {
              value = tempCell.Text;
            }

            // Each range row starts a new list at its first column, so every row list has exactly
            // one value per range column.
            if (c == ListRange.Column)
            {
              row = new List<object>();
              row.Add(value);
              stringRows.Add(row);
            }
            else if (null != row)
            {
              row.Add(value);
            }
          }
          headerRow = false;
        }

        foreach (List<object> r in stringRows)
        {
          mTable.Rows.Add(r.ToArray());
        }

        // Runs after the rows exist, because it writes each image's position into the rows'
        // ImageIndex field.
        UpdateImageLists(results);

        // The image controls are hidden only when no images were produced and no column holds a
        // full run of latched images.
        if (null == mLargeImageList && ShouldHideImageUI(results))
        {
          // If the tool has no images, we should hide the UI components that let the user manage images.
          this.btnTrain.Visible = false;
          this.btnRename.Visible = false;
          this.pboxThumbnail.Visible = false;
        }

        // Manage selection highlighting
        if (ListIndexLocation.IsValid)
        {
          // The list-box value is one-based, so a value of 3 selects item 2 and a value of 0 gives
          // -1, meaning no selection. Before binding the item list may still be empty, which is
          // why the index is also kept for OnLoad.
          SolmetorCellListBox cellListBox = EZSystem.InSight.Results.Cells[ListIndexLocation] as SolmetorCellListBox;
          if (cellListBox != null)
          {
            int initialIndex = cellListBox.Value - 1;
            mInitialIndex = initialIndex;
            ignoreSelectionChangedEvents = true;
            if (initialIndex >= 0 && initialIndex < this.listView.Items.Count)
            {
              this.listView.Select(this.listView.Items[initialIndex]);
            }
            ignoreSelectionChangedEvents = false;
          }
        }
      }
      catch (NullReferenceException)
      {
        // Any NullReferenceException from the block above is rethrown with a fixed message.
        throw new NullReferenceException("EasyBuilderTable initialization failed. No additional information available.");
      }
    }

    private void SetTextAlign(HeaderFormatInfo info, ContentAlignment alignment, int columnIndex)
    {
      // The first column, which holds the item's display text, always stays left-aligned.
      if (columnIndex == 0)
      {
        info.TextAlign = ContentAlignment.MiddleLeft;
        return;
      }
      info.TextAlign = alignment;
    }

    /// <summary>
    /// Gets whether the table should hide the UI elements that let the user manage images (ie, the Train
    /// button, Rename button and thumbnail picture box.
    /// </summary>
    private bool ShouldHideImageUI(SolmetorResultSet results)
    {
      // Starts at true, meaning hide, and only becomes false when some column of the tool's cell
      // range holds LatchImage cells in a run as long as the number of data rows.
      bool retval = true;

      if (null == Tool || null == results)
      {
        return retval;
      }

      Dictionary<int, List<SolmetorCellLocation>> latchedImagesByColumn = new Dictionary<int, List<SolmetorCellLocation>>();

      foreach (SolmetorCellLocation loc in Tool.CellRange)
      {
        SolmetorCell cell = results.Cells[loc];
        // The expression prefix is matched without regard to case; matching locations are grouped
        // by their sheet column.
        if (null != cell && cell.GetExpression().ToLower().StartsWith("latchimage"))
        {
          int column = loc.Column;
          List<SolmetorCellLocation> columnList;
          if (!latchedImagesByColumn.TryGetValue(column, out columnList))
          {
            columnList = new List<SolmetorCellLocation>();
            latchedImagesByColumn[column] = columnList;
          }

          columnList.Add(loc);
        }
      }

      if (latchedImagesByColumn.Count > 0)
      {
        foreach (KeyValuePair<int, List<SolmetorCellLocation>> entry in latchedImagesByColumn)
        {
          List<SolmetorCellLocation> locations = entry.Value;
          // Sorting by row lets the gap check compare neighbours only.
          locations.Sort((SolmetorCellLocation a, SolmetorCellLocation b) =>
          {
            return a.Row.CompareTo(b.Row);
          });

          // Remove any location lists that have a gap
          for (int i = 1; i < locations.Count; i++)
          {
            SolmetorCellLocation lastLocation = locations[i - 1];
            SolmetorCellLocation thisLocation = locations[i];

            int rowDelta = thisLocation.Row - lastLocation.Row;
            if (rowDelta > 1)
            {
              // If we have a gap in latched image cells, the latched images cannot correspond directly to the result
              // set.
              locations.RemoveAt(i - 1);
              --i;
            }
          }

          // ListRange.Rows - 1 is the data-row count. For example, a five-row range needs four
          // latched cells in one column.
          if (locations.Count == ListRange.Rows - 1)
          {
            retval = false;
            break;
          }
        }
      }

      return retval;
    }
    /// <summary>
    /// Forwards to the owner's handler, whose sender is the button carrying the tool in its Tag.
    /// </summary>
    private void btnTrain_Click(object sender, EventArgs e)
    {
      if (mTrainButtonHandler != null)
      {
        mTrainButtonHandler(sender, e);
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // The handlers are subscribed before DataSource is assigned, so they are already attached
      // when binding creates columns and items.
      this.listView.ShowItemToolTips = true;
      this.listView.SelectLastAddedItem = false;
      this.listView.HeaderHeight = 20;
      this.listView.ItemValueChanging += listView_ItemValueChanging;
      this.listView.SelectedIndexChanged += listView_SelectedIndexChanged;
      this.listView.ColumnCreating += listView_ColumnCreating;
      this.listView.CellFormatting += listView_CellFormatting;
      this.listView.KeyUp += listView_KeyUp;
      this.listView.ItemCreating += listView_ItemCreating;
      this.listView.ItemDataBound += listView_ItemDataBound;

      this.listView.DataSource = mTable;
      if (mTable.Columns.Count > 0)
      {
        // The first column is the display member, and it is the column the rename action edits.
        this.listView.DisplayMember = mTable.Columns[0].ColumnName;
      }

      this.View = View.Details;

      this.listView.AutoSizeColumns();

      // Reapplies the selection captured by Init, now that items exist; the guard flag keeps it
      // from being sent back to the system.
      if (mInitialIndex >= 0 && mInitialIndex < this.listView.Items.Count)
      {
        ignoreSelectionChangedEvents = true;
        this.listView.Select(this.listView.Items[mInitialIndex]);
        ignoreSelectionChangedEvents = false;
      }
    }

    /// <summary>
    /// Rebuilds the image list and the thumbnail from the current results.
    /// </summary>
    private void UpdateImageLists(SolmetorResultSet results)
    {
      // Size of each entry in the large-icon image list and of the colour swatches.
      Size size = new Size(64, 64);

      ImageList imageList = new ImageList();
      imageList.ImageSize = size;
      imageList.ColorDepth = ColorDepth.Depth32Bit;
      // Creating the handle now makes the list copy each added image, so a source bitmap can be
      // released once it has been added.
      IntPtr imageListHandle = imageList.Handle;

      // Converts the selected item to its sheet row. For example, with the header at row 10, item
      // 2 is sheet row 13.
      int selectedRow = -1;
      int selectedItemIndex = -1;
      if (this.listView.SelectedItems.Count == 1)
      {
        selectedItemIndex = this.listView.Items.IndexOf(this.listView.SelectedItems[0]);
        selectedRow = selectedItemIndex + ListRange.Row + 1;
      }

      // Find all model regions, in the same order they're imaged
      List<SolmetorCellLocation> modelRegions = ((EasyBuilderSnippet)Tool).FindAllTaggedLocations("LatchedModelRegion");

      bool thumbnailDrawn = false;
      // Associate the image with the columns
      foreach (SolmetorGraphic g in results.Graphics)
      {
        // Graphics outside the tool's range are ignored, and the index maps a sheet row to a table
        // row; rows outside the table are skipped.
        if (Tool.CellRange.Contains(g.CellLocation))
        {
          int index = g.CellLocation.Row - ListRange.Row - 1;

          if (index >= 0 && index < mTable.Rows.Count)
          {
            SolmetorCell cell = results.Cells[g.CellLocation];

            // skip if it's a plot
            if (!cell.GetExpression().ToLower().StartsWith("plot") && g is SolmetorGraphicImage)
            {
              SolmetorGraphicImage image = g as SolmetorGraphicImage;

              // The selected row also gets a full-size image in the thumbnail box, and the
              // previous thumbnail is disposed only after it has been replaced.
              if (selectedRow == image.CellLocation.Row)
              {
                Image previousThumbnail = this.pboxThumbnail.Image;
                this.pboxThumbnail.Image = ImageFromGraphicImage(image, modelRegions, index, Size.Empty);
                if (previousThumbnail != null)
                {
                  previousThumbnail.Dispose();
                }
                thumbnailDrawn = true;
              }

              Image temp = ImageFromGraphicImage(image, modelRegions, index, size);
              imageList.Images.Add(temp);
              temp.Dispose();
              // setting imageIndex will trigger table.RowChanged event.
              mTable.Rows[index]["ImageIndex"] = imageList.Images.Count - 1;
            }
          }
        }
      }

      // Clears the thumbnail when no graphic matched the selected row.
      if (!thumbnailDrawn)
      {
        this.pboxThumbnail.Image = null;
      }
      // If the EasyBuilderSnippet doesn't return any images, than it's probably a composite result (used for HSV, which
      // is technically a composite, but doesn't create any graphics).
      if (imageList.Images.Count == 0 &&
          this.mTable.Columns.Count > 3 &&
          this.mTable.Columns[1].Caption.Equals("R") &&
          this.mTable.Columns[2].Caption.Equals("G") &&
          this.mTable.Columns[3].Caption.Equals("B"))
      {
        this.RegionType = RegionTypes.SampleRegion;
        foreach (DataRow row in this.mTable.Rows)
        {
          // Stays fully transparent when a value cannot be parsed as a number.
          Color color = Color.FromArgb(0, 0, 0, 0);
          try
          {
            // Values are parsed as floats and truncated, so 127.9 becomes 127.
            int red = (int)Convert.ToSingle(row[1]);
            int green = (int)Convert.ToSingle(row[2]);
            int blue = (int)Convert.ToSingle(row[3]);

            color = Color.FromArgb(255, red, green, blue);
          }
          catch (FormatException)
          {
          }

          Image image = new Bitmap(size.Width, size.Height);

          Graphics graphics = null;
          SolidBrush brush = null;
          try
          {
            graphics = Graphics.FromImage(image);

            brush = new SolidBrush(color);

            graphics.FillRectangle(brush, 0, 0, size.Width, size.Height);

            imageList.Images.Add(image);

            // setting imageIndex will trigger table.RowChanged event.
            row["ImageIndex"] = imageList.Images.Count - 1;

            // This path picks the thumbnail by the stored row, because selection here is tracked
            // by DataRow rather than by sheet row.
            if (row == mSelectedRow)
            {
              pboxThumbnail.Image = image;
            }
          }
          catch (Exception)
          {
          }
          finally
          {
            if (graphics != null)
            {
              graphics.Dispose();
            }

            if (brush != null)
            {
              brush.Dispose();
            }
          }
        }
      }

      // Items already bound before this rebuild would keep stale indices, so each item's
      // ImageIndex is copied again from its row.
      foreach (ListViewDataItem item in this.listView.Items)
      {
        DataRowView view = item.DataBoundItem as DataRowView;
        if (view != null)
        {
          DataRow row = view.Row;
          if (row != null)
          {
            int? imageIndex = row["ImageIndex"] as int?;
            if (imageIndex.HasValue)
            {
              item.ImageIndex = imageIndex.Value;
            }
          }
        }
      }

      // The new list replaces the old one. The old list is disposed, and the new list is disposed
      // too if it ended up empty and was not kept.
      ImageList previousImageList = mLargeImageList;
      if (imageList.Images.Count > 0)
      {
        mLargeImageList = imageList;
        this.listView.LargeImageList = imageList;
        this.mnuView.Visibility = Telerik.WinControls.ElementVisibility.Visible;
        this.mnuSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      }
      // Unlike Windows Forms, if there's no images in the image list we need to set the largeImageList to null, or
      // ghost images get created that'll crash the tool later.
      else
      {
        // With no images, the view menu is hidden and the view is forced back to Details, since
        // icon views would have nothing to show.
        mLargeImageList = null;
        this.listView.LargeImageList = null;
        this.mnuView.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
        this.mnuSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

        //force the display to be details only
        this.View = View.Details;
      }

      if (previousImageList != null)
      {
        previousImageList.Dispose();
      }

      if (mLargeImageList != imageList)
      {
        imageList.Dispose();
      }
    }

    /// <summary>
    /// Generates an image based on the graphicImage, with a profile matching the edit region at
    /// modelRegionLocation. If the given location is not valid, the graphicImage will be
    /// returned in its raw form. If a thumbnail size is specified, the image will be scaled to that size.
    /// </summary>
    /// <param name="graphicImage">The source image</param>
    /// <param name="modelRegionLocation">The location of the desired model region edit</param>
    /// <param name="thumbnailSize">The thumbnail size the image should be scaled to</param>
    /// <returns>A cloned copy of the base image</returns>
    private Image ImageFromGraphicImage(SolmetorGraphicImage graphicImage, SolmetorCellLocation modelRegionLocation, Size thumbnailSize)
    {
      Image image = null;
      try
      {
        // When the location holds an edit composite, its subregions are drawn onto the image;
        // otherwise, or if that drawing returns null, the raw bitmap is used.
        if (modelRegionLocation.IsValid)
        {
          SolmetorCellCollection cells = EZSystem.InSight.Results.Cells;
          SolmetorCell cell = cells[modelRegionLocation];
          if (null != cell && cell is SolmetorCellEditComposite)
          {
            SolmetorDisplayableComposite composite = new SolmetorDisplayableComposite((cell as SolmetorCellEditComposite).Subregions);

            image = SolmetorMarkedImageCreator.CreateImage(graphicImage, composite, EZSystem.InSight);
          }
        }

        if (null == image)
        {
          image = graphicImage.Image.ToBitmap();
        }

        // An empty size returns a clone, because the finally block disposes the working image on
        // every path.
        if (thumbnailSize.IsEmpty)
        {
          return image.CloneImage();
        }

        // CIRCUITS-14082 --> get the image scaled to the thumbnail size
        Bitmap thumbnail = new Bitmap(thumbnailSize.Width, thumbnailSize.Height);

        Graphics g = Graphics.FromImage(thumbnail);

        // Determine the shortest dimension
        double xRatio = (double)thumbnailSize.Width / (double)image.Width;
        double yRatio = (double)thumbnailSize.Height / (double)image.Height;

        Rectangle drawRect;

        // Correct the aspect ratio of the image if it's different
        if (xRatio < yRatio)
        {
          int correctedHeight = (int)(image.Height * xRatio);
          drawRect = new Rectangle(0, (thumbnailSize.Height - correctedHeight) / 2, thumbnailSize.Width, correctedHeight);
        }
        else
        {
          int correctedWidth = (int)(image.Width * yRatio);
          drawRect = new Rectangle((thumbnailSize.Width - correctedWidth) / 2, 0, correctedWidth, thumbnailSize.Height);
        }

        g.DrawImage(image, drawRect);

        // A one-pixel grey border frames the thumbnail.
        g.DrawRectangle(Pens.Gray, 0, 0, thumbnail.Size.Width - 1, thumbnail.Size.Height - 1);

        g.Dispose();

        return thumbnail;
      }
      finally
      {
        if (null != image)
        {
          image.Dispose();
        }
      }
    }

    /// <summary>
    /// Generates an image based on the graphicImage, using the model region at the given index in
    /// modelRegionLocations when one exists.
    /// </summary>
    /// <param name="graphicImage">The source image</param>
    /// <param name="modelRegionLocations">The model region locations, in image order</param>
    /// <param name="selectedItemIndex">The index of the model region to use</param>
    /// <param name="thumbnailSize">The thumbnail size the image should be scaled to</param>
    /// <returns>The generated image</returns>
    private Image ImageFromGraphicImage(SolmetorGraphicImage graphicImage, List<SolmetorCellLocation> modelRegionLocations, int selectedItemIndex, Size thumbnailSize)
    {
      SolmetorCellLocation location = SolmetorCellLocation.Invalid;

      // Indices beyond the region list fall back to an invalid location, which yields the raw
      // image with no region drawn.
      if (selectedItemIndex < modelRegionLocations.Count)
      {
        location = modelRegionLocations[selectedItemIndex];
      }

      return ImageFromGraphicImage(graphicImage, location, thumbnailSize);
    }

    private void SetViewType(View value)
    {
      // mView is stored before the switch, so even a mode without a matching case updates the
      // stored value.
      this.mView = value;
      switch (value)
      {
        case View.LargeIcon:
          this.listView.View = ViewMode.LargeIcon;
          break;
        case View.Details:
          this.listView.View = ViewMode.Details;
          break;
        case View.SmallIcon:
          this.listView.View = ViewMode.SmallIcon;
          break;
        case View.List:
          this.listView.View = ViewMode.List;
          break;
        case View.Tile:
          this.listView.View = ViewMode.Tile;
          break;
      }
    }

    /// <summary>
    /// Refreshes the rows that Init built, in place; it relies on the table still having one row
    /// per data row of the range. During live acquisition only the enabled states are updated.
    /// </summary>
    internal void UpdateTable()
    {
      bool liveMode = mEasyBuilderSystem.InSightLiveAcquisition;

      if (!liveMode)
      {
        // BeginUpdate is matched with EndUpdate in the finally block, so the list view resumes
        // drawing even when a refresh step throws.
        this.listView.BeginUpdate();
        try
        {
          SolmetorResultSet results = EZSystem.InSight.Results;

          SolmetorCellLocation loc = ListRange.Location;
          // Add data rows
          for (int rowIndex = ListRange.Row + 1; rowIndex <= ListRange.LastRow; rowIndex++)
          {
            loc.Row = rowIndex;
            // Maps a sheet row to a table row. For example, with the header at row 10, sheet row
            // 11 is table row 0.
            DataRow row = mTable.Rows[rowIndex - (ListRange.Row + 1)];
            for (int colIndex = ListRange.Column; colIndex <= ListRange.LastColumn; colIndex++)
            {
              loc.Column = colIndex;
              SolmetorCell tempCell = results.Cells[loc];
              // Missing, disabled and error cells show "-"; the others use the same float
              // formatting as Init.
              string value = "-";
              ISolmetorCellNumberFormatter formatter = mHeaderInfo[colIndex - ListRange.Column].NumberFormatter;
              if (tempCell != null && tempCell.Enabled && !tempCell.Error)
              {
                if (formatter != null && tempCell is SolmetorCellFloat)
                {
                  SolmetorCellFloat floatCell = tempCell as SolmetorCellFloat;
                  value = formatter.Format(floatCell.Value);
                }
                else
                {
                  value = tempCell.Text;
                }
              }

              row[colIndex - ListRange.Column] = value;
            }
          }

          UpdateImageLists(results);
        }
        finally
        {
          this.listView.EndUpdate();
        }
      }

      // The train button needs a train location, no live acquisition, an enabled tool and the
      // system not soft online; btnTrain_EnabledChanged then mirrors the result onto the rename
      // button.
      bool enabled = Tool.EnabledStatus;
      this.btnTrain.Enabled = (TrainModelLocation.IsValid && !liveMode) && enabled && !EZSystem.InSight.SoftOnline;
      this.listView.Enabled = enabled;
    }

    /// <summary>
    /// A non-empty label is written, prefixed with an apostrophe, into the first range column of
    /// the item's row, index + 1 rows below the header. An empty label or an empty range cancels
    /// the edit instead.
    /// </summary>
    private void ShouldCancelEdit(int index, string label, System.ComponentModel.CancelEventArgs e)
    {
      if (!ListRange.IsEmpty && null != label && label.Length > 0)
      {
        SolmetorCellLocation loc = ListRange.Location;
        loc.Row += 1 + index;

        string expression = "'" + label;

        EZSystem.InSight.SetExpression(loc, expression, true);
      }
      else
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// The system's list box is one-based, hence index + 1; network failures are swallowed so the
    /// local selection still stands. The train button is enabled only when the row is found in the
    /// table.
    /// </summary>
    private void SelectedRowChanged(DataRow dataRow)
    {
      mSelectedRow = dataRow;
      if (ListIndexLocation.IsValid)
      {
        int index = mTable.Rows.IndexOf(dataRow);
        try
        {
          EZSystem.InSight.SetListBoxIndex(ListIndexLocation, index + 1);
        }
        catch (SolmetorNetworkException)
        {
        }

        this.btnTrain.Enabled = index >= 0;
      }
    }

    #endregion Results Generation

    #region DataGrid/ListView Event Handlers

    private void listView_ColumnCreating(object sender, ListViewColumnCreatingEventArgs e)
    {
      // The column's header text comes from the caption set in Init; ImageIndex is bound but stays
      // hidden.
      string headerText = this.mTable.Columns[e.Column.FieldName].Caption;
      e.Column.HeaderText = headerText;
      e.Column.Visible = !e.Column.FieldName.Equals("ImageIndex");
    }

    private void listView_CellFormatting(object sender, ListViewCellFormattingEventArgs e)
    {
      e.CellElement.AutoEllipsis = true;
      e.CellElement.AutoToolTip = true;

      // The cell's column position selects the alignment stored for that column in mHeaderInfo.
      int columnIndex = this.listView.Columns.IndexOf(e.CellElement.Data);

      e.CellElement.TextAlignment = mHeaderInfo[columnIndex].TextAlign;

      if (e.CellElement is DetailListViewHeaderCellElement)
      {
        e.CellElement.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
      }
    }

    private void listView_ItemDataBound(object sender, ListViewItemEventArgs e)
    {
      ListViewDataItem item = e.Item;
      if (item == null)
      {
        return;
      }

      DataRowView dataRowView = item.DataBoundItem as DataRowView;
      if (dataRowView == null)
      {
        return;
      }
      try
      {
        // An unset ImageIndex holds DBNull, which fails the int check and leaves the item without
        // an image.
        object value = dataRowView.Row["ImageIndex"];
        if (value is int)
        {
          int imageIndex = (int) value;
          item.ImageIndex = imageIndex;
        }
      }
      catch (Exception)
      {
      }
    }

    private void listView_ItemCreating(object sender, ListViewItemCreatingEventArgs e)
    {
    }

    private void listView_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Programmatic selections made during Init and OnLoad stop here and are not written back to
      // the system.
      if (ignoreSelectionChangedEvents)
      {
        return;
      }
      ListViewDataItem selectedItem = this.listView.SelectedItem;
      if (selectedItem == null)
      {
        return;
      }

      DataRowView selectedDataBoundItem = selectedItem.DataBoundItem as DataRowView;
      if (selectedDataBoundItem == null)
      {
        return;
      }

      SelectedRowChanged(selectedDataBoundItem.Row);
    }

    /// <summary>
    /// Called when a value is changed in the listView. Typically when a user renames a value.
    /// </summary>
    private void listView_ItemValueChanging(object sender, ListViewItemValueChangingEventArgs e)
    {
      // The item's position is also its table row, which ShouldCancelEdit turns into the target
      // sheet row.
      int index = this.listView.Items.IndexOf(e.Item);
      string value = e.NewValue.ToString();
      ShouldCancelEdit(index, value, e);
    }

    #endregion DataGrid/ListView Event Handlers

    #region Context Menu Items

    private void mnuLargeIcons_Activate(object sender, EventArgs e)
    {
      View = View.LargeIcon;
    }

    private void mnuDetails_Activate(object sender, EventArgs e)
    {
      View = View.Details;
    }

    private void mnuTile_Activate(object sender, EventArgs e)
    {
      View = View.Tile;
    }

    #endregion Context Mennu Items

    private void btnRename_Click(object sender, EventArgs e)
    {
      // Starts an in-place edit of the first column, which then goes through
      // listView_ItemValueChanging.
      if (this.listView.SelectedItems.Count == 1)
      {
        this.listView.CurrentColumn = this.listView.Columns[0];
        this.listView.BeginEdit();
      }
    }

    private void btnTrain_EnabledChanged(object sender, EventArgs e)
    {
      // The rename button is enabled exactly when the train button is.
      this.btnRename.Enabled = this.btnTrain.Enabled;
    }

    private void btnRename_VisibleChanged(object sender, EventArgs e)
    {
      // In-place editing is allowed only while the rename button is visible, so hiding it in Init
      // also turns off editing.
      this.listView.AllowEdit = this.btnRename.Visible;
    }

    private void mnuDeleteModel_Activate(object sender, EventArgs e)
    {
      DeleteModel();
    }

    private void listView_KeyUp(object sender, KeyEventArgs e)
    {
      // Only the plain Delete key counts, and it goes through the same check as the context menu.
      if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
      {
        if (IsDeleteEnabled())
        {
          DeleteModel();
        }
      }
    }

    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
    {
      var constraints = new LayoutConstraints();
      constraints.ButtonsShouldAutosize = true;
      return constraints;
    }

    protected override void Dispose(bool disposing)
    {
      // Clearing the system first detaches ResultsChanged, so no refresh runs while the children
      // are being disposed.
      this.EZSystem = null;

      if (disposing && (components != null))
      {
        components.Dispose();
      }

      DoDispose();

      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyBuilderTable));
      this.btnRename = new Cognex.InSight.Controls.UI.Button();
      this.pboxThumbnail = new System.Windows.Forms.PictureBox();
      this.btnTrain = new Cognex.InSight.Controls.UI.Button();
      this.listView = new Cognex.InSight.Controls.UI.ListView();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.mnuMain = new Telerik.WinControls.UI.RadContextMenu(this.components);
      this.mnuDeleteModel = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuSeparator1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
      this.mnuView = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuLargeIcons = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuDetails = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuTile = new Telerik.WinControls.UI.RadMenuItem();
      this.mnuMainManager = new Cognex.InSight.Controls.UI.ContextMenuManager(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.btnRename)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pboxThumbnail)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnTrain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      this.btnRename.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnRename, "btnRename");
      this.btnRename.Name = "btnRename";
      this.btnRename.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnRename.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRename.RootElement.Padding")));
      this.btnRename.VisibleChanged += new System.EventHandler(this.btnRename_VisibleChanged);
      this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
      // 
      // pboxThumbnail
      // 
      this.tableLayoutPanel1.SetColumnSpan(this.pboxThumbnail, 2);
      resources.ApplyResources(this.pboxThumbnail, "pboxThumbnail");
      this.pboxThumbnail.Name = "pboxThumbnail";
      this.pboxThumbnail.TabStop = false;
      // 
      // btnTrain
      // 
      this.btnTrain.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnTrain, "btnTrain");
      this.btnTrain.Name = "btnTrain";
      this.btnTrain.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnTrain.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnTrain.RootElement.Padding")));
      this.btnTrain.EnabledChanged += new System.EventHandler(this.btnTrain_EnabledChanged);
      // 
      // listView
      // 
      resources.ApplyResources(this.listView, "listView");
      this.listView.LargeImageList = null;
      this.listView.Name = "listView";
      this.mnuMainManager.SetRadContextMenu(this.listView, this.mnuMain);
      this.tableLayoutPanel1.SetRowSpan(this.listView, 2);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.btnTrain, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.pboxThumbnail, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.btnRename, 2, 0);
      this.tableLayoutPanel1.Controls.Add(this.listView, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // mnuMain
      // 
      this.mnuMain.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuDeleteModel,
            this.mnuSeparator1,
            this.mnuView});
      // 
      // mnuDeleteModel
      // 
      resources.ApplyResources(this.mnuDeleteModel, "mnuDeleteModel");
      this.mnuDeleteModel.Name = "mnuDeleteModel";
      this.mnuDeleteModel.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.mnuDeleteModel.Click += new System.EventHandler(this.mnuDeleteModel_Activate);
      // 
      // mnuSeparator1
      // 
      resources.ApplyResources(this.mnuSeparator1, "mnuSeparator1");
      this.mnuSeparator1.Name = "mnuSeparator1";
      this.mnuSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuView
      // 
      resources.ApplyResources(this.mnuView, "mnuView");
      this.mnuView.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuLargeIcons,
            this.mnuDetails,
            this.mnuTile});
      this.mnuView.Name = "mnuView";
      this.mnuView.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // mnuLargeIcons
      // 
      resources.ApplyResources(this.mnuLargeIcons, "mnuLargeIcons");
      this.mnuLargeIcons.Name = "mnuLargeIcons";
      this.mnuLargeIcons.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.mnuLargeIcons.Click += new System.EventHandler(this.mnuLargeIcons_Activate);
      // 
      // mnuDetails
      // 
      resources.ApplyResources(this.mnuDetails, "mnuDetails");
      this.mnuDetails.Name = "mnuDetails";
      this.mnuDetails.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.mnuDetails.Click += new System.EventHandler(this.mnuDetails_Activate);
      // 
      // mnuTile
      // 
      resources.ApplyResources(this.mnuTile, "mnuTile");
      this.mnuTile.Name = "mnuTile";
      this.mnuTile.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.mnuTile.Click += new System.EventHandler(this.mnuTile_Activate);
      // 
      // EasyBuilderTable
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.DoubleBuffered = true;
      this.Name = "EasyBuilderTable";
      ((System.ComponentModel.ISupportInitialize)(this.btnRename)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pboxThumbnail)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnTrain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion Component Designer generated code
  }
}
