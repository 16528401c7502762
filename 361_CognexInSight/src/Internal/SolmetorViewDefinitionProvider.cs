/*
 * Builds and caches the list of view documents shown for the current job, and writes edited view
 * lists back into the job tag. The UIDocuments getter compares the job tag's "Views" array with
 * the one it last saw and rebuilds through CreateUIDocuments when it differs. That method either
 * makes the default set or parses the stored documents, drops empty easy-views, regenerates "Auto"
 * documents from job state and may insert a custom view. Job load or create, job info messages, a
 * new CustomViewConfig and the setter all clear the cache and raise UIDocumentsChanged. Custom
 * view layouts come from CreateCustomViewGrid and AddCustomViewTableTo, which wrap content in a
 * holder grid with a positioned table.
 */
namespace Cognex.InSight.Internal
{
  using Cognex.Telvaren;
  using Cognex.Telvaren.Geometry;
  using Cognex.Telvaren.Drawing;
  using Cognex.Telvaren.Data;
  using Cognex.Telvaren.UserInterface;
  using Cognex.Telvaren.ComponentModel;

  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Drawing;

  using Sys = System;



  class SolmetorViewDefinitionProvider : Cognex.Telvaren.Services.ITelvarenUIDocumentService
  {

    /// <summary>
    /// Set once in the constructor; every read of job info, tags, results and cell tags goes
    /// through it.
    /// </summary>
    readonly SolmetorIspClient mIsp;
    /// <summary>
    /// Cached document list; null means the next UIDocuments read rebuilds it.
    /// </summary>
    ITelvarenUIDocument[] mUIDocuments;
    /// <summary>
    /// The "Views" tag array the cache was built from. It is compared by reference, so a new array
    /// instance with equal contents still forces a rebuild.
    /// </summary>
    string[] mTagStrings;

    const string ViewsTagKey = "Views";
    const string SuppressAutoCustomViewTagKey = "SACV";


    /// <summary>
    /// Never null, because the setter swaps a null value for a fresh configuration.
    /// </summary>
    TelvarenTableConfiguration _customViewConfig = new TelvarenTableConfiguration();


    /// <summary>
    /// Subscribes to job load and processor messages so that a job change drops the cached
    /// documents.
    /// </summary>
    internal SolmetorViewDefinitionProvider(SolmetorInSight inSight)
    {
      mIsp = inSight.GetInternalIsp();
      inSight.LoadCompleted += new SolmetorLoadCompletedEventHandler(InSight_LoadCompleted);
      mIsp.IspMessage += new IspMessageEventHandler(mIsp_IspMessage);
    }


    public TelvarenTableConfiguration CustomViewConfig
    {
      get
      {
        return _customViewConfig;
      }

      set
      {
        // Reference comparison: changing the current instance in place and assigning it again does
        // not invalidate anything.
        if (_customViewConfig != value)
        {
          _customViewConfig = (value == null ? new TelvarenTableConfiguration() : value);
          InvalidateUIDocuments(true);
        }
      }
    }


    void InSight_LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
    {
      // Other load completions leave the cache as it is.
      if (e.JobCreated || e.JobLoaded)
      {
        InvalidateUIDocuments(true);
      }
    }


    void mIsp_IspMessage(object sender, IspMessageEventArgs e)
    {
      if (e.Type == IspMsgType.JobInfo)
      {
        InvalidateUIDocuments(true);
      }
    }


    /// <summary>
    /// Only drops the cache. Rebuilding waits for the next UIDocuments read; passing false clears
    /// without notifying listeners.
    /// </summary>
    public void InvalidateUIDocuments(bool raiseUIDocumentsChanged)
    {
      mUIDocuments = null;

      if (raiseUIDocumentsChanged)
      {
        OnUIDocumentsChanged();
      }
    }


    // ITelvarenUIDocumentService -----------------------------------------------------------


