/*
 * A horizontal strip shows one OcrCharacterTrainerControl for each OCR character result and fits
 * as many as the width allows, with "..." labels at either end when characters are scrolled out of
 * view. The visible window runs from _firstVisibleCharIdx to _lastVisibleCharIdx.
 * LayoutCharacterControls recomputes that window and centres the inner group box that holds the
 * visible controls. Selection goes through SelectedIndex, whether from a click or from the host:
 * moving it outside the window scrolls the window, and layout pulls a selection that fell outside
 * back to the window's edge. An attached TrainCharacterDataCollection pushes trained labels into
 * the matching controls by index. Setting Results rebuilds the controls without reapplying those
 * labels, so TrainedCharacters is applied after Results.
 */
namespace Cognex.Telvaren.InSight.Controls.OCRMax
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.InSight.Controls.OCV;
    using OcrMaxResults = Cognex.InSight.Internal.OcrMaxFont.OcrMaxResults;

    internal class TelvarenOcrMaxCharacterTrainerControlPanel : TelvarenGroupBox
    {
        #region Constructor/Destructor
        
        public TelvarenOcrMaxCharacterTrainerControlPanel()
        {
            // An empty array keeps every loop in the layout code valid with no controls, and the
            // selection ends at -1.
            _results = new OcrMaxResults.CharacterResult[0];
            Initialize();
        }

        public TelvarenOcrMaxCharacterTrainerControlPanel(OcrMaxResults.CharacterResult[] results)
        {
            _results = results;
            Initialize();
        }
        #endregion


        #region Events
        public event EventHandler SelectionChanged;
        #endregion

        #region Properties

        /// <summary>
        /// Setting this discards all trainer controls and builds new ones, which resets the window
        /// to the first character and reselects the first visible one.
        /// </summary>
        public OcrMaxResults.CharacterResult[] Results
        {
            get
            {
                return _results;
            }
            // allow a full (TelvarenOcrMaxCharacterTrainerControlPanel) class reinit 
            set
            {
                _results = value;
                BuildCharacterControls();
            }
        }

        public TrainCharacterDataCollection TrainedCharacters
        {
            get
            {
                return _trainCharacterDataCollection;
            }
            set
            {
                // The handler is removed from the previous collection so it stops writing into
                // this panel's controls.
                if (_trainCharacterDataCollection != null)
                {
                    _trainCharacterDataCollection.CollectionChanged -= TrainedCharacterChanged;
                }
                _trainCharacterDataCollection = value;
                // A null value detaches only; the controls keep whatever trained values they
                // already show.
                if (_trainCharacterDataCollection != null)
                {
                    _trainCharacterDataCollection.CollectionChanged += TrainedCharacterChanged;
                    SetTrainedCharacters();
                }
            }
        }
        #endregion
        #region Attributes

        // Since we have these labels on the ends and the panel scrollable doesn't work nice with weird anchoring.
        // We'll manually anchor ourselves.
        private const int VMargin = 6;          // top/bottom margins for the control.
        private const int HMargin = 0;          // left/right margins for the control.
        private const int HGap = 10;            // horizontal gap between char trainer controls.

        private OcrMaxResults.CharacterResult[] _results;
        private List<OcrCharacterTrainerControl> _ocrCharacterTrainerControls;
        private TrainCharacterDataCollection _trainCharacterDataCollection;

        /// <summary>
        /// Inclusive bounds of the visible window; when no control fits, _lastVisibleCharIdx ends
        /// up as _firstVisibleCharIdx - 1.
        /// </summary>
        private int _firstVisibleCharIdx;
        private int _lastVisibleCharIdx;

        private TelvarenGroupBox _grpInner;
        private TelvarenLabel _lblLeftEllipse;
        private TelvarenLabel _lblRightEllipse;

        private static readonly TelvarenBorder emptyBorder = new TelvarenBorder(TelvarenBorderShape.None, TelvarenBorderEffect.None, 0, 0, 0, false);
        private static readonly Size LabelCharSize = new Size(30, 40);
        private static readonly Font LabelFont = new Font("Arial", 15, FontStyle.Bold);
        private static readonly TelvarenDecoration LabelDecoration = new TelvarenDecoration(false, Color.Transparent, 0);
        #endregion


        #region Selecting character code
        /// <summary>
        /// A value of -1 means nothing is selected.
        /// </summary>
        private int _selectedIndex = -1;

        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                // The old control is deselected before the range check, so an out-of-range value
                // clears the highlight and resets _selectedIndex to -1.
                if (_selectedIndex == value) return;
                
                // unselect current selection
                if (_selectedIndex >= 0) _ocrCharacterTrainerControls[_selectedIndex].Selected = false;
                
                if (value >= _ocrCharacterTrainerControls.Count || value < 0) { _selectedIndex = -1; return; }
                
                // select new selection
                _selectedIndex = value;
                _ocrCharacterTrainerControls[_selectedIndex].Selected = true;
                // Scrolling has to happen before the ellipsis update, because it changes the
                // window that the ellipses reflect.
                EnsureSelectionVisibleAfterSelectionChange();
                UpdateEllipseVisibility();
                OnSelectionChanged();
            }
        }

        #endregion
        #region Main Layout and visibility code

        private void Initialize()
        {
            BuildEllipseLabels();
            BuildCharacterControlsContainer();
            BuildCharacterControls();
            // BuildCharacterControls has already selected the first visible control through
            // layout, so this changes the selection only if that did not happen.
            SelectedIndex = 0;
        }

        private void OnSelectionChanged()
        {
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }


        private void BuildEllipseLabels() 
        {
            // The ellipsis labels stay hidden until UpdateEllipseVisibility finds characters
            // beyond the window. Both labels share one size, which LayoutEllipseLabels relies on
            // when it centres them vertically.
            _lblLeftEllipse = new TelvarenLabel {
                                  ForeColor = Color.Black,
                                  BackColor = Color.Transparent,
                                  Size = LabelCharSize,
                                  Text = "...",
                                  Font = LabelFont,
                                  TextDecoration = LabelDecoration,
                                  Border = emptyBorder,
                                  Visible = false
                              };

            _lblRightEllipse = new TelvarenLabel {
                                  ForeColor = Color.Black,
                                  BackColor = Color.Transparent,
                                  Size = LabelCharSize,
                                  Text = "...",
                                  Font = LabelFont,
                                  TextDecoration = LabelDecoration,
                                  Border = emptyBorder,
                                  Visible = false
                              };

            Controls.Add(_lblLeftEllipse);
            Controls.Add(_lblRightEllipse);
        }

        private void BuildCharacterControlsContainer()
        {
            // This initial geometry is provisional, because the BuildCharacterControls call that
            // follows ends in LayoutCharacterControls, which resets Top, Left, Height and Width.
            _grpInner = new TelvarenGroupBox
            {
                Border = emptyBorder,
                BackColor = Color.Transparent,
                ForeColor = Color.Transparent,
                Location = new Point(_lblLeftEllipse.Right, VMargin),
                Size = new Size(Width - (2 * _lblRightEllipse.Right), Height - (2 * (Border.TotalSize + VMargin))),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };

            Controls.Add(_grpInner);
        }

        private void BuildCharacterControls()
        {
            _firstVisibleCharIdx = 0;
            // The index is cleared without deselecting, since the old controls are about to be
            // disposed. The layout at the end then selects the first visible control.
            _selectedIndex = -1;
            _grpInner.Controls.Clear();             // remove the old controls
            if (_ocrCharacterTrainerControls != null)
            {
                foreach (var oldControl in _ocrCharacterTrainerControls)
                {
                    // Each old control is unhooked before disposal, so a disposed control no
                    // longer routes clicks here.
                    oldControl.Click -= OnCharacterTrainerControlOnClick;
                    oldControl.Dispose();
                }
            }
            _grpInner.BeginUpdate();
            _ocrCharacterTrainerControls = new List<OcrCharacterTrainerControl>(_results.Length);
            foreach (OcrMaxResults.CharacterResult charResult in _results)
            {
                // Every result gets a control in the same order, so control index, result index
                // and SegmentIndex all line up.
                OcrCharacterTrainerControl characterTrainerControl = new OcrCharacterTrainerControl(charResult);
                characterTrainerControl.Click += OnCharacterTrainerControlOnClick;
                _ocrCharacterTrainerControls.Add(characterTrainerControl);
                _grpInner.Controls.Add(characterTrainerControl);
            }
            _grpInner.EndUpdate();
            LayoutCharacterControls();
        }

        private void OnCharacterTrainerControlOnClick(object sender, EventArgs args)
        {
            var trainerControl = sender as OcrCharacterTrainerControl;
            var me = args as MouseEventArgs;
            if (trainerControl != null && me != null)
            {
                // The click offset is relative to the clicked control. Adding its Left and Top
                // turns the point into _grpInner coordinates, the space in which each control's
                // Bounds is expressed.
                SelectClickedTrainerControl(
                   new MouseEventArgs(me.Button, 1, me.X + trainerControl.Left, me.Y + trainerControl.Top, 0));
            }
        }

        private void SelectClickedTrainerControl(MouseEventArgs me)
        {
            // Only the visible window is hit-tested, because hidden controls keep stale positions.
            for (int i = _firstVisibleCharIdx; i <= _lastVisibleCharIdx; i++)
            {
                if (_ocrCharacterTrainerControls[i].Bounds.Contains(me.X, me.Y))
                {
                    SelectedIndex = i;
                    break;
                }
            }
        }

        private void LayoutControls()
        {
            SuspendLayout();
            LayoutEllipseLabels();
            // The inner box is resized before the character layout, since LayoutCharacterControls
            // copies _grpInner.Height onto each control.
            _grpInner.Size = new Size(Width - (2 * _lblRightEllipse.Right), Height - (2 * (Border.TotalSize + VMargin)));
            LayoutCharacterControls();
            ResumeLayout();
        }

        private void LayoutEllipseLabels()
        {
            // The ellipses sit 1 pixel inside the border and are centred vertically. The right one
            // uses the left label's height, which is the same.
            _lblLeftEllipse.Location = new Point(Border.TotalSize + 1, (Height - _lblLeftEllipse.Height) / 2);
            _lblRightEllipse.Location =
                new Point(Width - Border.TotalSize - _lblRightEllipse.Width - 1, (Height - _lblLeftEllipse.Height) / 2);
        }

        private void LayoutCharacterControls()
        {
            int i = 0;
            // hide all the invisible ones first
            for (; i < _firstVisibleCharIdx; i++)
            {
                _ocrCharacterTrainerControls[i].Visible = false;
            }
            // Then layout and show the new visible ones
            int nextAvailableLeft = 0;
            int right = 0;
            // Example: with a width of 400 and the left ellipse ending at 35, the space for
            // characters is 330.
            int availableWidth = Width - (2*_lblLeftEllipse.Right);
            for (; i < _ocrCharacterTrainerControls.Count; i++)
            {
                OcrCharacterTrainerControl charControl = _ocrCharacterTrainerControls[i];
                charControl.Height = _grpInner.Height;
                // A control that then fails the width check has still been made visible here, but
                // the trailing loop starts at that same index and hides it again.
                charControl.Visible = true;
                // Example: controls 60 wide with HGap 10 and an available width of 200 are placed
                // at 0, 70 and 140. The next one would span 210 to 270, so the loop stops with
                // right = 200 and three controls visible.
                if (charControl.Width + nextAvailableLeft > availableWidth)
                {
                    break;
                }
                charControl.Left = nextAvailableLeft;
                right = charControl.Right;
                nextAvailableLeft += charControl.Width + HGap;
            }
            // When the first candidate does not fit, this gives _firstVisibleCharIdx - 1 and right
            // stays 0.
            _lastVisibleCharIdx = i - 1;
            for (; i < _ocrCharacterTrainerControls.Count; i++)
            {
                _ocrCharacterTrainerControls[i].Visible = false;
            }
            _grpInner.Top = Border.TotalSize + VMargin;
            // The box is as wide as the placed controls and is centred in the free space. Example:
            // with an available width of 330 and right = 200, it starts 65 pixels past the left
            // ellipse.
            _grpInner.Left =  _lblLeftEllipse.Right + (availableWidth - right) / 2;
            _grpInner.Height = Height - (2 * (Border.TotalSize + VMargin));
            _grpInner.Width = right;

            // A selection left outside the new window is moved to its nearest edge through the
            // SelectedIndex setter, which raises SelectionChanged.
            EnsureSelectionVisibleAfterLayout();
            UpdateEllipseVisibility();
        }

        private void UpdateEllipseVisibility()
        {
            _lblRightEllipse.Visible = _lastVisibleCharIdx < _ocrCharacterTrainerControls.Count - 1;
            _lblLeftEllipse.Visible = _firstVisibleCharIdx > 0;
        }

        private void EnsureSelectionVisibleAfterSelectionChange()
        {
            // The window moves by only one position per call. If the selection is still outside
            // after relayout, EnsureSelectionVisibleAfterLayout moves the selection to the edge of
            // the window instead.
            if (_selectedIndex < _firstVisibleCharIdx && _firstVisibleCharIdx > 0)
            {
                --_firstVisibleCharIdx;
                LayoutCharacterControls();
            }
            else if (_selectedIndex > _lastVisibleCharIdx && _lastVisibleCharIdx < _results.Length)
            {
                ++_firstVisibleCharIdx;
                LayoutCharacterControls();
            }
        }

        private void EnsureSelectionVisibleAfterLayout()
        {
            // When the window has scrolled past the selection, the selection follows to the first
            // visible control. When the window has shrunk in front of the selection, it goes to
            // the last visible control.
            if (_firstVisibleCharIdx > _selectedIndex)
            {
                SelectedIndex = _firstVisibleCharIdx;
            }
            else if (_selectedIndex > _lastVisibleCharIdx)
            {
                SelectedIndex = _lastVisibleCharIdx;
            }
        }

        /// <summary>
        /// This handles CollectionChanged, and index must be a valid control index.
        /// </summary>
        private void TrainedCharacterChanged(int index, char value)
        {
            _ocrCharacterTrainerControls[index].TrainedValue = value;
        }

        private void SetTrainedCharacters()
        {
            foreach (OcrCharacterTrainerControl control in _ocrCharacterTrainerControls)
            {
                // Every control is reset to (char)0 first, so a character missing from the new
                // collection shows as untrained. When items repeat a SegmentIndex, the one
                // enumerated last wins.
                control.TrainedValue = (char) 0;
            }
            foreach (var trainChar in _trainCharacterDataCollection.Items)
            {
                _ocrCharacterTrainerControls[trainChar.SegmentIndex].TrainedValue = trainChar.Label;
            }
        }
        #endregion

        
        #region overridden base method implementation

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Layout is skipped until the panel has a parent and at least one character.
            if (Parent == null || _results.Length == 0) return;
            LayoutControls();
            // When the window ends at the last character but has been scrolled, a wider panel may
            // now have room for one more character on the left. At most one is added per resize.
            if (_lastVisibleCharIdx == _results.Length - 1 && _firstVisibleCharIdx != 0)
            {
                // we're showing the last char, 
                // check whether we can show another one to the left 
                // in case the form has just been resized.
                OcrCharacterTrainerControl nextCharControl = _ocrCharacterTrainerControls[_firstVisibleCharIdx - 1];
                nextCharControl.Height = _grpInner.Height;
                // The space left over is the panel width minus the inner box and both ellipsis
                // widths.
                int emptyWidth = Width - (_grpInner.Width + 2 * _lblRightEllipse.Width);   // account for ellipses
                if (emptyWidth > nextCharControl.Width + HGap)
                {
                    --_firstVisibleCharIdx;
                    LayoutControls();
                }
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Layout is redone when the panel is attached, because OnResize skips it while Parent
            // is null.
            LayoutControls();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (!disposing) return;
            // The trainer controls are unhooked and disposed here, and the collection's handler is
            // removed so the collection no longer calls into the disposed panel.
            foreach (var occrControl in _ocrCharacterTrainerControls)
            {
                occrControl.Click -= OnCharacterTrainerControlOnClick;
                occrControl.Dispose();
            }
            if (_trainCharacterDataCollection != null)
            {
                _trainCharacterDataCollection.CollectionChanged -= TrainedCharacterChanged;
            }
        }

        #endregion
        #region Designer code

        private readonly IContainer components = null;

        #endregion 
    }
}
