/*
 * Lays out child controls in columns and, when they overflow, in pages that a "more" button cycles
 * through. Arrange first records the child order if none has been recorded yet. It then runs a
 * single-page pass that counts pages. If a more button exists and there is more than one page, a
 * second pass reserves room for that button and moves controls that are not on the current page
 * out of view. Clicking the more button advances _controlPage and arranges again. Resize and
 * Refresh also re-arrange. _controlPage, _controlPages and the recorded order are shared by all of
 * these methods.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Geometry;
using System.Windows.Forms;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Controls.Properties;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenMultiplexingControlPanel : TelvarenGroupBox
    {

        /// <summary>
        /// Zero-based page shown in a multi-page layout. The more button advances it, and Arrange
        /// pulls it back when the page count shrinks.
        /// </summary>
        private int _controlPage;
        private TelvarenButton _moreButton;

        List<TelvarenControl> _allControls = new List<TelvarenControl>();
        int _hGap = 2;
        int _vGap = 2;
        /// <summary>
        /// Page count found by the latest Arrange(bool) pass. Each pass resets it to 1.
        /// </summary>
        int _controlPages = 1;

        /// <summary>
        /// Layout order captured from Controls, without the more button. Controls added after it is
        /// filled are not laid out until LockControlOrder runs again.
        /// </summary>
        readonly List<Control> _positionedControlList = new List<Control>();

        public TelvarenMultiplexingControlPanel()
        {
        }

        public int VerticalGap
        {
            get { return _vGap; }

            set
            {
                if (_vGap != value)
                {
                    // Negative gaps are stored as 0.
                    _vGap = Math.Max(0, value);
                    Invalidate();
                }
            }
        }

        public int HorizontalGap
        {
            get { return _hGap; }

            set
            {
                if (_hGap != value)
                {
                    _hGap = Math.Max(0, value);
                    Invalidate();
                }
            }
        }

        public TelvarenButton MoreButton
        {
            get
            {
                return _moreButton;
            }

            set
            {
                if (!ReferenceEquals(_moreButton, value))
                {
                    // The old button leaves Controls and stops raising page changes before the new
                    // one takes its place.
                    if (_moreButton != null)
                    {
                        if (Controls.Contains(_moreButton))
                        {
                            Controls.Remove(_moreButton);
                        }

                        _moreButton.Click -= MoreButton_Click;
                    }

                    _moreButton = value;

                    if (_moreButton != null)
                    {
                        _moreButton.Click += MoreButton_Click;
                    }

                    if (!Controls.Contains(_moreButton))
                    {
                        Controls.Add(_moreButton);
                    }
                }
            }
        }

        #region Open members

        public void Arrange()
        {
            if (_positionedControlList.Count == 0)
            {
                // The first arrange records the current child order. Passing the existing
                // MoreButton keeps it out of the list, and the setter then ignores it because the
                // reference is unchanged.
                LockControlOrder(MoreButton);
            }

            BeginUpdate();

            try
            {
                // This first pass places every active control without reserving space for the more
                // button and sets _controlPages. With multiPage false, no control is moved out of
                // view.
                Arrange(false);

                if (_moreButton != null)
                {
                    if (_controlPages > 1)
                    {
                        // Reserving height for the more button can push controls into more pages,
                        // so _controlPages may grow in this pass.
                        Arrange(true);

                        // Check to see if we need to go back a page after the arranging the buttons for
                        // the multiple pages.
                        if (_controlPage >= _controlPages)
                        {
                            // For example, if page 2 of 3 was shown and a resize leaves 2 pages,
                            // the page becomes 1 and the pass is run again so that page's controls
                            // are placed on the panel.
                            _controlPage = Math.Min(_controlPage, _controlPages - 1);
                            Arrange(true);
                        }
                    }
                    else
                    {
                        // With a more button but only one page, the layout returns to the first
                        // page.
                        _controlPage = 0;
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public override void Refresh()
        {
            // Arranging first means the repaint uses positions based on the current sizes.
            Arrange();

            base.Refresh();

            foreach (Control ctrl in Controls)
            {
                ctrl.Refresh();
            }
        }

        /// <summary>
        /// Record the controls in the group box in the correct order
        /// so they can be positioned into a page grid later
        /// </summary>
        /// <param name="moreButton">Button we want to over-ride, specify null to
        /// park or re-use an existing button in this control</param>
        public void LockControlOrder(TelvarenButton moreButton)
        {
            // Order follows the Controls collection. Every control except moreButton is recorded.
            _positionedControlList.Clear();

            foreach (Control ctrl in Controls)
            {
                if (!ReferenceEquals(moreButton, ctrl))
                {
                    _positionedControlList.Add(ctrl);
                }
            }

            // The button is assigned after the snapshot, so adding it to Controls does not put it
            // into the page layout.
            MoreButton = moreButton;
        }

        public TelvarenButton CreateMoreButton(TelvarenButton modelButton)
        {
            if (modelButton == null)
            {
                modelButton = FindFirstButton();
            }

            // With no model given, the first TelvarenButton child is used as the template. The new
            // button is not added here; it must be assigned through MoreButton or
            // LockControlOrder.
            TelvarenButton moreButton = modelButton != null ? new TelvarenButton(modelButton) : new TelvarenButton();
            moreButton.Text = Strings.MoreEllipses;
            moreButton.Image = Resources.More;
            moreButton.Name = "btnMore";

            return moreButton;
        }

        #endregion

        #region Private members

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the click handler, removes the more button from Controls and disposes
                // it.
                TelvarenButton moreButton = _moreButton;
                MoreButton = null;
                // The local copy is needed because the setter has already cleared _moreButton.
                if (moreButton != null)
                {
                    moreButton.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            Arrange();
        }

        private void MoreButton_Click(object sender, EventArgs e)
        {
            // Pages wrap: with 3 pages, a click on page 2 goes back to page 0.
            _controlPage = _controlPages > 0 ? (_controlPage + 1)%_controlPages : 0;

            Arrange();
        }

        private TelvarenButton FindFirstButton()
        {
            foreach (Control ctrl in Controls)
            {
                if (ctrl is TelvarenButton)
                {
                    return ctrl as TelvarenButton;
                }
            }

            return null;
        }

        private void Arrange(bool multiPage)
        {
            // Controls fill a column from top to bottom. A new column starts when a control would
            // pass the usable bottom, and a new page starts when a column would pass Width minus
            // the margin.
            int margin = Border.Margin;
            int runningTop = margin;
            int runningLeft = margin;
            _controlPages = 1;
            int currentPage = 0;
            int maxRunningWidth = 0;

            for (int i = 0; i < _positionedControlList.Count; ++i)
            {
                Control ctrl = _positionedControlList[i];
                // TelvarenControls use Active, other controls use Visible. Inactive controls take
                // no space.
                bool controlActive = ctrl is TelvarenControl ? ((TelvarenControl) ctrl).Active : ctrl.Visible;

                if (controlActive)
                {
                    // Check the page is high enough to fit the control
                    int runningPageBottom = runningTop + ctrl.Height;
                    int availableTop = Height - margin;
                    if (multiPage)
                    {
                        // In multi-page mode, the usable bottom is reduced by the more button's
                        // height plus one vertical gap.
                        availableTop -= _moreButton == null ? 0 : _moreButton.Height + _vGap;
                    }

                    // Move to the top of the next column
                    if (runningPageBottom > availableTop)
                    {
                        runningTop = margin;
                        // Columns advance by the widest control seen so far in this pass. That
                        // width is not reset per column or per page.
                        runningLeft += maxRunningWidth + _hGap;
                    }

                    // Check the page has enough width and shift to the next page if not
                    int runningPageWidth = runningLeft + ctrl.Width;
                    // For example, with Width 100, margin 4, runningLeft 60 and a 40-wide control,
                    // 100 > 96, so the control starts a new page.
                    if (runningPageWidth > Width - margin)
                    {
                        runningTop = margin;
                        runningLeft = margin;
                        ++currentPage;
                        ++_controlPages;
                    }

                    maxRunningWidth = Math.Max(maxRunningWidth, ctrl.Width);

                    if (multiPage && currentPage != _controlPage)
                    {
                        ctrl.Left = Right + 100; // Just off the panel to the right
                    }
                    else
                    {
                        ctrl.Left = runningLeft;
                    }

                    ctrl.Top = runningTop;
                    runningTop += ctrl.Height + _vGap;
                }
            }

            if (_moreButton != null)
            {
                // The more button is made active only by the multi-page pass. It is always
                // anchored at the bottom-left inside the margin.
                _moreButton.Active = multiPage;
                _moreButton.Enabled = true;
                _moreButton.Left = Border.Margin;
                _moreButton.Top = Height - Border.Margin - _moreButton.Height;
            }
        }

        #endregion

    }

}