    public ITelvarenUIDocument[] UIDocuments
    {
      get
      {
        // Stays null when job tags are unsupported or absent, which makes CreateUIDocuments
        // produce the default view set.
        string[] tagStrings = null;
        if (mIsp.ProcessorConstants.IsJobTagSupported && mIsp.TagHandler.JobTag != null)
        {
          tagStrings = mIsp.TagHandler.JobTag[ViewsTagKey] as string[];
        }
        // A changed array reference, including a change to or from null, discards the cached list
        // before it is used.
        if (tagStrings != mTagStrings)
        {
          mTagStrings = tagStrings;
          mUIDocuments = null;
        }
        if (mUIDocuments == null)
        {
          mUIDocuments = CreateUIDocuments();
        }
        return mUIDocuments;
      }


      set
      {
        // Throws before anything is cloned or sent, so the tag is left unchanged.
        if (!mIsp.ProcessorConstants.IsJobTagSupported)
        {
          throw new NotSupportedException("This In-Sight system does not support job tags.");
        }

        // Edits go into a copy of the current tag, or into an empty tag if there is none, and the
        // whole copy is sent at once.
        SolmetorJobTag t = (mIsp.TagHandler.JobTag == null ? new SolmetorJobTag() : (SolmetorJobTag)mIsp.TagHandler.JobTag.Clone());
        if (value != null)
        {
          // Set the view definitions
          string[] documentData = TelvarenUIDocument.WriteToStrings(value);
          t[ViewsTagKey] = documentData;

          // Set the "suppress auto-creation of custom view" flag if a custom view is defined
          // but was not added explicitly, and remove it otherwise
          SolmetorJobInfo ji = mIsp.Results.JobInfo;
          bool customViewDefined = ji.HasCustomView;
          bool customViewAdded = (TelvarenUIDocument.FindDocument(value, new string[] { "CustomView" }) != null);
          // For example, if the job defines a custom view but value holds no "CustomView"
          // document, the flag is stored so CreateUIDocuments will not re-insert one. If value has
          // one, or the job defines none, the flag is removed.
          if (customViewDefined && !customViewAdded)
          {
            t[SuppressAutoCustomViewTagKey] = true;
          }
          else
          {
            t.Remove(SuppressAutoCustomViewTagKey);
          }
        }
        else
        {
          // With a null value both entries go, so the getter falls back to the default view set.
          t.Remove(ViewsTagKey);
          t.Remove(SuppressAutoCustomViewTagKey);
        }

        // Sends first and invalidates after, so the rebuild on the next read sees the new tag.
        mIsp.TagHandler.SendTagAndGetNewResults(t);

        InvalidateUIDocuments(true);
      }
    }


    public event EventHandler UIDocumentsChanged;
    void OnUIDocumentsChanged()
    {
      // Checked for null so that raising the event with no subscribers does nothing.
      if (UIDocumentsChanged != null)
      {
        UIDocumentsChanged(this, EventArgs.Empty);
      }
    }


    // Internal helpers ----------------------------------------------------------------


