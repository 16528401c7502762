using System;
using System.Linq;


using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Serialization.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
  /// <summary>
  /// Represents a system status bar.
  /// </summary>
  public class TelvarenSystemStatusView : TelvarenAggregateView
  {
	  ///////////////////////////////////////////////////////////////////////////////////////////
	  // Private Fields
	  ///////////////////////////////////////////////////////////////////////////////////////////
	  private readonly TelvarenTextView _messageView = new TelvarenTextView();
	  private readonly TelvarenScrollableTextView _systemNameView = new TelvarenScrollableTextView();
	  private readonly TelvarenScrollableTextView _jobNameView = new TelvarenScrollableTextView();
    private TelvarenColor _systemNameColor = TelvarenColors.Empty;
    
    private ITelvarenImage _bgImage;

    private TelvarenStatusLevel _statusLevel;
    private TelvarenSystemState _systemState;
    private TelvarenStatusLevelStyle _statusStyle;

    ///////////////////////////////////////////////////////////////////////////////////////////
	  // Constructors
	  ///////////////////////////////////////////////////////////////////////////////////////////
    #region Constructors
      
    /// <summary>
    /// Creates a <see cref="TelvarenSystemStatusView"/> object.
    /// </summary>
    public TelvarenSystemStatusView(ITelvarenNamedItem name)
      : base(name)
    {
      this.AddView(_messageView);
      this.AddView(_systemNameView);
      this.AddView(_jobNameView);
      SetupIndicators();
    }
    /// <summary>
    /// Creates a <see cref="TelvarenSystemStatusView"/> object.
    /// </summary>
    public TelvarenSystemStatusView()
      : this(null)
	  {
	  }
	  #endregion
	  
	  ///////////////////////////////////////////////////////////////////////////////////////////
	  // Public Properties
	  ///////////////////////////////////////////////////////////////////////////////////////////
	  #region Public Properties
	  /// <summary>
	  /// Gets or sets the system name.
	  /// </summary>
	  public string SystemName
    {
	    get { return _systemNameView.Text; }
	    // Null is stored as an empty string, so this getter never returns null.
	    set { _systemNameView.Text = value ?? string.Empty; }
	  }

    /// <summary>
    /// Gets or sets the system name color.
    /// </summary>
    public TelvarenColor SystemNameColor
    {
      get { return _systemNameColor; }
      set
      {
        if (_systemNameColor != value)
        {
          _systemNameColor = value;
          var format = GetDrawingFormat();
          // The no-wrap format and empty background set by the layout are rebuilt with this
          // foreground. A later SetupIndicators call also reapplies this colour.
          var fgColor = (value == TelvarenColors.Empty) ? format.Foreground : value;
          _systemNameView.DrawingFormat = new TelvarenDrawingFormat(
            new TelvarenStringFormat(
              format.StringFormat.HorizontalAlignment,
              format.StringFormat.VerticalAlignment,
              TelvarenStringFormatFlags.NoWrap),
            format.Font,
            fgColor,
            TelvarenColors.Empty);
        }
      }
    }
    /// <summary>
    /// Gets or sets the status message.
    /// </summary>
    public string Message
    {
      get 
      {
        return _messageView.Text;
      }
      set 
      {
        _messageView.Text = value;

        // A null message shows the job name instead. An empty string still counts as a message and
        // hides the job name, and InternalDraw then skips the state and level rows.
        var hide = (_messageView.Text == null);
        _jobNameView.Visible = hide;
        _messageView.Visible = !hide;
      }
    }
    /// <summary>
    /// Gets or sets the job name.
    /// </summary>
    public string JobName
    {
      get
      {
        return _jobNameView.Text;
      }
      set
      {
        _jobNameView.Text = value;
		  }
    }
    /// <summary>
    /// Gets or sets the status level.
    /// </summary>
    public TelvarenStatusLevel StatusLevel 
    {
      get { return _statusLevel; }
      set 
      {
        if (_statusLevel != value)
        {
          _statusLevel = value;
          // The rows are drawn at paint time from this field, so an invalidate is enough and no
          // layout is needed.
          OnInvalidated();
        }
      }
    }
    /// <summary>
    /// Gets or sets the system state.
    /// </summary>
    public TelvarenSystemState SystemState 
    {
      get { return _systemState; }
      set 
      {
        if (_systemState != value)
        {
          _systemState = value;
          OnInvalidated();
        }
      }
    }
    /// <summary>
    /// Gets or sets the status level style.
    /// </summary>
    public TelvarenStatusLevelStyle StatusLevelStyle 
    {
      get { return _statusStyle; }
      set 
      {
        if (_statusStyle != value)
        {
          _statusStyle = value;
          OnInvalidated();
        }
      }
    }
	  #endregion

	  ///////////////////////////////////////////////////////////////////////////////////////////
	  // Public Functions
	  ///////////////////////////////////////////////////////////////////////////////////////////
    #region Public Functions
    /// <summary>
    /// Refreshes any cached content.
    /// </summary>
    public void Refresh()
    {
      // discard the cached background image
      if (_bgImage != null)
      {
        _bgImage.Dispose();
        _bgImage = null;
      }
      // The layout is rebuilt as well, because the child bounds come from ClientBounds and Border,
      // which the cached image also depended on.
      SetupIndicators();
      OnInvalidated();
    }
	  #endregion

    ///////////////////////////////////////////////////////////////////////////////////////////
    // Private Functions
    ///////////////////////////////////////////////////////////////////////////////////////////
    #region Private Functions
	  private void SetupIndicators()
    {
      BeginUpdate();
      try
      {
        var rect = ClientBounds; // get our current bounds
        var format = GetDrawingFormat(); // get the drawing format

        // give ourselves room at the top for our system name
        float systemNameHeight = TelvarenDrawing.GetMeasureSurface(1f).MeasureString("Typical", format.Font).Y;
        // The row is the measured text height plus four margins. With a 14-unit "Typical" height
        // and a margin of 2 the row is 22.
        float systemNameRowHeight = systemNameHeight + (Border.Margin * 4);

        var centerFormat = new TelvarenStringFormat(
          format.StringFormat.HorizontalAlignment,
          format.StringFormat.VerticalAlignment,
          TelvarenStringFormatFlags.NoWrap);
        // The extra 3 clears the bevelled edge that PaintViewBackground draws inside the indent.
        rect.Shrink(Border.IndentSize + 3);

        // An empty colour means "use the view's foreground". SystemNameColor applies the same rule
        // when it is set.
        var systemNameColor = (SystemNameColor == TelvarenColors.Empty) ? format.Foreground : SystemNameColor;

        _systemNameView.ClientBounds = new TelvarenRectangleF(
          rect.X + 1, 
          rect.Y + 2,
          rect.SizeX - 2, 
          systemNameHeight + (2 * Border.Margin) - 2);
        _systemNameView.DrawingFormat = new TelvarenDrawingFormat(
          centerFormat,
          format.Font, 
          systemNameColor, 
          TelvarenColors.Empty);
        _systemNameView.AutoScrollInterval = 250;
        _systemNameView.AutoScrollDwell = 10;
        _systemNameView.Visible = true;

        rect.Shrink(Border.Margin + 5);
        rect.Y += systemNameRowHeight;
        rect.SizeY -= systemNameRowHeight;

        rect.X += 2;
        rect.SizeX -= 4;

        _messageView.ClientBounds = new TelvarenRectangleF(
          rect.X + 1, 
          rect.Y,
          rect.SizeX - 2, 
          rect.SizeY);
        format = new TelvarenDrawingFormat(
          new TelvarenStringFormat(
            TelvarenHorizontalAlignment.Left, 
            TelvarenVerticalAlignment.Top,
            TelvarenStringFormatFlags.None),
          format.Font,
          TelvarenColors.Black,
          TelvarenColors.Empty);
        _messageView.DrawingFormat = format;

        // The area under the name row is split into thirds. The job name takes the first third,
        // and InternalDraw stacks the state row and the level row beneath it at the same height.
        // With 90 units left each row is 30.
        rect.SizeY = (float) Math.Floor(rect.SizeY / 3);

        // The format here is the message format built above, so the job name is drawn in black,
        // not in the view's foreground.
        _jobNameView.DrawingFormat = new TelvarenDrawingFormat(
          centerFormat,
          format.Font, 
          format.Foreground, 
          TelvarenColors.Empty);
        _jobNameView.ClientBounds = new TelvarenRectangleF(
          rect.X + 1, 
          rect.Y + 1,
          rect.SizeX - 2, 
          rect.SizeY);
        _jobNameView.AutoScrollInterval = 250;
        _jobNameView.AutoScrollDwell = 10;
      }
      finally
      {
        EndUpdate();
      }
    }
    protected override void PaintViewBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface, ITelvarenBrush backBrush)
    {
      base.PaintViewBackground(bounds, sourceOffset, surface, backBrush);

      // get our current bounds
      var rect = ClientBounds; 

      // give ourselves room at the top for our system name
      float systemNameHeight = surface.MeasureString("Typical", DrawingFormat.Font).Y;
      float systemNameRowHeight = systemNameHeight + (Border.Margin * 4);

      // The corner radius follows the border thickness, less three; Math.Max keeps it at zero for
      // borders of three or less. With Border.Size 8 it is 5.
      int cornerRadius = Math.Max(0, Border.Size - 3);

      var lightGrayBrush = TelvarenBrushes.LightGray;

      var format = GetDrawingFormat();

      try
      {
        // The background is built once per size and reused on every paint; Refresh is what
        // discards it, so a resize or a border change shows the old image until Refresh is called.
        if (_bgImage == null)
        {
          // create the background image
          _bgImage = new TelvarenImage(new TelvarenVector2((int)ClientBounds.SizeX, (int)ClientBounds.SizeY), TelvarenPixelFormat.RGB);
          using (ITelvarenSurface s = TelvarenDrawing.CreateSurface(_bgImage))
          {

            // Paints the base background into the cached image's own surface at its buffer origin,
            // so the cache holds the full composed background and later frames only blit it.
            PaintViewBackground((TelvarenRectangleF)_bgImage.BufferBounds, TelvarenVector2F.Empty, s);
            rect.Shrink(Border.IndentSize);


            using (ITelvarenBrush backBrush2 = TelvarenBrush.Get(new TelvarenColor(222, 204, 106)))
            {
              DrawControlBody(s, rect, backBrush2, Border.Inset, false, true, false);

              // draw the outside edge
              rect.Shrink(1);

              // Border.Size is shrunk by one only around this call so the outer edge is drawn
              // thinner; it is restored right after, so Border keeps its value once the block
              // exits normally.
              this.Border.Size -= 1;
              DrawControlBody(s, rect, backBrush2, !Border.Inset, false, false, false);
              this.Border.Size += 1;
              
              rect.Shrink(2);
            }
            using (var cornerBrush = TelvarenBrush.Get(format.Background))
            {
              s.FillRoundRectangle(cornerBrush, rect, new TelvarenVector2F(cornerRadius, cornerRadius));
            }
            rect.Shrink(Border.Margin);

            // The system name row is skipped here with the same height formula SetupIndicators
            // uses, so the lower panel lines up with the child views placed there.
            rect.Y += systemNameRowHeight;
            rect.SizeY -= systemNameRowHeight;

            using (var back2brush = TelvarenBrush.Get(new TelvarenColor(254, 238, 217)))
            {
              DrawControlBody(s, rect, back2brush, Border.Inset, false, true, false);
            }

            rect.Shrink(3);

            // Border.Size is lowered by three only for this inner panel and restored right after;
            // an exception between the two leaves it lowered.
            this.Border.Size -= 3;
            this.DrawControlBody(s, rect, lightGrayBrush, !Border.Inset, true, false, false);
            this.Border.Size += 3;
          }
        }
      }
      catch (Exception ex)
      {
        TelvarenTrace.TraceWarning("Unable to create system status background image:" + ex.Message);
        _bgImage = null;
      }

      // get our current bounds
      rect = ClientBounds; 

      // PAINT IT NOW
      if (_bgImage != null)
      {
        surface.DrawImage(_bgImage, rect, (TelvarenRectangleF)_bgImage.BufferBounds);
      }
    }
    /// <summary>
    /// Draws the control within the specified surface using the drawing device context.  This function is called
    /// after the surface has been clipped to only include the relevant regions.
    /// </summary>
    /// <param name="surface">The surface to draw within.</param>
    protected override void InternalDraw(ITelvarenSurface surface)
    {
      // GET THE BACKGROUND AS THE GENERATED VIEW
      this.PaintViewBackground(this.ClientBounds, TelvarenVector2F.Empty, surface);

      // now draw our child views
      DrawViews(surface);

      // The state and level rows are drawn only when no message is shown, matching which child
      // view Message makes visible.
      if (Message == null)
      {
        // draw the items from top to bottom, below the job name
        var rect = _jobNameView.ClientBounds;
        // Rows are stacked one job-name height apart, starting right under the job name.
        rect.Y += rect.SizeY;

        // first item is the system state
        DrawSystemState(surface, rect);
        rect.Y += rect.SizeY;

        // next item is the status level
        DrawStatusLevel(surface, rect);
      }
    }

    /// <summary>
    /// Draws the system state into the surface and the specified rectangle.
    /// </summary>
    private void DrawSystemState(ITelvarenSurface surface, TelvarenRectangleF rect)
    {
      // get the appropriate image and string
      var state = this.SystemState;
      var stateText = TelvarenDrawing.GetStateText(state);
      if (!string.IsNullOrEmpty(stateText))
      {
        ITelvarenBrush foreBrush = null;

        var img = TelvarenDrawing.GetStateImage(state, (int)rect.SizeY);

        // The flag tests come first, so any state carrying Online, Warning or Offline is coloured
        // by that flag. The exact-value tests only apply when none of these flags is set.
        if ((state & TelvarenSystemState.Online) != 0) { foreBrush = TelvarenBrushes.Blue; }
        else if ((state & TelvarenSystemState.Warning) != 0) { foreBrush = TelvarenBrushes.Yellow; }
        else if ((state & TelvarenSystemState.Offline) != 0) { foreBrush = TelvarenBrushes.Blue; }
        else if (state == TelvarenSystemState.Faulted) { foreBrush = TelvarenBrushes.DarkRed; }
        else if (state == TelvarenSystemState.Ready) { foreBrush = TelvarenBrushes.Red; }
        else if (state == TelvarenSystemState.Running) { foreBrush = TelvarenBrushes.DarkGreen; }
        else { foreBrush = TelvarenBrushes.Black; }

        ITelvarenBrush backBrush;

        var color = TelvarenColors.LightGray;
        // The background is light gray merged toward the text colour, so each row gets a pale tint
        // of its own colour.
        backBrush = TelvarenBrush.Get(color.Merge(foreBrush.Color, 5));

        try
        {
          // draw a nice big rounded area for it to reside within
          TelvarenDrawing.Draw3DRoundRectangle(surface, rect, 2, 3, backBrush.Color, false, true, false, false);

          // The text and the icon are inset by 2 on each side to stay inside the rounded frame.
          rect.X += 2;
          rect.SizeX -= 4;

          var format = GetDrawingFormat();

          ITelvarenImage fakeMnemonicImage = null;

          // render using that image as the background
          TelvarenDrawing.DrawFormattedText(
            surface,
            stateText,
            format.Font,
            rect,
            foreBrush,
            backBrush,
            this.HorizontalContentAlignment,
            this.VerticalContentAlignment,
            this.Border.Margin,
            TelvarenDecoration.Default,
            false,
            ref fakeMnemonicImage,
            TelvarenColors.Empty);

          TelvarenDrawing.DrawImage(surface, img, rect, TelvarenAlignment.Right, this.Border.Margin);
        }
        finally
        {
          // backBrush is always assigned before the try block, so this check never fails here.
          if (backBrush != null)
          {
            backBrush.Dispose();
          }
        }
      }
    }
    /// <summary>
    /// Draws the system status level into the surface and the specified rectangle.
    /// </summary>
    private void DrawStatusLevel(ITelvarenSurface surface, TelvarenRectangleF rect)
    {
      // get the appropriate image and string
      var level = this.StatusLevel;
      var statusText = TelvarenDrawing.GetStatusText(this.StatusLevelStyle, level);
      if (!string.IsNullOrEmpty(statusText))
      {
        var img = TelvarenDrawing.GetStatusImage(this.StatusLevelStyle, level, (int)rect.SizeY);

        ITelvarenBrush foreBrush = null;
        // A level not listed here leaves foreBrush null, and the next use of foreBrush.Color then
        // throws.
        switch (level)
        {
          case TelvarenStatusLevel.Good:
            foreBrush = TelvarenBrushes.DarkGreen;
            break;
          case TelvarenStatusLevel.Warning:
            foreBrush = TelvarenBrushes.Yellow;
            break;
          case TelvarenStatusLevel.Error:
            foreBrush = TelvarenBrushes.Red;
            break;
          case TelvarenStatusLevel.None:
            foreBrush = TelvarenBrushes.DarkGray;
            break;
        }

        ITelvarenBrush backBrush;

        var color = TelvarenColors.LightGray;
        // The background brush is created here and disposed in finally. The foreground brushes
        // come from TelvarenBrushes and are not disposed.
        backBrush = TelvarenBrush.Get(color.Merge(foreBrush.Color, 5));

        try
        {
          // draw a nice big rounded area for it to reside within
          TelvarenDrawing.Draw3DRoundRectangle(surface, rect, 2, 3, backBrush.Color, false, true, false, false);

          rect.X += 2;
          rect.SizeX -= 4;

          var format = GetDrawingFormat();

          ITelvarenImage fakeMnemonicImage = null;

          // render using that image as the background
          TelvarenDrawing.DrawFormattedText(
            surface,
            statusText,
            format.Font,
            rect,
            foreBrush,
            backBrush,
            this.HorizontalContentAlignment,
            this.VerticalContentAlignment,
            this.Border.Margin,
            TelvarenDecoration.Default,
            false,
            ref fakeMnemonicImage,
            TelvarenColors.Empty);

          TelvarenDrawing.DrawImage(surface, img, rect, TelvarenAlignment.Right, Border.Margin);

          rect.X -= 2;
          rect.SizeX += 4;
        }
        finally
        {
          if (backBrush != null)
          {
            backBrush.Dispose();
          }
        }
      }
    }
    #endregion
  }
}
