/*
 * Shows an ITelvarenView on a full screen and lets the user adjust the selected editable graphic
 * handle with nudge buttons, numeric editors and keys, then close the screen with one of a
 * configurable set of dialog results. Show creates the screen, subscribes it to the view's
 * Disposed event, runs InitializeView and passes it to the container. InitializeView finds the
 * first graphics view, hooks the selection-change and handle-moved events, then ShowButtons
 * rebuilds the button column and UpdateControls enables or disables OK. A static list of live
 * screens lets Cancel and SetButtons reach open screens from elsewhere; the constructor adds to it
 * and Dispose removes from it. The pan/zoom state from before the first zoom-pan session is
 * restored when the screen closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.VisionView.Controls.Properties;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.ComponentModel.Implementation;
using Image = System.Drawing.Image;

namespace Cognex.Telvaren.VisionView.Controls {

  public class TelvarenViewEditScreen : TelvarenScreen {

    #region fields
    /// <summary>
    /// Vertical gap in pixels between stacked dialog buttons, subtracted together with each
    /// button's height in AddButtonIfEnabled.
    /// </summary>
    private const int ButtonPadding = 2;

    /// <summary>
    /// Fallback icon for the next-handle button, used when no handle is active or when
    /// GetHandleIcon throws.
    /// </summary>
    private ITelvarenImage _defaultNextHandleIcon = TelvarenImage.CacheBitmap(Resources.NextHandle);

    /// <summary>
    /// Bit flags of dialog results; ShowButtons creates one button for each flag that is set.
    /// </summary>
    private TelvarenDialogResult _buttons;
    /// <summary>
    /// First graphics view found in the edited view tree; while it is null, the nudge controls are
    /// removed and OK is never gated.
    /// </summary>
    private TelvarenGraphicsView _graphicsView;
    /// <summary>
    /// Handle whose HandleMoved event this screen is subscribed to; it is swapped when the
    /// selection changes and unsubscribed in Dispose.
    /// </summary>
    private ITelvarenEditableGraphicHandle _activeHandle;
    /// <summary>
    /// Every screen from its constructor until its Dispose; it is static so Cancel and SetButtons
    /// can find open screens.
    /// </summary>
    private static List<TelvarenViewEditScreen> __activeInstances = new List<TelvarenViewEditScreen>();
    /// <summary>
    /// OK button of the current button set, or null when OK is not among _buttons; UpdateControls
    /// enables it only while the graphic lies inside the edit bounds.
    /// </summary>
    private TelvarenButton _btnOK;
    /// <summary>
    /// Zoom/pan state captured on the first zoom-pan session only, so later sessions cannot
    /// overwrite it; OnClosed restores it.
    /// </summary>
    private TelvarenZoomPanSettings[] _originalZoomPanSettings;
    /// <summary>
    /// Buttons created by AddButtonIfEnabled; each rebuild in ShowButtons disposes and clears them.
    /// </summary>
    private readonly List<TelvarenButton> _dynamicButtons = new List<TelvarenButton>();
    /// <summary>
    /// Parameters of the active handle; one entry drives nedFeedback1, and two or more drive
    /// nedFeedback2a and nedFeedback2b with only the first two used.
    /// </summary>
    private ITelvarenEditableNumber[] _activeHandleParameters;
    private ITelvarenView _view;
    /// <summary>
    /// Reference to the edited view, set in InitializeView and read for keystroke routing and for
    /// the zoom/pan screens.
    /// </summary>
    private TelvarenReferenceHandle<ITelvarenView> _editViewHandle = default(TelvarenReferenceHandle<ITelvarenView>);

    #endregion fields


    #region constructors
    /// <summary>
    /// Designer-usable constructor with no view, OK and Cancel buttons and no title.
    /// </summary>
    public TelvarenViewEditScreen() : this(null, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null) { }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="view">view to be edited</param>
    /// <param name="buttons">buttons to show</param>
    /// <param name="title">title to put in info area</param>
    TelvarenViewEditScreen(ITelvarenView view, TelvarenDialogResult buttons, string title) {
      // The title label is hidden when the title is null or empty; registering in
      // __activeInstances here is paired with the removal in Dispose.
      InitializeComponent();
      _view = view;
      lblPanelTitle.Text = title;
      lblPanelTitle.Visible = !String.IsNullOrEmpty(title);
      _buttons = buttons;
      __activeInstances.Add(this);
    }
    #endregion constructors


    #region public functions
    /// <summary>
    /// The view must not be null, because its Disposed event is subscribed before anything else;
    /// the subscription also comes before InitializeView, so the screen is already listening when
    /// setup runs.
    /// </summary>
    public static void Show(ITelvarenScreenContainer parent, ITelvarenView view, string title, TelvarenDialogResult buttons,
      TelvarenScreenClosedHandler onClosed) {
      var scr = new TelvarenViewEditScreen(view, buttons, title) {QuickTransition = true};
      view.Disposed += scr.ViewOnDisposed;
      scr.InitializeView(view);
      parent.ShowScreen(scr, onClosed);
    }

    // if the view being edited is disposed, close this screen with finish.
    internal void ViewOnDisposed(object sender, EventArgs eventArgs) {
      if (!IsClosed)
        Close(TelvarenDialogResult.Finish);
    }

    /// <summary>
    /// _graphicsView must be set before SelectedHandle is read, because that property goes through
    /// it, and ShowButtons also uses it to decide whether to keep the nudge group. The first handle
    /// gets FrameBounds, while later selections get EditBounds.
    /// </summary>
    void InitializeView(ITelvarenView view) {
      _editViewHandle.Set(view);
      telvarenViewControl1.View = view;
      _graphicsView = FindGraphicsView(view);  // first graphics view, if any
      _activeHandle = SelectedHandle;
      if (_activeHandle != null) {
        _activeHandle.HandleMoved += _activeHandle_HandleMoved;
        _activeHandleParameters = _activeHandle.GetParameters();
      }
      if (_graphicsView != null) {
        _graphicsView.SelectedHandleChanged += _graphicsView_SelectedHandleChanged;
        if (_activeHandle != null)
          _activeHandle.Bounds = _graphicsView.FrameBounds;
      }
      // add the buttons to the button area
      ShowButtons();
      UpdateControls();
    }

    /// <summary>
    /// Below 480 pixels of height, and only with a graphics view, OK and Cancel become 50x50
    /// icon-only squares at the bottom right. For example, a 300x400 group puts OK at (200,350) and
    /// Cancel at (250,350).
    /// </summary>
    protected override void OnResize(EventArgs e) {
      if (Height < 480 && _graphicsView != null) {
        foreach (TelvarenButton btn in _dynamicButtons) {
          if (btn.Name == "btnOK") {
            // The off-image label is reshaped only while OK still has its text, so repeated
            // resizes apply this once per button rebuild.
            if (btn.Text.Length > 0) {
              lblOffImage.Border = new TelvarenBorder(TelvarenBorderShape.Rectangle, TelvarenBorderEffect.Flat, 4, 1, 0, true);
              lblOffImage.Top = grpButtons.Bottom - 160;
              lblOffImage.Height = 112;
            }
            btn.Text = "";
            btn.ImageAlign = TelvarenAlignment.MiddleCenter;
            btn.Bounds = new System.Drawing.Rectangle(grpButtons.Width - 100, grpButtons.Height - 50, 50, 50);
          }
          if (btn.Name == "btnCancel") {
            btn.Text = "";
            btn.ImageAlign = TelvarenAlignment.MiddleCenter;
            btn.Bounds = new System.Drawing.Rectangle(grpButtons.Width - 50, grpButtons.Height - 50, 50, 50);
          }
        }
      }
      base.OnResize(e);
    }

    /// <summary>
    /// Iterates over a snapshot array so the instance list may change while each screen closes.
    /// </summary>
    public static void Cancel(TelvarenDialogResult result) {
      foreach (TelvarenViewEditScreen screen in __activeInstances.ToArray()) {
        screen.Close(result);
      }
    }
    
    /// <summary>
    /// Pan/zoom is restored before the base close logic runs.
    /// </summary>
    protected override void OnClosed() {
      RestoreOriginalPanZoomSettings();
      base.OnClosed();
    }

    protected override
      void Dispose(bool disposing) {
      // Unhooks the graphics-view and handle events so those objects stop calling into a disposed
      // screen. btnZero is the template for dynamic buttons and is disposed here because
      // ShowButtons clears it from the group.
      if (disposing) {
        try {
          if (components != null) components.Dispose();
          if (_graphicsView != null) {
            _graphicsView.SelectedHandleChanged -= _graphicsView_SelectedHandleChanged;
            _graphicsView = null;
          }
          if (_activeHandle != null) {
            _activeHandle.HandleMoved -= _activeHandle_HandleMoved;
            _activeHandle = null;
          }
          if (btnZero != null) {
            btnZero.Dispose();
            btnZero = null;
          }
          // The Disposed unsubscribe runs only while this screen is still listed, so a second
          // Dispose skips it. Failures are logged and base.Dispose still runs.
          if (__activeInstances.Contains(this)) {
            __activeInstances.Remove(this);
            if (_view != null)
              _view.Disposed -= ViewOnDisposed;
          }
        } catch (Exception ex) {
          TelvarenApplication.LogCriticalException("TelvarenViewEditScreen.Dispose", ex);
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Unsubscribes the old handle first, so moves on a handle that is no longer selected stop
    /// refreshing this screen. It then re-reads the selection, sizes the new handle to EditBounds,
    /// and refreshes the nudge buttons before the OK gate.
    /// </summary>
    void _graphicsView_SelectedHandleChanged(object sender, EventArgs e) {
      if (_activeHandle != null) {
        _activeHandle.HandleMoved -= _activeHandle_HandleMoved;
        _activeHandleParameters = null;
      }
      _activeHandle = SelectedHandle;
      if (_activeHandle != null) {
        _activeHandle.HandleMoved += _activeHandle_HandleMoved;
        _activeHandle.Bounds = _graphicsView.EditBounds;
        _activeHandleParameters = _activeHandle.GetParameters();
      }
      UpdateNudgeButtons();
      UpdateControls();
    }

    /// <summary>
    /// Every move re-reads the handle's parameters into the editors and re-evaluates the OK gate.
    /// </summary>
    void _activeHandle_HandleMoved(object sender, EventArgs e) {
      UpdateFeedback();
    }

    TelvarenDialogResult Buttons {
      get { return _buttons; }
      // The button column is rebuilt only when the flags actually change.
      set {
        if (_buttons != value) {
          _buttons = value;
          ShowButtons();
        }
      }
    }

    /// <summary>
    /// Finds the first screen whose edited view is the same object as item, by reference
    /// comparison; if there is none, it does nothing.
    /// </summary>
    public static void SetButtons(object item, TelvarenDialogResult buttons) {
      var screen =
        __activeInstances.Find(scr => scr._view == item);
      if (screen == null) return;
      screen.Buttons = buttons;
    }

    #endregion public functions

    #region private functions
    private void ShowButtons() {
      // Buttons stack upward from the bottom of grpButtons. Clearing Controls also removes the
      // designer children, so the ones still needed are added back below.
      if (IsDisposed) return;
      try {
        int bottom = grpButtons.Height;
        grpButtons.Controls.Clear();
        foreach (TelvarenButton control in _dynamicButtons) {
          control.Dispose();
        }
        _dynamicButtons.Clear();
        // add group boxes with buttons for nudging
        if (_graphicsView != null) {
          if (grpNudgeButtons != null) grpButtons.Controls.Add(grpNudgeButtons);
          if (lblOffImage != null) grpButtons.Controls.Add(lblOffImage);
          if (lblPanelTitle != null) {
            lblPanelTitle.Dispose();
            lblPanelTitle = null;
          }
        } else {
          if (grpNudgeButtons != null) {
            grpNudgeButtons.Dispose();
            grpNudgeButtons = null;
          }
          if (lblOffImage != null) {
            lblOffImage.Dispose();
            lblOffImage = null;
          }
          if (lblPanelTitle != null && !String.IsNullOrEmpty(lblPanelTitle.Text))
            grpButtons.Controls.Add(lblPanelTitle);
          else if (lblPanelTitle != null) {
            lblPanelTitle.Dispose();
            lblPanelTitle = null;
          }
        }
        // Reset so that a button set without OK leaves no stale, disposed OK button for
        // UpdateControls to enable.
        _btnOK = null;

        // add the buttons to the button area
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.Cancel, Strings.Cancel, Resources.XMark);
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.Abort, Strings.Abort, Resources.XMark );
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.OK, Strings.OK, Resources.CheckMark );
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.No, Strings.No, Resources.XMark );
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.Yes, Strings.Yes, Resources.CheckMark );
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.Finish, Strings.Finish, Resources.CheckMark );
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.Ignore, Strings.Ignore, Resources.XMark );
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.Menu, Strings.Menu, Resources.arrowMenu );
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.Next, Strings.Next, Resources.arrowNext );
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.Back, Strings.Back, Resources.arrowPrevious );
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.Retry, Strings.Retry, Resources.Refresh );
        AddButtonIfEnabled(ref bottom, TelvarenDialogResult.Authorize, Strings.Authorize, Resources.CheckMark);
        UpdateNudgeButtons();
        UpdateControls();
      } catch (Exception ex) {
        TelvarenApplication.LogCriticalException("ShowButtons", ex);
      }
    }

    void UpdateNudgeButtons() {
      // Returns when the nudge group was disposed because no graphics view exists.
      if (grpNudgeButtons == null) return;

      // update the textual and graphic contents of the 'next handle' button
      if (_activeHandle != null) {
        btnNextHandle.Text = _activeHandle.DisplayName;
        try {
          // show an icon representing the active handle
          btnNextHandle.TelvarenButtonImage = _graphicsView.GetHandleIcon(_activeHandle.ChangeMode, new TelvarenColor(255, 182, 16));
        } catch {
          btnNextHandle.TelvarenButtonImage = _defaultNextHandleIcon;
        }
      } else {
        btnNextHandle.Text = Strings.SelectHandle;
        btnNextHandle.TelvarenButtonImage = _defaultNextHandleIcon;
      }

      // With no active handle no directions are offered, so every nudge button below is hidden and
      // disabled.
      TelvarenCardinalDirections dir = _activeHandle != null ? _activeHandle.NudgeDirections : TelvarenCardinalDirections.None;
      grpNudgeButtons.Enabled = grpNudgeButtons.Visible = _graphicsView != null;
      // With no directions, the zoom-pan button moves up to the top row. Otherwise it sits below
      // nedFeedback1, with the same gap that separates the NW row from the W row.
      if (dir == TelvarenCardinalDirections.None)
        btnZoomPan.Top = btnNudgeNW.Top;
      else
        btnZoomPan.Top = nedFeedback1.Bottom + btnNudgeW.Top - btnNudgeNW.Bottom;
      // Shrinks or grows the group to end at the zoom-pan button plus the border thickness.
      grpNudgeButtons.Height = btnZoomPan.Bottom + grpNudgeButtons.Border.TotalSize;
      // Each nudge button is shown and enabled only when its direction flag is in the handle's
      // NudgeDirections.
      btnNudgeNW.Enabled = btnNudgeNW.Visible = (dir & TelvarenCardinalDirections.NorthWest) != 0;
      btnNudgeN.Enabled = btnNudgeN.Visible = (dir & TelvarenCardinalDirections.North) != 0;
      btnNudgeNE.Enabled = btnNudgeNE.Visible = (dir & TelvarenCardinalDirections.NorthEast) != 0;
      btnNudgeE.Enabled = btnNudgeE.Visible = (dir & TelvarenCardinalDirections.East) != 0;
      btnNudgeSE.Enabled = btnNudgeSE.Visible = (dir & TelvarenCardinalDirections.SouthEast) != 0;
      btnNudgeS.Enabled = btnNudgeS.Visible = (dir & TelvarenCardinalDirections.South) != 0;
      btnNudgeSW.Enabled = btnNudgeSW.Visible = (dir & TelvarenCardinalDirections.SouthWest) != 0;
      btnNudgeW.Enabled = btnNudgeW.Visible = (dir & TelvarenCardinalDirections.West) != 0;
      btnNudgeCW.Enabled = btnNudgeCW.Visible = (dir & TelvarenCardinalDirections.Clockwise) != 0;
      btnNudgeCCW.Enabled = btnNudgeCCW.Visible = (dir & TelvarenCardinalDirections.CounterClockwise) != 0;
      btnNudgeBendDown.Enabled = btnNudgeBendDown.Visible = (dir & TelvarenCardinalDirections.BendDown) != 0;
      btnNudgeBendUp.Enabled = btnNudgeBendUp.Visible= (dir & TelvarenCardinalDirections.BendUp) != 0;
      btnNudgeInc.Enabled = btnNudgeInc.Visible = (dir & TelvarenCardinalDirections.Inc) != 0;
      btnNudgeDec.Enabled = btnNudgeDec.Visible = (dir & TelvarenCardinalDirections.Dec) != 0;
      btnNudgeAction.Enabled = btnNudgeAction.Visible = (dir & TelvarenCardinalDirections.Action) != 0;

      // One parameter uses the single editor; two or more use the pair, and any parameters after
      // the second get no editor. With no parameters, all three editors are hidden.
      if (_activeHandleParameters !=null && _activeHandleParameters.Length > 0) {
        if (_activeHandleParameters.Length == 1) {
          SetupParameterButton(nedFeedback1, _activeHandleParameters[0]);
          SetupParameterButton(nedFeedback2a, null);
          SetupParameterButton(nedFeedback2b, null);
        } else {
          SetupParameterButton(nedFeedback1, null);
          SetupParameterButton(nedFeedback2a, _activeHandleParameters[0]);
          SetupParameterButton(nedFeedback2b, _activeHandleParameters[1]);
        }
      } else {
        SetupParameterButton(nedFeedback1, null);
        SetupParameterButton(nedFeedback2a, null);
        SetupParameterButton(nedFeedback2b, null);
      }
    }

    void UpdateFeedback() {
      // Parameters are fetched again on each call, so the editors follow the handle after every
      // move or edit. Only range and value are updated, and the prompt, decimals and step stay as
      // SetupParameterButton set them.
      _activeHandleParameters = _activeHandle != null ? _activeHandle.GetParameters() : null;
      if (_activeHandleParameters != null && _activeHandleParameters.Length > 0) {
        if (_activeHandleParameters.Length == 1) {
          nedFeedback1.SetRange(_activeHandleParameters[0].Minimum, _activeHandleParameters[0].Maximum);
          nedFeedback1.Value = _activeHandleParameters[0].Value;
        } else {
          nedFeedback2a.SetRange(_activeHandleParameters[0].Minimum, _activeHandleParameters[0].Maximum);
          nedFeedback2a.Value = _activeHandleParameters[0].Value;
          nedFeedback2b.SetRange(_activeHandleParameters[1].Minimum, _activeHandleParameters[1].Maximum);
          nedFeedback2b.Value = _activeHandleParameters[1].Value;
        }
      }
      UpdateControls();
    }

    /// <summary>
    /// A null parameter hides and disables the editor. Otherwise the editor takes on the
    /// parameter's prompt, precision, limits, step and current value.
    /// </summary>
    void SetupParameterButton(TelvarenEditNumberControl ned, ITelvarenEditableNumber num) {
        if (num == null) {
          ned.Visible = ned.Enabled = false;
          return;
        }
        ned.TextFormat = num.Prompt;
        ned.DecimalPlaces = num.DecimalPlaces;
        ned.SetRange(num.Minimum, num.Maximum);
        ned.StepSize = num.StepSize;
        ned.Value = num.Value;
        ned.Visible = ned.Enabled = true;
    }

    void AddButtonIfEnabled(ref int bottom, TelvarenDialogResult result, string text, System.Drawing.Bitmap image) {
      // A button is added only when every bit of result is set in _buttons.
      if ((_buttons & result) == result) {
        // Each button is built from btnZero, then placed above the previous one: with bottom 400
        // and a button height of 48, bottom becomes 350 and so does the top.
        TelvarenButton btn = new TelvarenButton(btnZero);
        // The Tag carries the dialog result that btn_Click and PressButton read back.
        btn.Tag = result;
        bottom -= (btn.Height + ButtonPadding);
        btn.Top = bottom;
        btn.Visible = true;
        btn.Text = text;
        btn.Image = image;
        btn.Click += btn_Click;
        // Names such as "btnOK" and "btnCancel" are what OnResize matches on.
        btn.Name = "btn" + result;
        if (result == TelvarenDialogResult.OK)
          _btnOK = btn;
        grpButtons.Controls.Add(btn);
        _dynamicButtons.Add(btn);
      }
    }

    /// <summary>
    /// Closes the screen with the dialog result stored in the clicked button's Tag.
    /// </summary>
    void btn_Click(object sender, EventArgs e) {
      Close((TelvarenDialogResult)((TelvarenButton)sender).Tag);
    }


    /// <summary>
    /// The screen's handle state changes only through the SelectedHandleChanged subscription, not
    /// in this handler.
    /// </summary>
    void btnNextHandle_Click(object sender, EventArgs e) {
      if (_graphicsView != null)
        _graphicsView.SelectNextVisibleHandle();
    }

    /// <summary>
    /// Each nudge click handler passes its single direction flag to NudgeActiveHandle.
    /// </summary>
    void btnNudgeNW_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.NorthWest);
    }

    void btnNudgeN_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.North);
    }

    void btnNudgeNE_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.NorthEast);
    }

    void btnNudgeE_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.East);
    }

    void btnNudgeSE_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.SouthEast);
    }

    void btnNudgeS_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.South);
    }

    void btnNudgeSW_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.SouthWest);
    }

    void btnNudgeW_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.West);
    }

    void btnNudgeCW_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.Clockwise);
    }

    void btnNudgeCCW_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.CounterClockwise);
    }

    void btnNudgeBendUp_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.BendUp);
    }

    void btnNudgeBendDown_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.BendDown);
    }

    void btnNudgeDec_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.Dec);
    }

    void btnNudgeInc_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.Inc);
    }

    void btnNudgeAction_Click(object sender, EventArgs e) {
      NudgeActiveHandle(TelvarenCardinalDirections.Action);
    }

    /// <summary>
    /// Depth-first search that returns the first graphics view in child order, descending into
    /// nested aggregate views; it returns null when the tree holds none.
    /// </summary>
    TelvarenGraphicsView FindGraphicsView(ITelvarenView view) {
      var graphicsView = view as TelvarenGraphicsView;
      if (graphicsView != null)
        return graphicsView;
      var aggregateView = view as TelvarenAggregateView;
      if (aggregateView != null) {
        foreach (ITelvarenView v in aggregateView.GetViews()) {
          var gv = v as TelvarenGraphicsView;
          if (gv != null)
            return gv;
          var av = v as TelvarenAggregateView;
          if (av != null) {
            TelvarenGraphicsView foundView = FindGraphicsView(av);
            if (foundView != null) return foundView;
          }
        }
      }
      return null;
    }

    ITelvarenEditableGraphicHandle SelectedHandle {
      // Null whenever no graphics view was found.
      get { return _graphicsView == null ? null : _graphicsView.SelectedHandle; }
    }

    /// <summary>
    /// Steps 1 unit, or 10 while Shift is held. Exceptions from Nudge are swallowed, including the
    /// one raised when no handle is active, and UpdateControls still runs afterwards.
    /// </summary>
    void NudgeActiveHandle(TelvarenCardinalDirections dir) {
      try {
        // move handle by one unit, or by ten units while shift is held
        _activeHandle.Nudge((ModifierKeys & Keys.Shift) == 0 ? 1 : 10, dir);
      } catch {
      } finally {
        UpdateControls();
      }
    }

    /// <summary>
    /// The gate is open when EditBounds is empty or fully contains the graphic's BoundingBox. For
    /// example, with bounds of 640x480 at the origin, a 100x50 box at (600,400) extends past the
    /// edge, so OK is disabled and the off-image warning shows.
    /// </summary>
    void UpdateControls() {
      if (IsDisposed) return;
      if (_graphicsView != null) {
        var editBounds = _graphicsView.EditBounds;
        var userGate = editBounds.IsEmpty || editBounds.Contains(_graphicsView.BoundingBox);
        if (_btnOK != null)
          _btnOK.Enabled = userGate;
        lblOffImage.Visible = !userGate;
        if (grpNudgeButtons != null) grpNudgeButtons.Visible = true;
      }
    }

    #endregion private functions

    #region Keystroke Handling
    /// <summary>
    /// Marks the key press handled only when HandleKeystroke acted on it; errors are logged.
    /// </summary>
    void scrn_KeyPressed(object sender, KeyPressEventArgs e) {
      try {
        e.Handled = HandleKeystroke(Keystroke(e));
      } catch (Exception ex) {
        TelvarenApplication.LogCriticalException("txtEntry_KeyPressed", ex);
      }
    }

    /// <summary>
    /// Key-down events are always left unhandled, so they continue to other handlers.
    /// </summary>
    void scrn_KeyDown(object sender, KeyEventArgs e) {
      try {
        e.Handled = false;
      } catch (Exception ex) {
        TelvarenApplication.LogCriticalException("txtEntry_KeyDown", ex);
      }
    }

    // process command keys if any process accelerator
    protected override bool
      InternalProcessCmdKey(ref Message msg, Keys keyData) {
      // Returning true stops the base command-key processing, so keys this screen acts on go no
      // further.
      if (HandleKeystroke(Keystroke(keyData))) return true;
      return base.InternalProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// The edited view gets the keystroke first; only when it declines are the dialog keys mapped
    /// to buttons.
    /// </summary>
    bool HandleKeystroke(TelvarenKeystroke keystroke) {
      try {
        ITelvarenView view = _editViewHandle.Get();
        if (view != null && view.OnKeystroke(keystroke)) {
          return true;
        }
        bool handled = false;

        switch (keystroke.TelvarenKey) {
          // Enter tries OK, Finish and Yes in that order, and Escape tries Cancel, Abort and No.
          // Only a visible, enabled button counts, so with OK|Cancel and OK gated off, Enter finds
          // nothing and returns false.
          case TelvarenKeys.Enter:
            handled = PressButton(TelvarenDialogResult.OK) || 
              PressButton(TelvarenDialogResult.Finish) || 
              PressButton(TelvarenDialogResult.Yes);
            break;

          case TelvarenKeys.Escape:
            handled = PressButton(TelvarenDialogResult.Cancel) || 
              PressButton(TelvarenDialogResult.Abort) || 
              PressButton(TelvarenDialogResult.No);
            break;

          case TelvarenKeys.Right:
            handled = PressButton(TelvarenDialogResult.Next);
            break;

          case TelvarenKeys.Left:
            handled = PressButton(TelvarenDialogResult.Back);
            break;

          case TelvarenKeys.Up:
            handled = PressButton(TelvarenDialogResult.Menu);
            break;
        }
        // Any exception leaves the keystroke reported as unhandled.
        if (handled)
          return true;
      } catch {
      }
      return false;
    }

    bool PressButton(TelvarenDialogResult result) {
      // Only direct TelvarenButton children of grpButtons are checked, which are the dynamic
      // buttons; a match closes the screen directly instead of raising Click.
      foreach (Control ctrl in grpButtons.Controls) {
        if (ctrl is TelvarenButton) {
          var btn = ctrl as TelvarenButton;
          if ((TelvarenDialogResult)btn.Tag == result && btn.Enabled && btn.Visible) {
            Close(result);
            return true;
          }
        }
      }
      return false;
    }
    #endregion Keystroke Handling

    void scrn_LostFocus(object sender, EventArgs e) {
      // Pulls focus back while input is accepted, so this screen keeps receiving key events.
      if (AcceptUserInput)
        Focus();
    }

    private void btnZoomPan_Click(object sender, EventArgs e) {
      try {
        int[] initialSelectedIndices = null;
        ITelvarenEditableGraphicHandle initialSelectedHandle = null;
        // when we zoom, pan, we don't want to show any of the handles
        if (_graphicsView != null) {
          initialSelectedIndices = _graphicsView.SelectedIndices;
          initialSelectedHandle = _graphicsView.SelectedHandle;
          _graphicsView.AllowEditing = false;
          _graphicsView.SelectedIndices = null;
        }
        var scrn = new TelvarenZoomPanScreen(_editViewHandle.Get());
        // don't lose the initial pan & zoom settings
        if (_originalZoomPanSettings == null)
          _originalZoomPanSettings = scrn.ValidZoomPanSettings;
        ScreenContainer.ShowScreen(scrn, delegate(TelvarenDialogResult result) {
          // re-enable editing, show handles
          if (_graphicsView != null) {
            _graphicsView.SelectedIndices = initialSelectedIndices;
            _graphicsView.SelectedHandle = initialSelectedHandle;
            _graphicsView.AllowEditing = true;
          }
          // Reassigning the view makes the control show the view again after the zoom-pan screen
          // closes.
          telvarenViewControl1.View = _editViewHandle.Get();
        });
      } catch (Exception ex) {
        TelvarenApplication.LogCriticalException("btnZoomPan_Click", ex);
      }
    }
    void RestoreOriginalPanZoomSettings() {
      if (_originalZoomPanSettings != null) {
        try {
          // A temporary zoom-pan screen exists here only to apply the saved settings and is
          // disposed at once; failures are ignored so closing still completes.
          var scrn = new TelvarenZoomPanScreen(_editViewHandle.Get());
          scrn.RestorePanZoomSettings(_originalZoomPanSettings);
          scrn.Dispose();
          telvarenViewControl1.View = _editViewHandle.Get();
        } catch (Exception) {
        }
      }
    }

    /// <summary>
    /// Writes the single editor's value to parameter 0, then reads the parameters back so the
    /// editors show what the handle holds after the change.
    /// </summary>
    private void nedFeedback1_ValueEdited(object sender, EventArgs e) {
      if (_activeHandle != null) {
        _activeHandle.SetParameter(0, nedFeedback1.Value);
        UpdateFeedback();
      }
    }

    /// <summary>
    /// In two-parameter mode, the first editor writes parameter 0 and the second writes parameter
    /// 1, each followed by a read-back.
    /// </summary>
    private void nedFeedback2a_ValueEdited(object sender, EventArgs e) {
      if (_activeHandle != null) {
        _activeHandle.SetParameter(0, nedFeedback2a.Value);
        UpdateFeedback();
      }
    }

    private void nedFeedback2b_ValueEdited(object sender, EventArgs e) {
      if (_activeHandle != null) {
        _activeHandle.SetParameter(1, nedFeedback2b.Value);
        UpdateFeedback();
      }
    }

    #region Component Designer generated code
    private System.ComponentModel.IContainer components;
    private TelvarenGroupBox grpButtons;
    private TelvarenButton btnZero;
    private TelvarenViewControl telvarenViewControl1;
    private TelvarenButton btnNudgeNE;
    private TelvarenButton btnNudgeN;
    private TelvarenButton btnNudgeNW;
    private TelvarenButton btnNudgeSE;
    private TelvarenButton btnNudgeS;
    private TelvarenButton btnNudgeSW;
    private TelvarenButton btnNudgeE;
    private TelvarenButton btnNudgeW;
    private TelvarenButton btnNudgeBendDown;
    private TelvarenButton btnNudgeCW;
    private TelvarenButton btnNudgeCCW;
    private TelvarenButton btnNudgeBendUp;
    private TelvarenButton btnNudgeAction;
    private TelvarenGroupBox grpNudgeButtons;
    private TelvarenButton btnNextHandle;
    private TelvarenLabel lblOffImage;
    private TelvarenLabel lblPanelTitle;
    private TelvarenButton btnZoomPan;
    private TelvarenEditNumberControl nedFeedback2b;
    private TelvarenEditNumberControl nedFeedback2a;
    private TelvarenEditNumberControl nedFeedback1;
    private TelvarenButton btnNudgeInc;
    private TelvarenButton btnNudgeDec;

    /// <summary>
    /// Builds the designer layout, taking sizes and positions from the resources. Direction buttons
    /// auto-repeat, the feedback editors start with unbounded ranges, and click and value-edit
    /// events are wired to the handlers above.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenViewEditScreen));
      this.telvarenViewControl1 = new TelvarenViewControl();
      this.grpButtons = new TelvarenGroupBox();
      this.grpNudgeButtons = new TelvarenGroupBox();
      this.btnZoomPan = new TelvarenButton();
      this.btnNextHandle = new TelvarenButton();
      this.btnNudgeBendUp = new TelvarenButton();
      this.btnNudgeBendDown = new TelvarenButton();
      this.btnNudgeNW = new TelvarenButton();
      this.btnNudgeN = new TelvarenButton();
      this.btnNudgeCCW = new TelvarenButton();
      this.btnNudgeCW = new TelvarenButton();
      this.btnNudgeNE = new TelvarenButton();
      this.btnNudgeW = new TelvarenButton();
      this.btnNudgeE = new TelvarenButton();
      this.btnNudgeSE = new TelvarenButton();
      this.btnNudgeSW = new TelvarenButton();
      this.btnNudgeS = new TelvarenButton();
      this.btnNudgeAction = new TelvarenButton();
      this.nedFeedback2b = new TelvarenEditNumberControl();
      this.nedFeedback2a = new TelvarenEditNumberControl();
      this.nedFeedback1 = new TelvarenEditNumberControl();
      this.lblPanelTitle = new TelvarenLabel();
      this.lblOffImage = new TelvarenLabel();
      this.btnZero = new TelvarenButton();
      this.btnNudgeInc = new TelvarenButton();
      this.btnNudgeDec = new TelvarenButton();
      this.grpButtons.SuspendLayout();
      this.grpNudgeButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // telvarenViewControl1
      // 
      resources.ApplyResources(this.telvarenViewControl1, "telvarenViewControl1");
      this.telvarenViewControl1.BackColor = System.Drawing.Color.Gray;
      this.telvarenViewControl1.Border.Effect = TelvarenBorderEffect.Flat;
      this.telvarenViewControl1.Border.IndentSize = 0;
      this.telvarenViewControl1.Border.Margin = 0;
      this.telvarenViewControl1.Border.Shape = TelvarenBorderShape.None;
      this.telvarenViewControl1.Border.Size = 0;
      this.telvarenViewControl1.ImageAlign = TelvarenAlignment.MiddleRight;
      this.telvarenViewControl1.Name = "telvarenViewControl1";
      this.telvarenViewControl1.TextAlign = TelvarenAlignment.MiddleLeft;
      // 
      // grpButtons
      // 
      resources.ApplyResources(this.grpButtons, "grpButtons");
      this.grpButtons.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.grpButtons.BackgroundImage = Resources.DiamondPlate;
      this.grpButtons.Border.IndentSize = 0;
      this.grpButtons.Border.Size = 3;
      this.grpButtons.Controls.Add(this.grpNudgeButtons);
      this.grpButtons.Controls.Add(this.lblPanelTitle);
      this.grpButtons.Controls.Add(this.lblOffImage);
      this.grpButtons.Controls.Add(this.btnZero);
      this.grpButtons.ImageAlign = TelvarenAlignment.MiddleRight;
      this.grpButtons.Name = "grpButtons";
      this.grpButtons.TextAlign = TelvarenAlignment.TopLeft;
      // 
      // grpNudgeButtons
      // 
      resources.ApplyResources(this.grpNudgeButtons, "grpNudgeButtons");
      this.grpNudgeButtons.BackColor = System.Drawing.Color.Gray;
      this.grpNudgeButtons.BackgroundImage = Resources.DiamondPlateLight;
      this.grpNudgeButtons.Border.Effect = TelvarenBorderEffect.Flat;
      this.grpNudgeButtons.Border.IndentSize = 3;
      this.grpNudgeButtons.Border.Margin = 0;
      this.grpNudgeButtons.Border.Size = 3;
      this.grpNudgeButtons.Controls.Add(this.btnNudgeInc);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeDec);
      this.grpNudgeButtons.Controls.Add(this.btnZoomPan);
      this.grpNudgeButtons.Controls.Add(this.btnNextHandle);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeBendUp);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeBendDown);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeNW);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeN);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeCCW);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeCW);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeNE);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeW);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeE);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeSE);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeSW);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeS);
      this.grpNudgeButtons.Controls.Add(this.btnNudgeAction);
      this.grpNudgeButtons.Controls.Add(this.nedFeedback2b);
      this.grpNudgeButtons.Controls.Add(this.nedFeedback2a);
      this.grpNudgeButtons.Controls.Add(this.nedFeedback1);
      this.grpNudgeButtons.ImageAlign = TelvarenAlignment.MiddleRight;
      this.grpNudgeButtons.Name = "grpNudgeButtons";
      this.grpNudgeButtons.TextAlign = TelvarenAlignment.TopLeft;
      // 
      // btnZoomPan
      // 
      resources.ApplyResources(this.btnZoomPan, "btnZoomPan");
      this.btnZoomPan.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnZoomPan.Border.IndentSize = 0;
      this.btnZoomPan.TelvarenDisabledImage = null;
      this.btnZoomPan.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnZoomPan.DisabledImage = null;
      this.btnZoomPan.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnZoomPan.Image = Resources.Zoom;
      this.btnZoomPan.ImageAlign = TelvarenAlignment.MiddleRight;
      this.btnZoomPan.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnZoomPan.Latched = false;
      this.btnZoomPan.Name = "btnZoomPan";
      this.btnZoomPan.Pushed = false;
      this.btnZoomPan.PushedBackgroundImage = null;
      this.btnZoomPan.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnZoomPan.TextDecoration.DropShadow = true;
      this.btnZoomPan.Click += new System.EventHandler(this.btnZoomPan_Click);
      // 
      // btnNextHandle
      // 
      resources.ApplyResources(this.btnNextHandle, "btnNextHandle");
      this.btnNextHandle.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNextHandle.Border.IndentSize = 0;
      this.btnNextHandle.Border.Inset = true;
      this.btnNextHandle.TelvarenDisabledImage = null;
      this.btnNextHandle.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNextHandle.DisabledImage = null;
      this.btnNextHandle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNextHandle.Image = Resources.NextHandle;
      this.btnNextHandle.ImageAlign = TelvarenAlignment.MiddleRight;
      this.btnNextHandle.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNextHandle.Latched = false;
      this.btnNextHandle.Name = "btnNextHandle";
      this.btnNextHandle.Pushed = false;
      this.btnNextHandle.PushedBackgroundImage = null;
      this.btnNextHandle.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNextHandle.TextDecoration.DropShadow = true;
      this.btnNextHandle.Click += new System.EventHandler(this.btnNextHandle_Click);
      // 
      // btnNudgeBendUp
      // 
      resources.ApplyResources(this.btnNudgeBendUp, "btnNudgeBendUp");
      this.btnNudgeBendUp.AutoRepeatRate = 8;
      this.btnNudgeBendUp.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeBendUp.Border.IndentSize = 0;
      this.btnNudgeBendUp.TelvarenDisabledImage = null;
      this.btnNudgeBendUp.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeBendUp.DisabledImage = null;
      this.btnNudgeBendUp.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeBendUp.Image = Resources.BendUp;
      this.btnNudgeBendUp.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeBendUp.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeBendUp.Latched = false;
      this.btnNudgeBendUp.Name = "btnNudgeBendUp";
      this.btnNudgeBendUp.Pushed = false;
      this.btnNudgeBendUp.PushedBackgroundImage = null;
      this.btnNudgeBendUp.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeBendUp.TextDecoration.DropShadow = true;
      this.btnNudgeBendUp.Click += new System.EventHandler(this.btnNudgeBendUp_Click);
      // 
      // btnNudgeBendDown
      // 
      resources.ApplyResources(this.btnNudgeBendDown, "btnNudgeBendDown");
      this.btnNudgeBendDown.AutoRepeatRate = 8;
      this.btnNudgeBendDown.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeBendDown.Border.IndentSize = 0;
      this.btnNudgeBendDown.TelvarenDisabledImage = null;
      this.btnNudgeBendDown.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeBendDown.DisabledImage = null;
      this.btnNudgeBendDown.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeBendDown.Image = Resources.BendDown;
      this.btnNudgeBendDown.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeBendDown.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeBendDown.Latched = false;
      this.btnNudgeBendDown.Name = "btnNudgeBendDown";
      this.btnNudgeBendDown.Pushed = false;
      this.btnNudgeBendDown.PushedBackgroundImage = null;
      this.btnNudgeBendDown.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeBendDown.TextDecoration.DropShadow = true;
      this.btnNudgeBendDown.Click += new System.EventHandler(this.btnNudgeBendDown_Click);
      // 
      // btnNudgeNW
      // 
      this.btnNudgeNW.AutoRepeatRate = 8;
      this.btnNudgeNW.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeNW.Border.IndentSize = 0;
      this.btnNudgeNW.TelvarenDisabledImage = null;
      this.btnNudgeNW.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeNW.DisabledImage = null;
      resources.ApplyResources(this.btnNudgeNW, "btnNudgeNW");
      this.btnNudgeNW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeNW.Image = Resources.Nudge_NW;
      this.btnNudgeNW.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeNW.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeNW.Latched = false;
      this.btnNudgeNW.Name = "btnNudgeNW";
      this.btnNudgeNW.Pushed = false;
      this.btnNudgeNW.PushedBackgroundImage = null;
      this.btnNudgeNW.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeNW.TextDecoration.DropShadow = true;
      this.btnNudgeNW.Click += new System.EventHandler(this.btnNudgeNW_Click);
      // 
      // btnNudgeN
      // 
      resources.ApplyResources(this.btnNudgeN, "btnNudgeN");
      this.btnNudgeN.AutoRepeatRate = 8;
      this.btnNudgeN.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeN.Border.IndentSize = 0;
      this.btnNudgeN.TelvarenDisabledImage = null;
      this.btnNudgeN.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeN.DisabledImage = null;
      this.btnNudgeN.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeN.Image = Resources.Nudge_N;
      this.btnNudgeN.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeN.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeN.Latched = false;
      this.btnNudgeN.Name = "btnNudgeN";
      this.btnNudgeN.Pushed = false;
      this.btnNudgeN.PushedBackgroundImage = null;
      this.btnNudgeN.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeN.TextDecoration.DropShadow = true;
      this.btnNudgeN.Click += new System.EventHandler(this.btnNudgeN_Click);
      // 
      // btnNudgeCCW
      // 
      this.btnNudgeCCW.AutoRepeatRate = 8;
      this.btnNudgeCCW.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeCCW.Border.IndentSize = 0;
      this.btnNudgeCCW.TelvarenDisabledImage = null;
      this.btnNudgeCCW.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeCCW.DisabledImage = null;
      resources.ApplyResources(this.btnNudgeCCW, "btnNudgeCCW");
      this.btnNudgeCCW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeCCW.Image = Resources.Nudge_CCW;
      this.btnNudgeCCW.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeCCW.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeCCW.Latched = false;
      this.btnNudgeCCW.Name = "btnNudgeCCW";
      this.btnNudgeCCW.Pushed = false;
      this.btnNudgeCCW.PushedBackgroundImage = null;
      this.btnNudgeCCW.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeCCW.TextDecoration.DropShadow = true;
      this.btnNudgeCCW.Click += new System.EventHandler(this.btnNudgeCCW_Click);
      // 
      // btnNudgeCW
      // 
      resources.ApplyResources(this.btnNudgeCW, "btnNudgeCW");
      this.btnNudgeCW.AutoRepeatRate = 8;
      this.btnNudgeCW.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeCW.Border.IndentSize = 0;
      this.btnNudgeCW.TelvarenDisabledImage = null;
      this.btnNudgeCW.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeCW.DisabledImage = null;
      this.btnNudgeCW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeCW.Image = Resources.Nudge_CW;
      this.btnNudgeCW.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeCW.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeCW.Latched = false;
      this.btnNudgeCW.Name = "btnNudgeCW";
      this.btnNudgeCW.Pushed = false;
      this.btnNudgeCW.PushedBackgroundImage = null;
      this.btnNudgeCW.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeCW.TextDecoration.DropShadow = true;
      this.btnNudgeCW.Click += new System.EventHandler(this.btnNudgeCW_Click);
      // 
      // btnNudgeNE
      // 
      resources.ApplyResources(this.btnNudgeNE, "btnNudgeNE");
      this.btnNudgeNE.AutoRepeatRate = 8;
      this.btnNudgeNE.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeNE.Border.IndentSize = 0;
      this.btnNudgeNE.TelvarenDisabledImage = null;
      this.btnNudgeNE.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeNE.DisabledImage = null;
      this.btnNudgeNE.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeNE.Image = Resources.Nudge_NE;
      this.btnNudgeNE.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeNE.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeNE.Latched = false;
      this.btnNudgeNE.Name = "btnNudgeNE";
      this.btnNudgeNE.Pushed = false;
      this.btnNudgeNE.PushedBackgroundImage = null;
      this.btnNudgeNE.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeNE.TextDecoration.DropShadow = true;
      this.btnNudgeNE.Click += new System.EventHandler(this.btnNudgeNE_Click);
      // 
      // btnNudgeW
      // 
      resources.ApplyResources(this.btnNudgeW, "btnNudgeW");
      this.btnNudgeW.AutoRepeatRate = 8;
      this.btnNudgeW.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeW.Border.IndentSize = 0;
      this.btnNudgeW.TelvarenDisabledImage = null;
      this.btnNudgeW.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeW.DisabledImage = null;
      this.btnNudgeW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeW.Image = Resources.Nudge_W;
      this.btnNudgeW.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeW.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeW.Latched = false;
      this.btnNudgeW.Name = "btnNudgeW";
      this.btnNudgeW.Pushed = false;
      this.btnNudgeW.PushedBackgroundImage = null;
      this.btnNudgeW.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeW.TextDecoration.DropShadow = true;
      this.btnNudgeW.Click += new System.EventHandler(this.btnNudgeW_Click);
      // 
      // btnNudgeE
      // 
      resources.ApplyResources(this.btnNudgeE, "btnNudgeE");
      this.btnNudgeE.AutoRepeatRate = 8;
      this.btnNudgeE.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeE.Border.IndentSize = 0;
      this.btnNudgeE.TelvarenDisabledImage = null;
      this.btnNudgeE.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeE.DisabledImage = null;
      this.btnNudgeE.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeE.Image = Resources.Nudge_E;
      this.btnNudgeE.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeE.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeE.Latched = false;
      this.btnNudgeE.Name = "btnNudgeE";
      this.btnNudgeE.Pushed = false;
      this.btnNudgeE.PushedBackgroundImage = null;
      this.btnNudgeE.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeE.TextDecoration.DropShadow = true;
      this.btnNudgeE.Click += new System.EventHandler(this.btnNudgeE_Click);
      // 
      // btnNudgeSE
      // 
      resources.ApplyResources(this.btnNudgeSE, "btnNudgeSE");
      this.btnNudgeSE.AutoRepeatRate = 8;
      this.btnNudgeSE.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeSE.Border.IndentSize = 0;
      this.btnNudgeSE.TelvarenDisabledImage = null;
      this.btnNudgeSE.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeSE.DisabledImage = null;
      this.btnNudgeSE.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeSE.Image = Resources.Nudge_SE;
      this.btnNudgeSE.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeSE.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeSE.Latched = false;
      this.btnNudgeSE.Name = "btnNudgeSE";
      this.btnNudgeSE.Pushed = false;
      this.btnNudgeSE.PushedBackgroundImage = null;
      this.btnNudgeSE.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeSE.TextDecoration.DropShadow = true;
      this.btnNudgeSE.Click += new System.EventHandler(this.btnNudgeSE_Click);
      // 
      // btnNudgeSW
      // 
      this.btnNudgeSW.AutoRepeatRate = 8;
      this.btnNudgeSW.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeSW.Border.IndentSize = 0;
      this.btnNudgeSW.TelvarenDisabledImage = null;
      this.btnNudgeSW.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeSW.DisabledImage = null;
      resources.ApplyResources(this.btnNudgeSW, "btnNudgeSW");
      this.btnNudgeSW.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeSW.Image = Resources.Nudge_SW;
      this.btnNudgeSW.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeSW.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeSW.Latched = false;
      this.btnNudgeSW.Name = "btnNudgeSW";
      this.btnNudgeSW.Pushed = false;
      this.btnNudgeSW.PushedBackgroundImage = null;
      this.btnNudgeSW.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeSW.TextDecoration.DropShadow = true;
      this.btnNudgeSW.Click += new System.EventHandler(this.btnNudgeSW_Click);
      // 
      // btnNudgeS
      // 
      resources.ApplyResources(this.btnNudgeS, "btnNudgeS");
      this.btnNudgeS.AutoRepeatRate = 8;
      this.btnNudgeS.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeS.Border.IndentSize = 0;
      this.btnNudgeS.TelvarenDisabledImage = null;
      this.btnNudgeS.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeS.DisabledImage = null;
      this.btnNudgeS.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeS.Image = Resources.Nudge_S;
      this.btnNudgeS.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeS.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeS.Latched = false;
      this.btnNudgeS.Name = "btnNudgeS";
      this.btnNudgeS.Pushed = false;
      this.btnNudgeS.PushedBackgroundImage = null;
      this.btnNudgeS.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeS.TextDecoration.DropShadow = true;
      this.btnNudgeS.Click += new System.EventHandler(this.btnNudgeS_Click);
      // 
      // btnNudgeAction
      // 
      this.btnNudgeAction.AutoRepeatRate = 8;
      this.btnNudgeAction.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeAction.Border.IndentSize = 0;
      this.btnNudgeAction.TelvarenDisabledImage = null;
      this.btnNudgeAction.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeAction.DisabledImage = null;
      resources.ApplyResources(this.btnNudgeAction, "btnNudgeAction");
      this.btnNudgeAction.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeAction.Image = Resources.Nudge_Action;
      this.btnNudgeAction.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeAction.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeAction.Latched = false;
      this.btnNudgeAction.Name = "btnNudgeAction";
      this.btnNudgeAction.Pushed = false;
      this.btnNudgeAction.PushedBackgroundImage = null;
      this.btnNudgeAction.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeAction.TextDecoration.DropShadow = true;
      this.btnNudgeAction.Click += new System.EventHandler(this.btnNudgeAction_Click);
      // 
      // nedFeedback2b
      // 
      this.nedFeedback2b.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.nedFeedback2b.Border.IndentSize = 0;
      this.nedFeedback2b.Border.Margin = 0;
      this.nedFeedback2b.DecimalPlaces = 0;
      resources.ApplyResources(this.nedFeedback2b, "nedFeedback2b");
      this.nedFeedback2b.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.nedFeedback2b.Icon = null;
      this.nedFeedback2b.ImageAlign = TelvarenAlignment.MiddleRight;
      this.nedFeedback2b.MaximumValue = double.PositiveInfinity;
      this.nedFeedback2b.MinimumValue = double.NegativeInfinity;
      this.nedFeedback2b.Name = "nedFeedback2b";
      this.nedFeedback2b.StepSize = 1D;
      this.nedFeedback2b.TextAlign = TelvarenAlignment.MiddleCenter;
      this.nedFeedback2b.TextDecoration.DropShadow = true;
      this.nedFeedback2b.Value = 0D;
      this.nedFeedback2b.ValueEdited += new System.EventHandler(this.nedFeedback2b_ValueEdited);
      // 
      // nedFeedback2a
      // 
      this.nedFeedback2a.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.nedFeedback2a.Border.IndentSize = 0;
      this.nedFeedback2a.Border.Margin = 0;
      this.nedFeedback2a.DecimalPlaces = 0;
      resources.ApplyResources(this.nedFeedback2a, "nedFeedback2a");
      this.nedFeedback2a.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.nedFeedback2a.Icon = null;
      this.nedFeedback2a.ImageAlign = TelvarenAlignment.MiddleRight;
      this.nedFeedback2a.MaximumValue = double.PositiveInfinity;
      this.nedFeedback2a.MinimumValue = double.NegativeInfinity;
      this.nedFeedback2a.Name = "nedFeedback2a";
      this.nedFeedback2a.StepSize = 1D;
      this.nedFeedback2a.TextAlign = TelvarenAlignment.MiddleCenter;
      this.nedFeedback2a.TextDecoration.DropShadow = true;
      this.nedFeedback2a.Value = 0D;
      this.nedFeedback2a.ValueEdited += new System.EventHandler(this.nedFeedback2a_ValueEdited);
      // 
      // nedFeedback1
      // 
      this.nedFeedback1.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.nedFeedback1.Border.IndentSize = 0;
      this.nedFeedback1.DecimalPlaces = 0;
      resources.ApplyResources(this.nedFeedback1, "nedFeedback1");
      this.nedFeedback1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.nedFeedback1.Icon = null;
      this.nedFeedback1.ImageAlign = TelvarenAlignment.MiddleRight;
      this.nedFeedback1.MaximumValue = double.PositiveInfinity;
      this.nedFeedback1.MinimumValue = double.NegativeInfinity;
      this.nedFeedback1.Name = "nedFeedback1";
      this.nedFeedback1.StepSize = 1D;
      this.nedFeedback1.TextAlign = TelvarenAlignment.MiddleCenter;
      this.nedFeedback1.TextDecoration.DropShadow = true;
      this.nedFeedback1.Value = 0D;
      this.nedFeedback1.ValueEdited += new System.EventHandler(this.nedFeedback1_ValueEdited);
      // 
      // lblPanelTitle
      // 
      resources.ApplyResources(this.lblPanelTitle, "lblPanelTitle");
      this.lblPanelTitle.BackColor = System.Drawing.Color.FromArgb(73, 80, 89);
      this.lblPanelTitle.BackgroundImage = Resources.DiamondPlateDark;
      this.lblPanelTitle.Border.Effect = TelvarenBorderEffect.Flat;
      this.lblPanelTitle.Border.Inset = true;
      this.lblPanelTitle.Border.Margin = 0;
      this.lblPanelTitle.Border.Shape = TelvarenBorderShape.RoundedRectangle;
      this.lblPanelTitle.Border.Size = 0;
      this.lblPanelTitle.TelvarenImage = null;
      this.lblPanelTitle.ForeColor = System.Drawing.Color.FromArgb(255, 219, 66);
      this.lblPanelTitle.Image = null;
      this.lblPanelTitle.ImageAlign = TelvarenAlignment.MiddleRight;
      this.lblPanelTitle.Name = "lblPanelTitle";
      this.lblPanelTitle.TabStop = false;
      this.lblPanelTitle.TextAlign = TelvarenAlignment.MiddleCenter;
      this.lblPanelTitle.TextDecoration.DropShadow = true;
      // 
      // lblOffImage
      // 
      resources.ApplyResources(this.lblOffImage, "lblOffImage");
      this.lblOffImage.BackColor = System.Drawing.Color.DarkRed;
      this.lblOffImage.Border.Effect = TelvarenBorderEffect.Flat;
      this.lblOffImage.Border.Inset = true;
      this.lblOffImage.Border.Margin = 0;
      this.lblOffImage.TelvarenImage = null;
      this.lblOffImage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.lblOffImage.Image = null;
      this.lblOffImage.ImageAlign = TelvarenAlignment.MiddleRight;
      this.lblOffImage.Name = "lblOffImage";
      this.lblOffImage.TabStop = false;
      this.lblOffImage.TextAlign = TelvarenAlignment.MiddleCenter;
      this.lblOffImage.TextDecoration.DropShadow = true;
      // 
      // btnZero
      // 
      resources.ApplyResources(this.btnZero, "btnZero");
      this.btnZero.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnZero.TelvarenDisabledImage = null;
      this.btnZero.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnZero.DisabledImage = null;
      this.btnZero.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnZero.Image = Resources.XMark;
      this.btnZero.ImageAlign = TelvarenAlignment.MiddleRight;
      this.btnZero.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnZero.Latched = false;
      this.btnZero.Name = "btnZero";
      this.btnZero.Pushed = false;
      this.btnZero.PushedBackgroundImage = null;
      this.btnZero.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnZero.TextDecoration.DropShadow = true;
      // 
      // btnNudgeInc
      // 
      this.btnNudgeInc.AutoRepeatRate = 8;
      this.btnNudgeInc.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeInc.Border.IndentSize = 0;
      this.btnNudgeInc.TelvarenDisabledImage = null;
      this.btnNudgeInc.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeInc.DisabledImage = null;
      resources.ApplyResources(this.btnNudgeInc, "btnNudgeInc");
      this.btnNudgeInc.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeInc.Image = Resources.Nudge_Inc;
      this.btnNudgeInc.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeInc.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeInc.Latched = false;
      this.btnNudgeInc.Name = "btnNudgeInc";
      this.btnNudgeInc.Pushed = false;
      this.btnNudgeInc.PushedBackgroundImage = null;
      this.btnNudgeInc.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeInc.TextDecoration.DropShadow = true;
      this.btnNudgeInc.Click += new System.EventHandler(this.btnNudgeInc_Click);
      // 
      // btnNudgeDec
      // 
      this.btnNudgeDec.AutoRepeatRate = 8;
      this.btnNudgeDec.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
      this.btnNudgeDec.Border.IndentSize = 0;
      this.btnNudgeDec.TelvarenDisabledImage = null;
      this.btnNudgeDec.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNudgeDec.DisabledImage = null;
      resources.ApplyResources(this.btnNudgeDec, "btnNudgeDec");
      this.btnNudgeDec.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNudgeDec.Image = Resources.Nudge_Dec;
      this.btnNudgeDec.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNudgeDec.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
      this.btnNudgeDec.Latched = false;
      this.btnNudgeDec.Name = "btnNudgeDec";
      this.btnNudgeDec.Pushed = false;
      this.btnNudgeDec.PushedBackgroundImage = null;
      this.btnNudgeDec.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnNudgeDec.TextDecoration.DropShadow = true;
      this.btnNudgeDec.Click += new System.EventHandler(this.btnNudgeDec_Click);
      // 
      // TelvarenViewEditScreen
      // 
      this.Controls.Add(this.grpButtons);
      this.Controls.Add(this.telvarenViewControl1);
      resources.ApplyResources(this, "$this");
      this.Name = "TelvarenViewEditScreen";
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.scrn_KeyPressed);
      this.LostFocus += new System.EventHandler(this.scrn_LostFocus);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.scrn_KeyDown);
      this.grpButtons.ResumeLayout(false);
      this.grpNudgeButtons.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion Component Designer generated code
    
  }
}