    ITelvarenUIDocument[] CreateUIDocuments()
    {
      List<ITelvarenUIDocument> list = new List<ITelvarenUIDocument>();
      // Sheet count used as the camera count for the image views; the null branch yields 1.
      int sheets = (mIsp == null ? 1 : mIsp.JobInfo.SheetInfo.Length);

      if (mTagStrings == null)
      {
        // Default order: image only, image with graphics, the custom view if any sheet defines
        // one, then the horizontal and vertical last-plus-last-failed views. The last two are
        // created hidden, so they carry no content.
        list.Add(CreateImageView(false, sheets, 0));
        list.Add(CreateImageView(true, sheets, 0));
        TelvarenUIDocument custom = CreateCustomView();
        if (custom != null)
        {
          list.Add(custom);
        }
        list.Add(CreateLastPlusLastFailedView(false, false));
        list.Add(CreateLastPlusLastFailedView(true, false));
      }
      else
      {
        list.AddRange(TelvarenUIDocument.ParseAll(mTagStrings));

        // Remove any easy-views with no contents
        ArrayList removed = new ArrayList();
        foreach (TelvarenUIDocument d in list)
        {
          if (d.Name.StartsWith("EasyView"))
          {
            TelvarenUIPropertyView[] elems = TelvarenEasyViewMethods.GetEasyViewItems(d);
            if (elems == null || elems.Length == 0)
            {
              removed.Add(d);
            }
          }
        }
        foreach (TelvarenUIDocument d in removed)
        {
          list.Remove(d);
        }

        bool customViewFound = false;
        // Insertion point for an automatic custom view: just after the last "EasyViewWithImage"
        // document, or 0 if there is none. For [ImageOnly, EasyViewWithImage, ImageWithGraphics],
        // pos becomes 2.
        int pos = 0;
        for (int i = 0; i < list.Count; i++)
        {
          ITelvarenUIDocument d = list[i];
          if (d.Name == "CustomView")
          {
            customViewFound = true;
          }

          if (d.Name == "EasyViewWithImage")
          {
            pos = i + 1;
          }

          // "Auto" documents are rebuilt from current job state and keep only their Visible flag.
          // Names not listed below keep their parsed content.
          if (d.Editor == "Auto")
          {
            bool visible = (d != null && d.Visible);
            TelvarenUIDocument newDoc;
            switch (d.Name)
            {
            case "ImageOnly":
              newDoc = CreateImageView(false, sheets, 0);
              break;
            case "ImageWithGraphics":
              newDoc = CreateImageView(true, sheets, 0);
              break;
            case "CustomView":
              // Returns null when no sheet defines a custom view; the stored document then stays
              // where it was.
              newDoc = CreateCustomView();
              break;
            case "LastPlusLastFailedViewH":
              // Passing the stored visibility lets hidden documents stay as empty placeholders.
              newDoc = CreateLastPlusLastFailedView(false, visible);
              break;
            case "LastPlusLastFailedViewV":
              newDoc = CreateLastPlusLastFailedView(true, visible);
              break;
            default:
              newDoc = null;
              break;
            }
            if (newDoc != null)
            {
              newDoc.Visible = visible;
              list[i] = newDoc;
            }
          }
        }

        // Supply a custom view document if none was stored, a custom view is defined
        // and its automatic creation is not suppressed.
        if (!customViewFound && !SuppressAutoCustomView)
        {
          TelvarenUIDocument custom = CreateCustomView();
          if (custom != null)
          {
            list.Insert(pos, custom);
          }
        }
      }

      return list.ToArray();
    }


    /// <summary>
    /// ORs the flags over all sheets. It returns null when no sheet defines a custom view, uses the
    /// graphics source if any sheet shows graphics, and shows the image if any sheet shows it.
    /// </summary>
    TelvarenUIDocument CreateCustomView()
    {
      SolmetorJobInfo ji = mIsp.Results.JobInfo;
      bool anyCustomView = false;
      bool anyImage = false;
      bool anyGraphics = false;

      for (int i = 0; i < ji.NumberOfSheets; i++)
      {
        ISolmetorSheet sheet = ji.GetSheet(i);
        anyCustomView |= sheet.CustomView.IsDefined;
        anyImage |= sheet.CustomViewDisplayImage;
        anyGraphics |= sheet.CustomViewDisplayGraphics;
      }

      if (!anyCustomView)
      {
        return null;
      }

      TelvarenUIGrid cvGrid = CreateCustomViewGrid(anyGraphics ? "System.ImageWithGraphics" : "System.Image", anyImage, true);
      TelvarenUIDocument cvView = new TelvarenUIDocument();
      cvView.Name = "CustomView";
      cvView.Editor = "Auto";
      cvView.AddComponent(cvGrid);
      return cvView;
    }


