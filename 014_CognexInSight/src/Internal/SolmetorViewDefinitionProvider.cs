/*
 * Builds and caches the list of UI documents (views) offered for an In-Sight job. With no saved
 * "Views" job tag it generates a default set from the current job info. Otherwise it parses the
 * saved views, drops empty EasyView documents, regenerates every "Auto" view and may insert a
 * custom view. The cache is cleared when a job is created or loaded, on a JobInfo ISP message,
 * when CustomViewConfig changes, when the tag's view array changes, and after the setter sends a
 * new tag. The custom view table is wrapped around an image or grid by AddCustomViewTableTo, which
 * places it according to CustomViewConfig and scales it with the "GS" tag on cell (0,0).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Internal.Resources;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Remoting;
using Cognex.Telvaren.Transform;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Services;

namespace Cognex.InSight.Internal
{
  internal class SolmetorViewDefinitionProvider: ITelvarenUIDocumentService
  {
    private const string ViewsTagKey = "Views";
    /// <summary>
    /// Only the presence of this key matters: SuppressAutoCustomView checks it with Contains, and
    /// the setter stores true or removes the key.
    /// </summary>
    private const string SuppressAutoCustomViewTagKey = "SACV";
    private const string CustimeViewImageCoordinates= "CVIC";

    private readonly SolmetorIspClient mIsp;
    /// <summary>
    /// Never null: it starts as a default instance and the setter replaces null with a new default.
    /// </summary>
    private TelvarenTableConfiguration _customViewConfig = new TelvarenTableConfiguration();

    /// <summary>
    /// Both event subscriptions end in InvalidateUIDocuments(true), so views are rebuilt lazily
    /// after a job change rather than here.
    /// </summary>
    internal SolmetorViewDefinitionProvider(SolmetorInSight inSight)
    {
      mIsp = inSight.GetInternalIsp();
      inSight.LoadCompleted += new SolmetorLoadCompletedEventHandler(InSight_LoadCompleted);

      mIsp.IspMessage += new IspMessageEventHandler(mIsp_IspMessage);
    }

    public TelvarenTableConfiguration CustomViewConfig
    {
      get { return _customViewConfig; }
      set
      {
        // Assigning the current instance does nothing. Any other value drops the cached documents,
        // because table position and scale are read from this config while the views are built.
        if (_customViewConfig != value)
        {
          _customViewConfig = (value == null) ? new TelvarenTableConfiguration() : value;
          InvalidateUIDocuments(true);
        }
      }
    }

    private void InSight_LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
    {
      if ((e.JobCreated) || (e.JobLoaded))
        InvalidateUIDocuments(true);
    }

    private void mIsp_IspMessage(object sender, IspMessageEventArgs e)
    {
      if (e.Type == IspMsgType.JobInfo)
        InvalidateUIDocuments(true);
    }

    /// <summary>
    /// Only clears the cache; the next UIDocuments read rebuilds it. Passing false drops the cache
    /// without notifying listeners.
    /// </summary>
    public void InvalidateUIDocuments(bool raiseUIDocumentsChanged)
    {
      mUIDocuments = null;
      if (raiseUIDocumentsChanged)
        OnUIDocumentsChanged();
    }

    /// <summary>
    /// Cached result of CreateUIDocuments; null means it must be rebuilt on the next read.
    /// </summary>
    private ITelvarenUIDocument[] mUIDocuments;
    /// <summary>
    /// The view tag array the cache was built from, kept so the getter can detect when the job tag
    /// holds a different array.
    /// </summary>
    private string[] mTagStrings;

    public ITelvarenUIDocument[] UIDocuments
    {
      get
      {
        // Stays null when job tags are unsupported, when there is no job tag, or when the "Views"
        // entry is missing or not a string array. Null selects the default views.
        string[] tagStrings = null;
        if (mIsp.ProcessorConstants.IsJobTagSupported && (mIsp.TagHandler.JobTag != null))
          tagStrings = mIsp.TagHandler.JobTag[ViewsTagKey] as string[];

        // Reference comparison: a new array instance forces a rebuild even if its contents are
        // equal, and the same instance reuses the cache.
        if(!object.ReferenceEquals(tagStrings, mTagStrings))
        {
          mTagStrings = tagStrings;
          mUIDocuments = null;
        }

        if(mUIDocuments == null)
          mUIDocuments = CreateUIDocuments();

        return mUIDocuments;
      }
      set
      {
        if(!mIsp.ProcessorConstants.IsJobTagSupported)
          throw new NotSupportedException("This In-Sight system does not support job tags.");

        // Changes go into a clone of the current tag, or into a new tag if none exists, and are
        // sent as a whole below.
        SolmetorJobTag jobTag = (mIsp.TagHandler.JobTag == null) ? new SolmetorJobTag() : (SolmetorJobTag)mIsp.TagHandler.JobTag.Clone();
        if (value != null)
        {
          string[] valueStrings = TelvarenUIDocument.WriteToStrings(value);
          jobTag[ViewsTagKey] = valueStrings;
          
          SolmetorJobInfo jobInfo = mIsp.Results.JobInfo;

          // A custom view exists when its active range differs from the full spreadsheet range. If
          // the job has one but the saved list omits "CustomView", the flag stops
          // CreateUIDocuments from inserting it again automatically.
          bool customViewNeeded = jobInfo.CustomView.ActiveRange != mIsp.Results.ProcessorConstants.SpreadsheetRange;
          bool displayCustomView = TelvarenUIDocument.FindDocument(value, new string[] { "CustomView" }) != null;
          if (customViewNeeded && !displayCustomView)
            jobTag[SuppressAutoCustomViewTagKey] = true;
          else
            jobTag.Remove(SuppressAutoCustomViewTagKey);
        }
        else
        {
          // Null means "use defaults", so both keys are removed and the next read falls back to
          // the generated default set.
          jobTag.Remove(ViewsTagKey);
          jobTag.Remove(SuppressAutoCustomViewTagKey);
        }
        // Sends the tag, then drops the cache, so the next read compares the updated "Views" array
        // and rebuilds.
        mIsp.TagHandler.SendTagAndGetNewResults(jobTag);
        InvalidateUIDocuments(true);
      }
    }

    public event EventHandler UIDocumentsChanged;

    [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate",
       Justification = "In line with other classes implementing engine interfaces.")]
    private void OnUIDocumentsChanged()
    {
      // Raised with empty arguments, and only when there are subscribers.
      if (UIDocumentsChanged != null)
        UIDocumentsChanged(this, EventArgs.Empty);
    }

    private bool SuppressAutoCustomView
    {
      get
      {
        // True only when tags are supported, a job tag exists and it contains the suppression key.
        return mIsp.ProcessorConstants.IsJobTagSupported && 
          (mIsp.TagHandler.JobTag != null) && 
          mIsp.TagHandler.JobTag.Contains(SuppressAutoCustomViewTagKey);
      }
    }

    /// <summary>
    /// Rebuilds the document list from mTagStrings and the current job info. The result is what
    /// UIDocuments caches and returns.
    /// </summary>
    private ITelvarenUIDocument[] CreateUIDocuments()
    {
      List<ITelvarenUIDocument> docs = new List<ITelvarenUIDocument>();
      // Default order is ImageOnly, ImageWithGraphics, CustomView if the job defines one, then the
      // horizontal and vertical last-plus-last-failed views, both hidden.
      if (mTagStrings == null)
      {
        docs.Add(CreateImageView(false));
        docs.Add(CreateImageView(true));

        if (mIsp.Results.JobInfo.CustomView.ActiveRange != mIsp.Results.ProcessorConstants.SpreadsheetRange)
        {
          TelvarenUIDocument customView = CreateCustomView();
          if (customView != null)
            docs.Add(customView);
        }
        docs.Add(CreateLastPlusLastFailedView(false, false));   // hide them if user doesn't specify
        docs.Add(CreateLastPlusLastFailedView(true, false));
      }
      else
      {
        docs.AddRange(TelvarenUIDocument.ParseAll(mTagStrings));

        // Empty EasyView documents are collected first and removed afterwards, because removing
        // from the list inside the foreach would break its enumeration.
        ArrayList emptyViews = new ArrayList();
        foreach (TelvarenUIDocument doc in docs)
        {
          if (doc.Name.StartsWith("EasyView"))
          {
            TelvarenUIPropertyView[] items = TelvarenEasyViewMethods.GetEasyViewItems(doc);
            if (items == null || items.Length == 0)
              emptyViews.Add(doc); // if it's empty, we'll remove it
          }
        }
        foreach (TelvarenUIDocument doc in emptyViews)
          docs.Remove(doc);

        bool foundCustomView = false;
        // The custom view goes right after the last "EasyViewWithImage" document, or at the front
        // (index 0) if there is none.
        int customViewInsertIndex = 0;
        for (int i = 0; i < docs.Count; i++)
        {
          ITelvarenUIDocument curView = docs[i];

          if (curView.Name == "CustomView")
            foundCustomView = true;
          if (curView.Name == "EasyViewWithImage")
            customViewInsertIndex = (i + 1);

          // Saved "Auto" documents are replaced by fresh ones built from current job state,
          // keeping only the saved Visible flag. For example, a saved visible
          // "LastPlusLastFailedViewV" is rebuilt with full content, while a hidden one becomes an
          // empty shell.
          if(curView.Editor == "Auto")
          {
            bool visible = (curView != null) && curView.Visible;
            TelvarenUIDocument new_Document;
            switch (curView.Name)
            {
              case "ImageOnly":
                new_Document = CreateImageView(false);
                break;

              case "ImageWithGraphics":
                new_Document = CreateImageView(true);
                break;

              case "CustomView":
                new_Document = CreateCustomView();
                break;

              case "LastPlusLastFailedViewH":
                new_Document = CreateLastPlusLastFailedView(false, visible);
                break;

              case "LastPlusLastFailedViewV":
                new_Document = CreateLastPlusLastFailedView(true, visible);
                break;

              default:
                new_Document = null;
                break;
            }

            // Unknown Auto names get null here and keep the parsed document unchanged.
            if(new_Document != null)
            {
              new_Document.Visible = visible;
              docs[i] = new_Document;
            }
          }
        }

        // A custom view is inserted only if none was saved, the user has not suppressed it and the
        // job defines a custom range.
        if (!foundCustomView && !SuppressAutoCustomView &&
          (mIsp.Results.JobInfo.CustomView.ActiveRange != mIsp.Results.ProcessorConstants.SpreadsheetRange))
        {
          TelvarenUIDocument view = CreateCustomView();
          if(view != null)
            docs.Insert(customViewInsertIndex, view);
        }
      }

      return docs.ToArray();
    }

    /// <summary>
    /// Builds the "CustomView" document: a stretched image bound to the image with or without
    /// graphics, with its visibility from job info, wrapped by the table overlay. Editor "Auto"
    /// means it is regenerated whenever saved views are parsed.
    /// </summary>
    private TelvarenUIDocument CreateCustomView()
    {
      SolmetorJobInfo jobInfo = mIsp.Results.JobInfo;
      bool viewGraphics = jobInfo.CustomViewDisplayGraphics;
      bool viewImage = jobInfo.CustomViewDisplayImage;

      TelvarenUIImage baseElement = new TelvarenUIImage();
      baseElement.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
      baseElement.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
      baseElement.Bindings.Add("Source", new TelvarenUIBinding(viewGraphics ? "System.ImageWithGraphics" : "System.Image"));
      baseElement.ShowImage = viewImage;

      TelvarenUIGrid table = AddCustomViewTableTo(baseElement);

      TelvarenUIDocument ret = new TelvarenUIDocument();
      ret.Name = "CustomView";
      ret.Editor = "Auto";
      ret.AddComponent(table);
      return ret;
    }

    /// <summary>
    /// Builds a single stretched image inside a grid, bound to the image with or without graphics.
    /// The document name tells CreateUIDocuments which variant to regenerate.
    /// </summary>
    internal static TelvarenUIDocument CreateImageView(bool withGraphics)
    {
      TelvarenUIGrid baseGrid = new TelvarenUIGrid();
      TelvarenUIImage img = new TelvarenUIImage();
      baseGrid.AddComponent(img);
      img.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
      img.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
      img.Bindings.Add("Source", new TelvarenUIBinding(withGraphics ? "System.ImageWithGraphics" : "System.Image"));

      TelvarenUIDocument ret = new TelvarenUIDocument();
      ret.Name = withGraphics ? "ImageWithGraphics" : "ImageOnly";
      ret.Editor = "Auto";
      ret.AddComponent(baseGrid);
      return ret;
    }

    /// <summary>
    /// A hidden view returns only its name, editor and Visible flag, so the default set carries
    /// these views without building their grids.
    /// </summary>
    internal TelvarenUIDocument CreateLastPlusLastFailedView(bool vertical, bool visible)
    {
      TelvarenUIDocument ret = new TelvarenUIDocument();
      ret.Name = vertical ? "LastPlusLastFailedViewV" : "LastPlusLastFailedViewH";
      ret.Editor = "Auto";
      ret.Visible = visible;
      if (!visible)
        return ret;

      SolmetorJobInfo jobInfo = mIsp.Results.JobInfo;
      bool viewCustomView = jobInfo.CustomView.ActiveRange != mIsp.Results.ProcessorConstants.SpreadsheetRange;
      bool separateCustomView = false;
      // For the four middle positions the table wraps the whole two-pane grid at the end. For any
      // other position it is attached only to the current image pane.
      if (viewCustomView)
      {
        switch (_customViewConfig.TablePosition)
        {
          case TelvarenRelativePosition.TopMiddle:
          case TelvarenRelativePosition.BottomMiddle:
          case TelvarenRelativePosition.LeftMiddle:
          case TelvarenRelativePosition.RightMiddle:
            separateCustomView = false;
            break;
          default:
            separateCustomView = true;
            break;
        }
      }

      bool viewGraphics = jobInfo.CustomViewDisplayGraphics;
      bool viewImage = jobInfo.CustomViewDisplayImage;

      TelvarenUIGrid baseGrid = new TelvarenUIGrid();

      // Each pane is a two-row grid: row 0 is 30 high and holds the title, and row 1 holds the
      // image.
      TelvarenUIGrid imageGrid1 = new TelvarenUIGrid();
      imageGrid1.RowDefinitions.Components.Clear();
      TelvarenUIGrid.TelvarenUIRowDefinition RDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
      RDef.Height = 30;
      RDef.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
      imageGrid1.RowDefinitions.AddComponent(RDef);
      RDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
      imageGrid1.RowDefinitions.AddComponent(RDef);

      TelvarenUILabel currentImageTitle = new TelvarenUILabel();
      imageGrid1.AddComponent(currentImageTitle);
      currentImageTitle.Content = Strings.CurrentImage();
      currentImageTitle.ContentScale = 1.5f;
      currentImageTitle.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
      currentImageTitle.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
      currentImageTitle.Foreground = TelvarenColors.Amber;
      currentImageTitle.Background = TelvarenColors.DimGray;
      currentImageTitle.Margin = new TelvarenThickness(10f, 3f, 0, 3f);

      TelvarenUIImage currentImage = new TelvarenUIImage();
      currentImage.Bindings.Add("Source", new TelvarenUIBinding(viewGraphics ? "System.ImageWithGraphics" : "System.Image"));
      currentImage.ShowImage = viewImage;
      currentImage.Annotate = true;
      TelvarenUIElement currentImageCombined = separateCustomView ? (TelvarenUIElement)AddCustomViewTableTo(currentImage) : 
        currentImage;

      imageGrid1.AddComponent(currentImageCombined);
      currentImageCombined.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
      currentImageCombined.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
      // Places the image, or the image with its table, in row 1, below the title.
      currentImageCombined.GetExtendedProperty<int>("Grid.Row", 1).Value = 1;

      TelvarenUIGrid imageGrid2 = new TelvarenUIGrid();
      imageGrid2.RowDefinitions.Components.Clear();
      RDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
      RDef.Height = 30;
      RDef.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
      imageGrid2.RowDefinitions.AddComponent(RDef);
      RDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
      imageGrid2.RowDefinitions.AddComponent(RDef);

      TelvarenUILabel lastFailedTitle = new TelvarenUILabel();
      imageGrid2.AddComponent(lastFailedTitle);
      lastFailedTitle.Content = Strings.LastFailedImage();
      lastFailedTitle.ContentScale = 1.5f;
      lastFailedTitle.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
      lastFailedTitle.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
      lastFailedTitle.Foreground = TelvarenColors.Amber;
      lastFailedTitle.Background = TelvarenColors.DimGray;
      lastFailedTitle.Margin = new TelvarenThickness(10f, 3f, 0, 3f);

      // The last-failed pane always binds to the last rejected image with graphics, whatever the
      // job's custom view display flags are.
      TelvarenUIImage lastFailedImage = new TelvarenUIImage();
      lastFailedImage.Annotate = false;
      imageGrid2.AddComponent(lastFailedImage);
      lastFailedImage.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
      lastFailedImage.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
      lastFailedImage.Bindings.Add("Source", new TelvarenUIBinding("System.LastRejectedImageWithGraphics"));
      lastFailedImage.GetExtendedProperty<int>("Grid.Row", 1).Value = 1;

      // Vertical: the panes are stacked, with pane 2 in row 1. Horizontal: pane 1 is in column 0,
      // a dim gray spacer label is in column 1 and pane 2 is in column 2.
      if (vertical)
      {
        RDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
        baseGrid.RowDefinitions.AddComponent(RDef);
        baseGrid.AddComponent(imageGrid1);
        baseGrid.AddComponent(imageGrid2);
        imageGrid2.GetExtendedProperty<int>("Grid.Row", 1).Value = 1;
      }
      else
      {
        TelvarenUIGrid.TelvarenUIColumnDefinition CDef = new TelvarenUIGrid.TelvarenUIColumnDefinition();
        CDef.MinWidth = 10;
        CDef.HorizontalAlignment = TelvarenHorizontalAlignment.Right;
        baseGrid.ColumnDefinitions.AddComponent(CDef);
        CDef = new TelvarenUIGrid.TelvarenUIColumnDefinition();
        baseGrid.ColumnDefinitions.AddComponent(CDef);
        baseGrid.AddComponent(imageGrid1);
        TelvarenUILabel divider = new TelvarenUILabel();
        baseGrid.AddComponent(divider);
        divider.Content = " ";
        divider.ContentScale = 1.5f;
        divider.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
        divider.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
        divider.Background = TelvarenColors.DimGray;
        divider.GetExtendedProperty<int>("Grid.Column", 1).Value = 1;
        baseGrid.AddComponent(imageGrid2);
        imageGrid2.GetExtendedProperty<int>("Grid.Column", 2).Value = 2;
      }

      // Rebinds baseGrid to the wrapper grid, so the wrapper, not the raw two-pane grid, is added
      // to the document.
      if (viewCustomView && !separateCustomView)
        baseGrid = AddCustomViewTableTo(baseGrid);

      ret.AddComponent(baseGrid);
      return ret;
    }

    /// <summary>
    /// Wraps the element in a new grid. When the job's overlay flag is off, the grid holds only the
    /// element. Otherwise a table bound to the custom view cell range is added and positioned by
    /// CustomViewConfig.
    /// </summary>
    private TelvarenUIGrid AddCustomViewTableTo(TelvarenUIElement baseElement)
    {
      SolmetorJobInfo jobInfo = mIsp.Results.JobInfo;

      bool viewOverlay = jobInfo.CustomViewDisplayOverlay;

      TelvarenUIGrid baseGrid = new TelvarenUIGrid();
      baseGrid.AddComponent(baseElement);

      if (viewOverlay)
      {
        TelvarenUITableView overlay = new TelvarenUITableView();
        baseGrid.AddComponent(overlay);

        // TableScale is a percentage, for example 150 gives 1.5. ContentScale is the second "GS"
        // value times this factor.
        float scale = _customViewConfig.TableScale / 100f;
        overlay.ContentScale = GetGridScale(true) * scale;

        Rectangle r = jobInfo.CustomView.Bounds;
        // For non-Middle positions, empty bounds leave width and height as NaN. For Middle, empty
        // bounds give a width and height of 0.
        if(r.IsEmpty && (_customViewConfig.TablePosition != TelvarenRelativePosition.Middle))
          overlay.Width=overlay.Height = float.NaN;
        else
        {
          // Size is bounds times table scale times the cell scale percentage, rounded up, plus 2
          // when positive. Example: width 200, scale 1.0, CellWidthScale 110 gives 220, then 222.
          overlay.Width   = (float)Math.Ceiling(r.Width  * scale * _customViewConfig.CellWidthScale/100);
          if (overlay.Width > 0)
            overlay.Width += 2;
          overlay.Height  = (float)Math.Ceiling(r.Height * scale * _customViewConfig.CellHeightScale/100);
          if (overlay.Height > 0)
            overlay.Height += 2;
        }
        overlay.VerticalAlignment = TelvarenVerticalAlignment.Top;

        int margin=3;
        switch(_customViewConfig.TablePosition)
        {
          case TelvarenRelativePosition.Middle:
            // Middle places the table at the custom view's own offset, but never closer than 3 to
            // the edge. Example: X=50, Y=1 gives a left margin of 50 and a top margin of 3.
            overlay.Margin = new TelvarenThickness(Math.Max(margin,r.X),Math.Max(margin,r.Y), margin, margin);
            break;
          default:
            overlay.Margin = new TelvarenThickness(margin, margin, margin, margin);
            break;
        }

        switch(_customViewConfig.TablePosition)
        {
          case TelvarenRelativePosition.Center: overlay.HorizontalAlignment = TelvarenHorizontalAlignment.Center; break;
          case TelvarenRelativePosition.TopRight:
          case TelvarenRelativePosition.BottomRight:
          case TelvarenRelativePosition.RightMiddle:
            overlay.HorizontalAlignment = TelvarenHorizontalAlignment.Right; break;
          // BottomMiddle moves the table to row 1 and adds a bottom-aligned row limited to
          // MaxHeight 0.333. The element stays in row 0.
          case TelvarenRelativePosition.BottomMiddle:
            overlay.GetExtendedProperty<int>("Grid.Row", 1).Value = 1;
            TelvarenUIGrid.TelvarenUIRowDefinition RDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
            RDef.MaxHeight = 0.333f;
            RDef.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
            overlay.HorizontalAlignment = TelvarenHorizontalAlignment.Center;
            baseGrid.RowDefinitions.AddComponent(RDef);
            break;
          // TopMiddle replaces the row definitions: row 0 holds the table and is limited to 0.333,
          // and the element moves to row 1.
          case TelvarenRelativePosition.TopMiddle:
            baseGrid.RowDefinitions.Components.Clear();
            RDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
            RDef.MaxHeight = 0.333f;
            RDef.VerticalAlignment = TelvarenVerticalAlignment.Top;
            baseGrid.RowDefinitions.AddComponent(RDef);
            baseGrid.RowDefinitions.AddComponent(new TelvarenUIGrid.TelvarenUIRowDefinition());
            overlay.HorizontalAlignment = TelvarenHorizontalAlignment.Center;
            baseElement.GetExtendedProperty<int>("Grid.Row", 1).Value = 1;
            break;
          default:
            overlay.HorizontalAlignment = TelvarenHorizontalAlignment.Left; break;
        }
        switch(_customViewConfig.TablePosition)
        {
          case TelvarenRelativePosition.Center: overlay.VerticalAlignment = TelvarenVerticalAlignment.Center; break;
          case TelvarenRelativePosition.BottomRight:
          case TelvarenRelativePosition.BottomMiddle:
          case TelvarenRelativePosition.BottomLeft:
            overlay.VerticalAlignment = TelvarenVerticalAlignment.Bottom; break;
          // LeftMiddle replaces the column definitions: column 0 holds the stretched table and is
          // limited to 0.5, and the element moves to column 1.
          case TelvarenRelativePosition.LeftMiddle:
            baseGrid.ColumnDefinitions.Components.Clear();
            TelvarenUIGrid.TelvarenUIColumnDefinition CDef = new TelvarenUIGrid.TelvarenUIColumnDefinition();
            CDef.MaxWidth = 0.5f;
            CDef.HorizontalAlignment = TelvarenHorizontalAlignment.Left;
            baseGrid.ColumnDefinitions.AddComponent(CDef);
            baseGrid.ColumnDefinitions.AddComponent(new TelvarenUIGrid.TelvarenUIColumnDefinition());
            overlay.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
            baseElement.GetExtendedProperty<int>("Grid.Column", 1).Value = 1;
            break;
          // RightMiddle adds one column definition, limited to 0.5, without clearing the existing
          // ones, and puts the table in column 1. The element keeps column 0.
          case TelvarenRelativePosition.RightMiddle: 
            CDef = new TelvarenUIGrid.TelvarenUIColumnDefinition();
            CDef.MaxWidth = 0.5f;
            CDef.HorizontalAlignment = TelvarenHorizontalAlignment.Right;
            baseGrid.ColumnDefinitions.AddComponent(CDef);
            overlay.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
            ((ITelvarenDynamicValue)overlay.GetExtendedProperty<int>("Grid.Column", 1)).SetValue(1);
            break;
          default:
            overlay.VerticalAlignment = TelvarenVerticalAlignment.Top; break;
        }

        // The table content comes from the job's active custom view range, formatted into the
        // binding path.
        overlay.Bindings.Add("Content", 
          new TelvarenUIBinding("System.CellRange[" + jobInfo.CustomView.ActiveRange.ToString() + "]"));
      }

      return baseGrid;
    }

    /// <summary>
    /// Reads the "GS" tag on cell (0,0). It is used only if it is a double array of exactly two
    /// entries. Index 1 is returned for the custom view and index 0 otherwise, and 1.0 is the
    /// default. Example: {0.8, 1.25} with customView true gives 1.25.
    /// </summary>
    private float GetGridScale(bool customView)
    {
      double[] scale = {1.0, 1.0};
      SolmetorCellTagCollection tags = mIsp.Results.CellTags;
      if (tags != null)
      {
        SolmetorCellTag A1Tag = tags[new SolmetorCellLocation(0, 0)];
        if (A1Tag != null)
        {
          object TagValue = A1Tag["GS"];
          if (TagValue is double[])
          {
            double[] array = (double[])TagValue;
            if (array.Length == 2)
              scale = (double[])array;
          }
        }
      }

      return (float)scale[customView ? 1 : 0];
    }
  }
}
