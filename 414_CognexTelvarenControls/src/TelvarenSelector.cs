/*
 * Draws a row or column of push buttons, one per entry in Choices, and tracks which one is
 * selected. A single entry becomes one button that cycles through the selection indices on each
 * press. Mouse presses go through InternalMouseDown, which may wait for operator authorization,
 * then DoPress, which hit-tests with GetButtonRectangle and sets SelectedIndex, raising
 * SelectedIndexChanged and repainting. OnPaint builds its brushes lazily from the color properties
 * and caches them in fields. Each color setter disposes the cached brushes that depend on it so
 * the next paint rebuilds them, and Dispose releases whatever is still cached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;



namespace Cognex.Telvaren.Controls
{
	#region TelvarenSelector Class

	public class TelvarenSelector : TelvarenControl
	{

    #region Class Variables

    /// <summary>
    /// Number of equal slots the client area is split into and the exclusive upper bound on
    /// SelectedIndex; it is kept separately from the number of Choices and need not match it.
    /// </summary>
    private int _maxSelections = 2;
    private int _selectedIndex;
    private Color _buttonBackColor = Color.Gray;
    private Color _buttonSelectedBackColor = Color.DarkGray;
    private Color _buttonSelectedForeColor = Color.White;
    private bool _renderVertical;
    /// <summary>
    /// Starts with one default option, so a new control renders as a single cycling button and
    /// SingleButton is true.
    /// </summary>
    private TelvarenSelectionOption[] _choices = new TelvarenSelectionOption[] { new TelvarenSelectionOption() };
    /// <summary>
    /// Brushes are built on first paint from the color properties and kept until a color setter or
    /// Dispose releases them; null means OnPaint rebuilds that brush.
    /// </summary>
    private ITelvarenBrush _telvarenSelectedForeBrush;
    private ITelvarenBrush _telvarenButtonBackBrush;
    private ITelvarenBrush _telvarenSelectedButtonBackBrush;
    private ITelvarenBrush _telvarenDisabledButtonBackBrush;
    private ITelvarenBrush _telvarenDisabledSelectedButtonBackBrush;
    private IContainer components;

    #endregion

    // Summary:
    //     Occurs when the TelvarenSelector selection changes.
    public event EventHandler SelectedIndexChanged;

    #region Constructor

    public TelvarenSelector()
		{
			InitializeComponent();
		}

    #endregion

    #region Cleanup

    /// <summary>
    /// The cached brushes are released whether or not disposing is true, and each field is nulled
    /// so a later paint rebuilds it rather than reusing a disposed brush; only the designer
    /// container depends on disposing.
    /// </summary>
    protected override void Dispose( bool disposing )
		{
      if (_telvarenSelectedForeBrush != null)
      {
        _telvarenSelectedForeBrush.Dispose();
        _telvarenSelectedForeBrush = null;
      }
      if (_telvarenButtonBackBrush != null)
      {
        _telvarenButtonBackBrush.Dispose();
        _telvarenButtonBackBrush = null;
      }
      if (_telvarenSelectedButtonBackBrush != null)
      {
        _telvarenSelectedButtonBackBrush.Dispose();
        _telvarenSelectedButtonBackBrush = null;
      }
      if (_telvarenDisabledButtonBackBrush != null)
      {
        _telvarenDisabledButtonBackBrush.Dispose();
        _telvarenDisabledButtonBackBrush = null;
      }
      if (_telvarenDisabledSelectedButtonBackBrush != null)
      {
        _telvarenDisabledSelectedButtonBackBrush.Dispose();
        _telvarenDisabledSelectedButtonBackBrush = null;
      }
      if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

    #region Properties for Component Designer

    [Category("Appearance")]
    [Description("Designates whether or not the control should be rendered as a single button or an array of buttons.")]
    public bool SingleButton { get { return Choices.Length == 1; } }

    [Category("Appearance")]
    [Description("Designates whether or not the control should be rendered as a vertical array of buttons.")]
    public bool RenderVertical
    {
      get { return _renderVertical; }
      set
      {
        if (_renderVertical != value)
        {
          _renderVertical = value;
          Invalidate();
        }
      }
    }

    [Category("Appearance")]
    [Description("The zero-based index that designate which item is currently selected.")]
    public int SelectedIndex
    {
      get { return _selectedIndex; }
      set
      {
        // Accepts -1 (nothing selected) up to MaxSelections - 1, checked against MaxSelections
        // rather than Choices.Length; out-of-range or unchanged values are ignored without raising
        // the event, and the event fires before the repaint request.
        if ((value >= -1) && (value < MaxSelections) && (_selectedIndex != value))
        {
          _selectedIndex = value;
          if (SelectedIndexChanged != null)
            SelectedIndexChanged(this, EventArgs.Empty);
          Invalidate();
        }
      }
    }

    [Browsable(false)]
    public int SelectedValue
    {
      get
      {
        // Any failure to read the current choice, such as index -1 or an index past the end of
        // Choices, yields -1 instead of throwing.
        try
        {
          return _choices[_selectedIndex].Value;
        }
        catch (Exception)
        {
          return -1;
        }
      }
      set
      {
        // Selects the first choice whose Value matches, through SelectedIndex so its range check
        // and event apply; if nothing matches, the selection is left as it was.
        for (int i = 0; i < _choices.Length; i++)
        {
          if (_choices[i].Value == value)
          {
            this.SelectedIndex = i;
            break;
          }
        }
      }
    }

    [Category("Appearance")]
    [Description("The maximum number of selections that will be made available by the control.")]
    public int MaxSelections
    {
      get { return _maxSelections; }
      set
      {
        // Zero and negative counts are ignored. Shrinking below the current selection pulls
        // SelectedIndex down to the new last slot, which raises SelectedIndexChanged; e.g. index 3
        // with MaxSelections set to 2 becomes 1.
        if ((value > 0) && (_maxSelections != value))
        {
          _maxSelections = value;
          if (_selectedIndex >= _maxSelections)
            SelectedIndex = _maxSelections - 1;
          Invalidate();
        }
      }
    }

    [Category("Appearance")]
    [Description("The array that holds the different available selections.")]
    public TelvarenSelectionOption[] Choices
    {
      get { return _choices; }
      set
      {
        if (_choices != value)
        {
          _choices = value;
        }
				// Repaints even when the same array is assigned again, so edits made to its
				// elements show up once it is reassigned.
				Invalidate();
			}
    }

    [Category("Appearance")]
    [Description("The number of selections that are currently available by the control.")]
    public int NumSelections
    {
      get
      {
        // Never less than 1; this is the count DoPress hit-tests over.
        return Math.Max(1, _choices.Length);
      }
    }

    [Category("Appearance")]
    [Description("The background color of each button (that is not selected).")]
    public Color ButtonBackColor
    {
      get { return _buttonBackColor; }
      set
      {
        if (_buttonBackColor != value)
        {
          _buttonBackColor = value;
          // Both the normal and the grayscale disabled back brush derive from this color, so both
          // are dropped for OnPaint to rebuild.
          if (_telvarenButtonBackBrush != null)
          {
            _telvarenButtonBackBrush.Dispose();
            _telvarenButtonBackBrush = null;
          }
          if (_telvarenDisabledButtonBackBrush != null)
          {
            _telvarenDisabledButtonBackBrush.Dispose();
            _telvarenDisabledButtonBackBrush = null;
          }
          Invalidate();
        }
      }
    }

    [Category("Appearance")]
    [Description("The background color of the selected button.")]
    public Color SelectedButtonBackColor
    {
      get { return _buttonSelectedBackColor; }
      set
      {
        if (_buttonSelectedBackColor != value)
        {
          _buttonSelectedBackColor = value;
          // Drops the enabled and the disabled selected-button brushes, since both are built from
          // this color.
          if (_telvarenSelectedButtonBackBrush != null)
          {
            _telvarenSelectedButtonBackBrush.Dispose();
            _telvarenSelectedButtonBackBrush = null;
          }
          if (_telvarenDisabledSelectedButtonBackBrush != null)
          {
            _telvarenDisabledSelectedButtonBackBrush.Dispose();
            _telvarenDisabledSelectedButtonBackBrush = null;
          }
          Invalidate();
        }
      }
    }

    [Category("Appearance")]
    [Description("The foreground color of the selected button.")]
    public Color SelectedButtonForeColor
    {
      get { return _buttonSelectedForeColor; }
      set
      {
        if (_buttonSelectedForeColor != value)
        {
          _buttonSelectedForeColor = value;
          // Only this brush uses the selected foreground color; OnPaint rebuilds it on the next
          // enabled paint.
          if (_telvarenSelectedForeBrush != null)
          {
            _telvarenSelectedForeBrush.Dispose();
            _telvarenSelectedForeBrush = null;
          }
          Invalidate();
        }
      }
    }
    #endregion

    #region Rendering

    protected override void OnPaint(ITelvarenSurface surface)
    {
      // Buttons are laid out inside the client rectangle after removing the indent border, the
      // same area GetButtonRectangle divides.
      TelvarenRectangleF telvarenRect = TelvarenClientRect;

      DrawIndent(surface, telvarenRect);

      telvarenRect.Shrink(Border.IndentSize);

      // The normal back brush is built in both states because the single-button text draw passes
      // it when enabled; the selected and foreground brushes are built only while enabled, the
      // grayscale pair only while disabled.
      if (_telvarenButtonBackBrush == null)
        _telvarenButtonBackBrush = TelvarenBrush.Get(new TelvarenColor(ButtonBackColor.ToArgb()));

      if (Enabled)
      {
        if (_telvarenSelectedButtonBackBrush == null)
          _telvarenSelectedButtonBackBrush = TelvarenBrush.Get(new TelvarenColor(SelectedButtonBackColor.ToArgb()));
        if (_telvarenSelectedForeBrush == null)
          _telvarenSelectedForeBrush = TelvarenBrush.Get(new TelvarenColor(SelectedButtonForeColor.ToArgb()));
      }
      else
      {
        if (_telvarenDisabledButtonBackBrush == null)
          _telvarenDisabledButtonBackBrush = TelvarenBrush.Get(new TelvarenColor(ButtonBackColor.ToArgb()).Grayscale);
        if (_telvarenDisabledSelectedButtonBackBrush == null)
          _telvarenDisabledSelectedButtonBackBrush = TelvarenBrush.Get(new TelvarenColor(SelectedButtonBackColor.ToArgb()).Grayscale);
      }
      
      if (Choices.Length == 1)
      {
        TelvarenRectangleF r = GetButtonRectangle(0);
        ITelvarenImage icon = Choices[0].TelvarenImage;

        if (_selectedIndex == 0)
        {
          // Inset is switched on only for the selected body and reset right after, so later draws,
          // including the base paint, get the raised look.
          Border.Inset = true;
          DrawControlBody(surface, r, Enabled ? _telvarenSelectedButtonBackBrush : _telvarenDisabledSelectedButtonBackBrush);
          Border.Inset = false;
        }
        else
        {
          DrawControlBody(surface, r, Enabled ? _telvarenButtonBackBrush : _telvarenDisabledButtonBackBrush);
        }

        // Text and icon are placed inside the button border.
        r.Shrink(Border.Size);

        // Single-button text always uses the selected foreground brush while enabled, whether or
        // not index 0 is selected.
        if (Choices[0].Text.Length > 0)
        {
          DrawControlText(surface, Choices[0].Text, ComputeTextRect(r, icon), TextDecoration.DropShadow, Enabled ? _telvarenSelectedForeBrush : TelvarenDisabledBrush, Enabled ? _telvarenButtonBackBrush : _telvarenDisabledButtonBackBrush);
        }

        TelvarenDrawing.DrawImage(surface, icon, r, this.ImageAlign, Border.Margin);
      }
      else
      {
        // One button is drawn per choice, while the slot sizes come from MaxSelections, so with
        // fewer choices than MaxSelections the remaining slots get no button.
        for (int i = 0; i < Choices.Length; i++)
        {
          TelvarenRectangleF r = GetButtonRectangle(i);

          if (i == _selectedIndex)
          {
            Border.Inset = true;
            DrawControlBody(surface, r, Enabled ? _telvarenSelectedButtonBackBrush : _telvarenDisabledSelectedButtonBackBrush);
            Border.Inset = false;
          }
          else
          {
            DrawControlBody(surface, r, Enabled ? _telvarenButtonBackBrush : _telvarenDisabledButtonBackBrush);
  
          }

          // Shifts the selected button's content one pixel right and down so it reads as pressed.
          if (i == _selectedIndex)
          {
            r.X += 1;
            r.Y += 1;
          }

          r.Shrink(Border.Size);

          ITelvarenImage icon = Choices[i].TelvarenImage;

          if (Choices[i].Text.Length > 0)
          {
            // Unselected buttons use the control's normal foreground brush, and the last argument
            // is null here, unlike the single-button text draw.
            DrawControlText(surface, Choices[i].Text, ComputeTextRect(r, icon), TextDecoration.DropShadow, Enabled ? ((i == _selectedIndex) ? _telvarenSelectedForeBrush : this.TelvarenForeBrush) : TelvarenDisabledBrush, null);
          }

          TelvarenDrawing.DrawImage(surface, icon, r, this.ImageAlign, Border.Margin);
        }
      }

      base.OnPaint(surface);
      return;
    }
    #endregion

    #region Helper Methods

    /// <summary>
    /// Splits the indent-reduced client area into MaxSelections equal slots along one axis. Each
    /// edge is rounded from its cumulative position rather than rounding the size, so neighbours
    /// share edges and the sizes add up to the full extent; e.g. width 100 with 3 slots gives X
    /// 0/33/67 and widths 33/34/33. Slots are computed from zero, then offset by the original X or
    /// Y.
    /// </summary>
    internal TelvarenRectangleF GetButtonRectangle(int index)
    {
      TelvarenRectangleF telvarenRect = TelvarenClientRect;

      telvarenRect.Shrink(Border.IndentSize);

      float nButtons = Math.Max(1, MaxSelections);

      if (_renderVertical)
      {
        float yOriginal = telvarenRect.Y;
        float yBeforeAdjust = telvarenRect.SizeY;
        telvarenRect.Y = (float)Math.Round((yBeforeAdjust * index) / nButtons);
        telvarenRect.SizeY = (float)Math.Round((yBeforeAdjust * (index + 1)) / nButtons) - telvarenRect.Y;
        telvarenRect.Y = telvarenRect.Y + yOriginal;
      }
      else
      {
        float xOriginal = telvarenRect.X;
        float xBeforeAdjust = telvarenRect.SizeX;
        telvarenRect.X = (float)Math.Round((xBeforeAdjust * index) / nButtons);
        telvarenRect.SizeX = (float)Math.Round((xBeforeAdjust * (index + 1)) / nButtons) - telvarenRect.X;
        telvarenRect.X = telvarenRect.X + xOriginal;
      }

      return telvarenRect;
    }

    #endregion

    #region Mouse Down

    protected override void InternalMouseDown(MouseEventArgs e)
    {
      // For a secured control with a logon service and no operator logged on, the press is
      // deferred: DoPress runs only inside the authorization callback when it reports go-ahead.
      // Without a logon service the press goes straight through.
      if (Secured)
      {
        ITelvarenLogonService logonService = ((Cognex.Telvaren.ComponentModel.ITelvarenServiceProvider)this).GetService(typeof(ITelvarenLogonService)) as ITelvarenLogonService;
        if ((logonService != null) && (!logonService.OperatorIsLoggedOn))
        {
          logonService.RequestAuthorization(
            delegate(bool bGoAhead)
            {
              if (bGoAhead)
                DoPress(e);
            });
          return;
        }
      }
      DoPress(e);
    }

    /// <summary>
    /// A single button cycles the index and wraps, e.g. with MaxSelections 3: 0, 1, 2, 0, and from
    /// -1 it goes to 0. Otherwise the first slot containing the click becomes selected, and a click
    /// outside every slot is passed on to the base handler.
    /// </summary>
    private void DoPress(MouseEventArgs e)
    {
      if (SingleButton)
      {
        int selectedIndex = _selectedIndex;
        selectedIndex++;
        if (selectedIndex >= MaxSelections)
          selectedIndex = 0;
        this.SelectedIndex = selectedIndex;
      }
      else
      {
        for (int i = 0; i < NumSelections; i++)
        {
          if (GetButtonRectangle(i).Contains(e.X, e.Y))
          {
            SelectedIndex = i;
            return;
          }
        }

        base.InternalMouseDown(e);
      }
    }

    /// <summary>
    /// If an icon is given, adjust the rectangle for the text accordingly
    /// </summary>
    private TelvarenRectangleF ComputeTextRect(TelvarenRectangleF rect, ITelvarenImage icon)
    {
      // Without an icon the text gets the whole rectangle minus the margin.
      if (icon == null)
      {
        TelvarenRectangleF r = rect;
        r.Shrink(Border.Margin);
        return r;
      }

      TelvarenRectangleF result = rect;

      // Space reserved for the icon is its size plus a margin on each side; e.g. a 16-pixel icon
      // with margin 2 takes 20 pixels.
      float xSpace = icon.Bounds.SizeX + 2 * Border.Margin;
      float ySpace = icon.Bounds.SizeY + 2 * Border.Margin;

      // Alignments not listed, such as MiddleCenter, leave the text rectangle unchanged, so text
      // and icon share the same area.
      switch (ImageAlign)
      {
          case (TelvarenAlignment.TopLeft):
          case (TelvarenAlignment.MiddleLeft):
          case (TelvarenAlignment.BottomLeft):
              // Adjust the rectangle for the text to the right of the icon
              result.X += xSpace;
              result.SizeX -= xSpace;
              break;

          case (TelvarenAlignment.TopRight):
          case (TelvarenAlignment.MiddleRight):
          case (TelvarenAlignment.BottomRight):
              // Adjust the rectangle for the text to the left of the icon
              result.SizeX -= xSpace;
              break;

          case (TelvarenAlignment.BottomCenter):
              // Adjust the rectangle for the text above the icon
              result.SizeY -= ySpace;
              break;

          case (TelvarenAlignment.TopCenter):
              // Adjust the rectangle for the text below the icon
              result.Y += ySpace;
              result.SizeY -= ySpace;
              break;
      }

      // Clipping to the original rectangle keeps the result inside the button when the reserved
      // icon space is larger than the button.
      return TelvarenRectangleF.Intersect(rect, result);
    }
    #endregion

    #region UIA support
    public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
    {
      // Created on first access and cached in _provider for later calls.
      get {return _provider ?? ( _provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenSelectorProvider")); }
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Creates the container that Dispose releases when disposing is true.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }

    #endregion

  }
	#endregion
}