    /// <summary>
    /// Places one single-image cell per sheet in a near-square grid. Each cell gets its own table,
    /// or the whole grid gets one table when all sheets share one range. For 5 sheets, rows =
    /// (int)sqrt(5) = 2 and cols = ((5-1)/2)+1 = 3.
    /// </summary>
    public TelvarenUIGrid CreateCustomViewGrid(string source, bool showImage, bool annotate)
    {
      SolmetorJobInfo ji = mIsp.Results.JobInfo;
      SolmetorSheetInfo[] sheets = ji.SheetInfo;
      // At least 1, so rows is never 0 and the division for cols is defined even with no sheet
      // info.
      int numSheets = Math.Max(1, sheets.Length);
      SolmetorCellRange unifiedRange = UnifiedCustomViewCellRange();

      TelvarenUIGrid grid = new TelvarenUIGrid();

      int rows = (int)Sys.Math.Sqrt(numSheets);
      int cols = ((numSheets - 1) / rows) + 1;
      // Default row and column definitions are replaced only when more than one is needed; one
      // sheet keeps the grid's defaults.
      if (rows > 1)
      {
        grid.RowDefinitions.Components.Clear();
        for (int i = 0; i < rows; i++)
        {
          TelvarenUIGrid.TelvarenUIRowDefinition rd = new TelvarenUIGrid.TelvarenUIRowDefinition();
          grid.RowDefinitions.AddComponent(rd);
        }
      }
      if (cols > 1)
      {
        grid.ColumnDefinitions.Components.Clear();
        for (int i = 0; i < cols; i++)
        {
          TelvarenUIGrid.TelvarenUIColumnDefinition cd = new TelvarenUIGrid.TelvarenUIColumnDefinition();
          grid.ColumnDefinitions.AddComponent(cd);
        }
      }

      int row = 0;
      int col = 0;
      for (int group = 0; group < numSheets; group++)
      {
        ISolmetorSheet sheet = ji.GetSheet(group);
        if (sheet != null)
        {
          TelvarenUIGrid subsource = TelvarenEasyViewMethods.CreateSingleImageGrid(source, showImage && sheet.CustomViewDisplayImage, group);
          // Tables go on each sheet only when the sheets share no single range; otherwise one
          // table is added around the whole grid after the loop.
          if (unifiedRange.IsEmpty && sheet.CustomView.IsDefined)
          {
            subsource = AddCustomViewTableTo(subsource, sheet.CustomView, sheet.CustomViewDisplayOverlay);
          }
          grid.AddComponent(subsource);
          subsource.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
          subsource.VerticalAlignment = TelvarenVerticalAlignment.Stretch;

          subsource.GetExtendedProperty("Grid.Row", row).Value = row;
          subsource.GetExtendedProperty("Grid.Column", col).Value = col;

          // Fills row by row and wraps the row modulo rows. For 5 sheets in 2x3, the cells land at
          // (0,0), (0,1), (0,2), (1,0), (1,1).
          col++;
          if (col == cols)
          {
            row = (row + 1) % rows;
          }
          col = col % cols;

          // Picking a cell is enabled only when there is more than one sheet.
          grid.AllowPick = (numSheets > 1);
        }
      }

      grid.Annotate = annotate;

      // The job info object itself serves as the sheet whose custom view supplies the shared
      // table.
      ISolmetorSheet activeSheet = ji;

      if (!unifiedRange.IsEmpty)
      {
        grid = AddCustomViewTableTo(grid, activeSheet.CustomView, activeSheet.CustomViewDisplayOverlay);
      }

      // Adds another wrapping table when the job info object is not the same object as sheet 0 and
      // defines a custom view. This check does not depend on the unified-range branch above.
      if (activeSheet != ji.GetSheet(0) && activeSheet.CustomView.IsDefined)
      {
        grid = AddCustomViewTableTo(grid, activeSheet.CustomView, activeSheet.CustomViewDisplayOverlay);
      }

      return grid;
    }


    /// <summary>
    /// Static and independent of job state; the camera count and starting camera are passed through
    /// to the image grid builder.
    /// </summary>
    internal static TelvarenUIDocument CreateImageView(bool withGraphics, int cameras, int startingCamera)
    {
      TelvarenUIDocument v = new TelvarenUIDocument();

      v.Name = (withGraphics ? "ImageWithGraphics" : "ImageOnly");
      v.Editor = "Auto";
      v.AddComponent(TelvarenEasyViewMethods.CreateImageGrid(withGraphics ? "System.ImageWithGraphics" : "System.Image", true, false, cameras, startingCamera));

      return v;
    }


