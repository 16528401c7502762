/*
 * Lays out child controls top to bottom in columns, moving left to right, and splits them into
 * pages when the columns run past the panel's width; a "more" button steps through the pages.
 * Which controls take part, and in what order, comes from a snapshot made by LockControlOrder.
 * Arrange runs a single-page pass to count pages. When there is more than one page and a more
 * button exists, it runs a multi-page pass that reserves room at the bottom for that button and
 * moves controls of other pages out of view. Resizing, Refresh and clicks on the more button all
 * call Arrange again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Cognex.Telvaren.Controls.Properties;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// A telvaren group box designed to arrange controls amoung multiple pages.
    /// </summary>
	[Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(IDesigner))]
    public class TelvarenMultiplexingControlPanel : TelvarenGroupBox
    {
        /// <summary>
        /// Index of the page currently shown. The private Arrange resets _controlPages and recounts
        /// it on every pass.
        /// </summary>
        private int _controlPage;
        private TelvarenButton _moreButton;
		private List<TelvarenControl> _allControls = new List<TelvarenControl>();
        private int _hGap = 2;
        private int _vGap = 2;
        private int _controlPages = 1;
        /// <summary>
        /// Snapshot of Controls, excluding the more button, that Arrange lays out. Controls added
        /// later are ignored until LockControlOrder runs again.
        /// </summary>
        private readonly List<Control> _positionedControlList = new List<Control>();

		/// <exclude />
        public TelvarenMultiplexingControlPanel()
            : base()
        { }

		/// <exclude />
		[Category("Layout"), Description("Gets or sets the vertical gap between controls.")]
        public int VerticalGap
        {
            get
            {
                return _vGap;
            }
            set
            {
                if (_vGap != value)
                {
                    // Negative values are clamped to 0. Invalidate only repaints; the new gap is
                    // used at the next Arrange.
                    _vGap = Math.Max(0, value);
                    Invalidate();
                }
            }
        }

		/// <exclude />
		[Category("Layout"), Description("Gets or sets the desired nominal horizontal gap between control columns.")]
        public int HorizontalGap
        {
            get
            {
                return _hGap;
            }
            set
            {
                if (_hGap != value)
                {
                    _hGap = Math.Max(0, value);
                    Invalidate();
                }
            }
        }

		/// <exclude />
        [Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TelvarenButton MoreButton
        {
            get
            {
                return _moreButton;
            }

            // Swapping buttons removes the old one from Controls and unhooks its Click handler,
            // then hooks the new one and adds it if it is not already a child.
            set
            {
                if (!ReferenceEquals(_moreButton, value))
                {
                    if (null != _moreButton)
                    {
                        if (this.Controls.Contains(_moreButton))
                        {
                            this.Controls.Remove(_moreButton);
                        }
                        _moreButton.Click -= MoreButton_Click;
                    }

                    _moreButton = value;

                    if (null != _moreButton)
                    {
                        _moreButton.Click += MoreButton_Click;
                    }

                    if (!this.Controls.Contains(_moreButton))
                    {
                        this.Controls.Add(_moreButton);
                    }
                }
            }
        }

		/// <summary>
		/// Arange the controls within the panel.
		/// </summary>
        public void Arrange()
        {
            // In the designer, controls keep the positions set by hand.
            if (Site != null && Site.DesignMode)
            {
                return;
            }

            // The first Arrange takes the snapshot itself, using the current more button.
            if (_positionedControlList.Count == 0)
            {
                LockControlOrder(MoreButton);
            }

            BeginUpdate();
            try
            {
                // This pass counts pages without reserving space for the more button.
                Arrange(false);
                if (_moreButton != null)
                {
                    if (_controlPages > 1)
                    {
                        // Reserving room for the more button shortens each column, which can raise
                        // the page count, so the pages are counted again.
                        Arrange(true);
                        if (_controlPage >= _controlPages)
                        {
                            // If the current page is past the new count, it is clamped to the last
                            // page and laid out again.
                            _controlPage = Math.Min(_controlPage, _controlPages - 1);
                            Arrange(true);
                        }
                    }
                    else
                    {
                        // Without a more button, only the single-page pass runs. That pass puts
                        // controls of every page at their computed positions instead of moving
                        // later pages out of view.
                        _controlPage = 0;
                    }
                }
			}
			finally
			{
				EndUpdate();
			}
        }

		/// <summary>
		/// Arranges the panel, then refreshes it and its child controls.
		/// </summary>
		public override void Refresh()
		{
			// Lays the controls out first so the repaint that follows shows the new positions;
			// then each child is refreshed as well.
			Arrange();
			base.Refresh();
			foreach (object ctrl in Controls)
			{
				((Control)ctrl).Refresh();
			}
		}

		/// <summary>
		/// Locks the order of the controls into a new state by placing the more button at the end.
		/// </summary>
		public void LockControlOrder(TelvarenButton moreButton)
		{
			// The given more button is left out of the snapshot and then installed through the
			// MoreButton setter.
			_positionedControlList.Clear();
			foreach (Control ctrl in Controls)
			{
				if (!ReferenceEquals(moreButton, ctrl))
				{
					_positionedControlList.Add(ctrl);
				}
			}

			MoreButton = moreButton;
		}

		/// <summary>
		/// Creates a more button.
		/// </summary>
		public TelvarenButton CreateMoreButton(TelvarenButton modelButton)
		{
		    if (null == modelButton)
		    {
		        modelButton = FindFirstButton();
		    }
			// With no model given, the new button copies the look of the first TelvarenButton
			// child. The result is not added to the panel; LockControlOrder or MoreButton does
			// that.
			TelvarenButton result = null == modelButton ? new TelvarenButton() : new TelvarenButton(modelButton);

			result.Text = Strings.MoreEllipses;
			result.Image = Resources.More;
			result.Name = "btnMore";
			return result;
		}

		/// <summary>
		/// Disposes the more button if we created it.
		/// </summary>
		/// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Removes the more button from Controls, unhooks its Click handler and disposes it
                // before the base disposes the remaining children.
                TelvarenButton moreButton = _moreButton;
                MoreButton = null;
                if (null != moreButton)
                {
                    moreButton.Dispose();
                }
            }
            base.Dispose(disposing);
		}
        private void MoreButton_Click(object sender, EventArgs e)
        {
            // The page index wraps around, so with 3 pages the clicks go 0, 1, 2, 0.
            _controlPage = (_controlPages > 0) ? (_controlPage + 1) % _controlPages : 0;
            Arrange();
        }

		/// <summary>
		/// Rearrange the contents of the control when resized.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
        {
			base.OnResize(e);
			// Every resize re-runs the full layout.
			Arrange();
        }

        private TelvarenButton FindFirstButton()
        {
            foreach (Control ctrl in Controls)
            {
                TelvarenButton retVal = ctrl as TelvarenButton;
                if( null != retVal)
                {
                    return retVal;
                }
            }
            return null;
        }

		/// <summary>
		/// Arrange the controls within one page of this control.
		/// </summary>
        private void Arrange(bool multiPage)
        {
            // leftP tracks the vertical position inside a column and becomes Top; topP tracks the
            // column's horizontal position and becomes Left.
            int hMargin = Border.Margin;
            int leftP = hMargin;
            int topP = hMargin;

			_controlPages = 1;
			int currPage = 0;

            // colW is not reset when a new column starts, so each column step uses the widest
            // control placed so far.
            int colW = 0;
            foreach (Control ctrl in _positionedControlList)
            {
                // Hidden controls take no space. Telvaren controls are tested by Active, other
                // controls by Visible.
                if( ctrl is TelvarenControl ? ((TelvarenControl)ctrl).Active : ctrl.Visible)
                {

                    // Example with Height 100, margin 4, gap 2 and controls 30 high: the bottoms
                    // land at 34 and 66, and the third control (98 > 96) starts a new column. With
                    // a 20-high more button the limit drops to 74, and the third control moves the
                    // same way.
                    int xCoord = leftP + ctrl.Height;
                    int yCoord = Height - hMargin;
                    if (multiPage)
					{
						yCoord -= (_moreButton == null) ? 0 : _moreButton.Height + _vGap;
					}
                    if (xCoord > yCoord)
                    {
                        leftP = hMargin;
                        topP += colW + _hGap;
                    }

                    // A column that would run past the right margin starts a new page at the
                    // top-left corner.
                    if (topP + ctrl.Width > Width - hMargin)
                    {
                        leftP = hMargin;
                        topP = hMargin;
						currPage++;
						_controlPages++;
                    }

                    colW = Math.Max(colW, ctrl.Width);
					if (!multiPage || currPage == _controlPage)
					{
						ctrl.Left = topP;
					}
					else
					{
						// Controls not on the current page are moved past the panel's right edge
						// so that only the current page shows.
						ctrl.Left = Right + 100;
					}
                    ctrl.Top = leftP;
                    leftP += ctrl.Height + _vGap;
                }
            }
            // The more button sits at the bottom-left corner and is active only after a multi-page
            // pass.
            if (_moreButton != null)
            {
                _moreButton.Active = multiPage;
                _moreButton.Enabled = true;
                _moreButton.Left = Border.Margin;
                _moreButton.Top = Height - Border.Margin - _moreButton.Height;
            }
		}
    }
}