    /// <summary>
    /// Returns a hidden document with only its name, editor and visibility set, so it keeps its
    /// place in the list without building any content.
    /// </summary>
    internal TelvarenUIDocument CreateLastPlusLastFailedView(bool vertical, bool visible)
    {
      TelvarenUIDocument v = new TelvarenUIDocument();
      v.Name = (vertical ? "LastPlusLastFailedViewV" : "LastPlusLastFailedViewH");
      v.Editor = "Auto";
      v.Visible = visible;

      if (!visible)
      {
        return v;
      }

      SolmetorJobInfo ji = mIsp.Results.JobInfo;

      bool anyCustomView = false;
      bool anyImage = false;
      bool anyGraphics = false;

      // Same flag scan as CreateCustomView, except that null sheets are skipped.
      for (int i = 0; i < ji.NumberOfSheets; i++)
      {
        ISolmetorSheet sheet = ji.GetSheet(i);
        if (sheet != null)
        {
          if (sheet.CustomView.IsDefined)
          {
            anyCustomView = true;
          }
          if (sheet.CustomViewDisplayImage)
          {
            anyImage = true;
          }
          if (sheet.CustomViewDisplayGraphics)
          {
            anyGraphics = true;
          }
        }
      }

      // Show the custom view table inside the image grid, unless it is placed outside of the image.
      bool showCustomViewTable = false;
      // Above, Below, Left and Right place the table beside the images, and that is handled later
      // by wrapping the whole header. Every other position draws it inside the current-image grid.
      if (anyCustomView)
      {
        switch (_customViewConfig.TablePosition)
        {
        case TelvarenRelativePosition.Above:
        case TelvarenRelativePosition.Below:
        case TelvarenRelativePosition.Left:
        case TelvarenRelativePosition.Right:
          showCustomViewTable = false;
          break;

        default:
          showCustomViewTable = true;
          break;
        }
      }

      TelvarenUIGrid headerView = new TelvarenUIGrid();
      TelvarenUIGrid lastsView = new TelvarenUIGrid();
      // Two rows per pane: a 30-high caption row anchored at the bottom, and a row for the image
      // taking the rest.
      lastsView.RowDefinitions.Components.Clear();
      TelvarenUIGrid.TelvarenUIRowDefinition rd = new TelvarenUIGrid.TelvarenUIRowDefinition();
      rd.Height = 30;
      rd.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
      lastsView.RowDefinitions.AddComponent(rd);
      rd = new TelvarenUIGrid.TelvarenUIRowDefinition();
      lastsView.RowDefinitions.AddComponent(rd);

      TelvarenUILabel label1 = new TelvarenUILabel();
      lastsView.AddComponent(label1);
      label1.Content = Resources.InSight.CurrentImage;
      label1.ContentScale = 1.5f;
      label1.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
      label1.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
      label1.Foreground = TelvarenColors.Amber;
      label1.Background = TelvarenColors.DimGray;
      label1.Margin = new TelvarenThickness(10, 3, 0, 3);

      string source = (anyGraphics ? "System.ImageWithGraphics" : "System.Image");
      // The current-image pane holds either the per-sheet custom view grid or a plain image grid
      // over all sheets.
      TelvarenUIGrid lastSource = (showCustomViewTable ? CreateCustomViewGrid(source, anyImage, true) : TelvarenEasyViewMethods.CreateImageGrid(source, anyImage, true, mIsp.JobInfo.SheetInfo.Length, 0));
      // Picks are synchronized only when picking is allowed, which for the custom view grid means
      // more than one sheet.
      lastSource.SyncPick = lastSource.AllowPick;
      lastsView.AddComponent(lastSource);
      lastSource.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
      lastSource.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
      lastSource.GetExtendedProperty("Grid.Row", 1).Value = 1;

      TelvarenUIGrid lastFailedView = new TelvarenUIGrid();
      lastFailedView.RowDefinitions.Components.Clear();
      rd = new TelvarenUIGrid.TelvarenUIRowDefinition();
      rd.Height = 30;
      rd.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
      lastFailedView.RowDefinitions.AddComponent(rd);
      rd = new TelvarenUIGrid.TelvarenUIRowDefinition();
      lastFailedView.RowDefinitions.AddComponent(rd);

      TelvarenUILabel label2 = new TelvarenUILabel();
      lastFailedView.AddComponent(label2);
      label2.Content = Resources.InSight.LastFailedImage;
      label2.ContentScale = 1.5f;
      label2.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
      label2.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
      label2.Foreground = TelvarenColors.Amber;
      label2.Background = TelvarenColors.DimGray;
      label2.Margin = new TelvarenThickness(10, 3, 0, 3);

      // The last-failed pane always uses the rejected-image-with-graphics source, whatever
      // anyGraphics says.
      TelvarenUIGrid lastRejectedSource = TelvarenEasyViewMethods.CreateImageGrid("System.LastRejectedImageWithGraphics", anyImage, false, mIsp.JobInfo.SheetInfo.Length, 0);
      lastRejectedSource.SyncPick = lastRejectedSource.AllowPick;
      lastFailedView.AddComponent(lastRejectedSource);
      lastRejectedSource.GetExtendedProperty("Grid.Row", 1).Value = 1;

      // Vertical stacks the panes in rows 0 and 1. Horizontal puts the current image in column 0,
      // a blank caption-colored spacer in column 1 and the last-failed pane in column 2.
      if (vertical)
      {
        rd = new TelvarenUIGrid.TelvarenUIRowDefinition();
        headerView.RowDefinitions.AddComponent(rd);

        headerView.AddComponent(lastsView);
        headerView.AddComponent(lastFailedView);
        lastFailedView.GetExtendedProperty("Grid.Row", 1).Value = 1;
      }
      else
      {
        TelvarenUIGrid.TelvarenUIColumnDefinition cd = new TelvarenUIGrid.TelvarenUIColumnDefinition();
        cd.MinWidth = 10;
        cd.HorizontalAlignment = TelvarenHorizontalAlignment.Right;
        headerView.ColumnDefinitions.AddComponent(cd);
        cd = new TelvarenUIGrid.TelvarenUIColumnDefinition();
        headerView.ColumnDefinitions.AddComponent(cd);

        headerView.AddComponent(lastsView);
        TelvarenUILabel label3 = new TelvarenUILabel();
        headerView.AddComponent(label3);
        label3.Content = " ";
        label3.ContentScale = 1.5f;
        label3.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
        label3.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
        label3.Background = TelvarenColors.DimGray;
        label3.GetExtendedProperty("Grid.Column", 1).Value = 1;

        headerView.AddComponent(lastFailedView);
        lastFailedView.GetExtendedProperty("Grid.Column", 2).Value = 2;
      }

      // For outside positions, the job info's custom view table wraps the whole two-pane header,
      // so it sits beside both images.
      if (anyCustomView && !showCustomViewTable)
      {
        ISolmetorSheet activeSheet = ji;
        headerView = AddCustomViewTableTo(headerView, activeSheet.CustomView, activeSheet.CustomViewDisplayOverlay);
      }

      v.AddComponent(headerView);

      return v;
    }


    /// <summary>
    /// Always returns a new holder grid that contains baseElement. The table is added only when
    /// showOverlay is true; otherwise the holder only wraps. Callers must use the returned grid.
    /// </summary>
    TelvarenUIGrid AddCustomViewTableTo(TelvarenUIElement baseElement, SolmetorView customView, bool showOverlay)
    {
      SolmetorJobInfo ji = mIsp.Results.JobInfo;
      TelvarenUIGrid holder = new TelvarenUIGrid();
      holder.AddComponent(baseElement);

      if (showOverlay)
      {
        TelvarenUITableView cv = new TelvarenUITableView();
        holder.AddComponent(cv);

        // Settings are percentages. For bounds width 200, TableScale 50 and CellWidthScale 100,
        // the width is ceil(200*0.5*1.0)+2 = 102.
        float tableScale = CustomViewConfig.TableScale / 100.0f;
        // Also multiplied by the custom-view factor from the "GS" cell tag, which is 1.0 when that
        // tag is absent.
        cv.ContentScale = GetGridScale(true) * tableScale;
        Rectangle bounds = customView.Bounds;
        cv.Width = (float)(Sys.Math.Ceiling(bounds.Width * tableScale * CustomViewConfig.CellWidthScale / 100.0f) + 2.0f);
        cv.Height = (float)(Sys.Math.Ceiling(bounds.Height * tableScale * CustomViewConfig.CellHeightScale / 100.0f) + 2.0f);

        // Set Vertical Alignment
        cv.VerticalAlignment = TelvarenVerticalAlignment.Top;

        int overlayMargin = 3;
        if (CustomViewConfig.TablePosition == TelvarenRelativePosition.Default)
        {
          // Default position puts the table at the custom view's bounds origin, at least 3 from
          // the edge: X=1 gives a left margin of 3, X=40 gives 40.
          cv.Margin = new TelvarenThickness(System.Math.Max(overlayMargin, bounds.X), System.Math.Max(overlayMargin, bounds.Y), overlayMargin, overlayMargin);
        }
        else
        {
          cv.Margin = new TelvarenThickness(overlayMargin, overlayMargin, overlayMargin, overlayMargin);
        }

        // Set the horizontal position of the custom view table
        switch (CustomViewConfig.TablePosition)
        {
        case TelvarenRelativePosition.TopRight:
        case TelvarenRelativePosition.BottomRight:
        case TelvarenRelativePosition.Right:
          cv.HorizontalAlignment = TelvarenHorizontalAlignment.Right;
          break;

        case TelvarenRelativePosition.Center:
          cv.HorizontalAlignment = TelvarenHorizontalAlignment.Center;
          break;

        // The table goes into row 1 under a bottom-aligned row capped at MaxHeight 0.333; the base
        // element stays in row 0.
        case TelvarenRelativePosition.Below:
          cv.GetExtendedProperty("Grid.Row", 1).Value = 1;

          TelvarenUIGrid.TelvarenUIRowDefinition rd1 = new TelvarenUIGrid.TelvarenUIRowDefinition();
          rd1.MaxHeight = 0.333f;
          rd1.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
          cv.HorizontalAlignment = TelvarenHorizontalAlignment.Center;

          holder.RowDefinitions.AddComponent(rd1);
          break;

        // Rows are rebuilt with the capped table row first, and the base element moves to row 1
        // while the table stays in row 0.
        case TelvarenRelativePosition.Above:
          holder.RowDefinitions.Components.Clear();
          TelvarenUIGrid.TelvarenUIRowDefinition rd2 = new TelvarenUIGrid.TelvarenUIRowDefinition();
          rd2.MaxHeight = 0.333f;
          rd2.VerticalAlignment = TelvarenVerticalAlignment.Top;
          holder.RowDefinitions.AddComponent(rd2);
          holder.RowDefinitions.AddComponent(new TelvarenUIGrid.TelvarenUIRowDefinition());

          cv.HorizontalAlignment = TelvarenHorizontalAlignment.Center;

          baseElement.GetExtendedProperty("Grid.Row", 1).Value = 1;
          break;

        default:
          cv.HorizontalAlignment = TelvarenHorizontalAlignment.Left;
          break;
        }

        // Set the vertical position of the custom view table
        switch (CustomViewConfig.TablePosition)
        {
        case TelvarenRelativePosition.BottomLeft:
        case TelvarenRelativePosition.BottomRight:
        case TelvarenRelativePosition.Below:
          cv.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
          break;

        case TelvarenRelativePosition.Center:
          cv.VerticalAlignment = TelvarenVerticalAlignment.Center;
          break;

        // Columns are rebuilt with a capped column for the table first, and the base element moves
        // to column 1.
        case TelvarenRelativePosition.Left:
          holder.ColumnDefinitions.Components.Clear();
          TelvarenUIGrid.TelvarenUIColumnDefinition cd1 = new TelvarenUIGrid.TelvarenUIColumnDefinition();
          cd1.MaxWidth = 0.5f;
          cd1.HorizontalAlignment = TelvarenHorizontalAlignment.Left;
          holder.ColumnDefinitions.AddComponent(cd1);
          holder.ColumnDefinitions.AddComponent(new TelvarenUIGrid.TelvarenUIColumnDefinition());

          cv.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
          baseElement.GetExtendedProperty("Grid.Column", 1).Value = 1;
          break;

        // The table moves to column 1 and is stretched vertically alongside the base element.
        case TelvarenRelativePosition.Right:
          TelvarenUIGrid.TelvarenUIColumnDefinition cd2 = new TelvarenUIGrid.TelvarenUIColumnDefinition();
          cd2.MaxWidth = 0.5f;
          cd2.HorizontalAlignment = TelvarenHorizontalAlignment.Right;
          holder.ColumnDefinitions.AddComponent(cd2);

          cv.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
          cv.GetExtendedProperty("Grid.Column", 1).Value = 1;
          break;

        default:
          cv.VerticalAlignment = TelvarenVerticalAlignment.Top;
          break;
        }

        // Binds the table content to the custom view's active range, written in the job's sheet
        // context.
        cv.Bindings.Add("Content", new TelvarenUIBinding("System.CellRange[" + customView.ActiveRange.ToString(ji.SheetContext) + "]"));
      }

      return holder;
    }


    /// <summary>
    /// Reads the "GS" cell tag at (0,0). Only a two-element double array is used; anything else
    /// leaves both factors at 1.0. Index 1 is for the custom view and index 0 otherwise, so [0.8,
    /// 1.25] gives 1.25 here.
    /// </summary>
    private float GetGridScale(bool customView)
    {
      double[] scale = {1.0, 1.0};

      SolmetorCellTagCollection tags = mIsp.Results.CellTags;
      if (tags != null)
      {
        SolmetorCellTag tag = tags[new SolmetorCellLocation(0, 0)];
        if (tag != null)
        {
          object obj = tag["GS"];
          if (obj is double[])
          {
            double[] a = (double[])obj;
            if (a.Length == 2)
            {
              scale = a;
            }

          }
        }
      }

      return (float)scale[customView ? 1 : 0];
    }


    /// <summary>
    /// True only when job tags are supported, a tag exists and it contains the key; the stored
    /// value is not examined.
    /// </summary>
    bool SuppressAutoCustomView
    {
      get
      {
        return mIsp.ProcessorConstants.IsJobTagSupported && mIsp.TagHandler.JobTag != null && mIsp.TagHandler.JobTag.Contains(SuppressAutoCustomViewTagKey);
      }
    }


    /// <summary>
    /// Takes the first non-empty custom range as the standard. Any later non-null sheet whose range
    /// is empty, equals its normal view range or differs from the standard makes the result Empty.
    /// For A1:B2 and A1:B2 it returns A1:B2; if the second is C1:D2 it returns Empty.
    /// </summary>
    SolmetorCellRange UnifiedCustomViewCellRange()
    {
      SolmetorCellRange standard = SolmetorCellRange.Empty;
      for (int i = 0; i < mIsp.JobInfo.NumberOfSheets; i++)
      {
        ISolmetorSheet si = mIsp.JobInfo.GetSheet(i);
        if (si != null)
        {
          if (standard.IsEmpty)
          {
            standard = si.CustomView.ActiveRange;
          }
          else
          {
            SolmetorCellRange active = si.CustomView.ActiveRange;
            if (active.IsEmpty || active == si.NormalView.ActiveRange || active != standard)
            {
              return SolmetorCellRange.Empty;
            }
          }
        }
      }

      return standard;
    }
  }

}
