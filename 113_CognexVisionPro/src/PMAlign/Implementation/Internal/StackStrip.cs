/*
 * StackStrip is a vertical ToolStrip whose checkable buttons act as a one-of-many selector. Each
 * StackStripItemDescriptor added becomes a button that keeps the descriptor in its Tag. Checking a
 * different button unchecks the previous one and passes the new descriptor to the delegate given
 * to SetSelectionChangeDelegate. Painting goes through one ToolStripProfessionalRenderer, created
 * once and hooked to the strip's own background and button handlers. Register the delegate before
 * calling SelecDefaultToolStripItem, or that first selection is not reported.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Cognex.VisionPro;

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    /// <summary>
    /// Receives the descriptor taken from the Tag of the button that has just become checked.
    /// </summary>
    public delegate void SelectionChangeDelegate(StackStripItemDescriptor desc);

    public class StackStrip : ToolStrip
    {
        /// <summary>
        /// Created on first use in SetRenderer and reused afterwards; both render handlers read its
        /// ColorTable.
        /// </summary>
        ToolStripProfessionalRenderer _pr = null;
        /// <summary>
        /// The button checked most recently; it is unchecked when another button is checked, and
        /// its Tag supplies the descriptor that is reported.
        /// </summary>
        ToolStripButton _last;
        Form _lastForm;
        SelectionChangeDelegate _selectionChangeHandler;
        private IContainer components;

        public StackStrip()
        {
            Dock = DockStyle.Fill;
            GripStyle = ToolStripGripStyle.Hidden;
            Margin = new Padding(0);
            CanOverflow = false;
            // With AutoSize and CanOverflow off, the strip keeps its docked size and stacks its
            // buttons top to bottom without an overflow menu.
            AutoSize = false;
            LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            SetRenderer();
        }

        /// <summary>
        /// Only one handler is held: a later call replaces the earlier one, and passing null stops
        /// notifications.
        /// </summary>
        public void SetSelectionChangeDelegate(SelectionChangeDelegate selectionChangeHandler)
        {
            _selectionChangeHandler = selectionChangeHandler;
        }

        /// <summary>
        /// The renderer is replaced only when the current one is a professional renderer other than
        /// _pr, so other renderer kinds are left alone. Building _pr only once keeps its two event
        /// subscriptions from being added twice.
        /// </summary>
        void SetRenderer()
        {
            if (Renderer is ToolStripProfessionalRenderer && Renderer != _pr)
            {
                if (_pr == null)
                {
                    _pr = new ToolStripProfessionalRenderer();
                    _pr.RoundedEdges = false;
                    _pr.RenderToolStripBackground += new ToolStripRenderEventHandler(StackStrip_RenderToolStripBackground);
                    _pr.RenderButtonBackground += new ToolStripItemRenderEventHandler(this.StackStrip_RenderButtonBackground);
                }
                Renderer = _pr;
            }
        }

        /// <summary>
        /// Forwards to the virtual method so a subclass can change the background painting.
        /// </summary>
        void StackStrip_RenderToolStripBackground(object sender, ToolStripRenderEventArgs e)
        {
            OnRenderToolStripBackground(e);
        }

        /// <summary>
        /// Fills the strip with a vertical gradient from the middle to the end colour, then draws
        /// its top, left and right borders; the bottom edge stays open.
        /// </summary>
        protected virtual void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (_pr != null)
            {

                Color start = _pr.ColorTable.ToolStripGradientMiddle;
                Color end = _pr.ColorTable.ToolStripGradientEnd;
                Rectangle backRect = new Rectangle(Point.Empty, e.ToolStrip.Size);
                // LinearGradientBrush cannot be built from a rectangle of zero width or height, so
                // the fill is skipped for an empty strip.
                if ((backRect.Width > 0) && (backRect.Height > 0))
                {
                    using (Brush backBrush = new LinearGradientBrush(backRect, start, end, LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillRectangle(backBrush, backRect);
                    }
                }

                // For a 100 by 40 strip, the top line runs from (0,0) to (99,0), the left from
                // (0,0) to (0,39) and the right from (99,0) to (99,39).
                e.Graphics.DrawLine(SystemPens.ControlDarkDark, backRect.X, backRect.Y, backRect.Width - 1, backRect.Y);
                e.Graphics.DrawLine(SystemPens.ControlDarkDark, backRect.X, backRect.Y, backRect.X, backRect.Height - 1);
                e.Graphics.DrawLine(SystemPens.ControlDarkDark, backRect.X + backRect.Width - 1, backRect.Y, backRect.X + backRect.Width - 1, backRect.Height - 1);
            }
        }

        
        void StackStrip_RenderButtonBackground(object sender, ToolStripItemRenderEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
            Color start = _pr.ColorTable.ImageMarginGradientMiddle;
            Color end = _pr.ColorTable.ImageMarginGradientEnd;

            ToolStripButton toolStripButton = e.Item as ToolStripButton;
            // Pressed or checked wins over hover, so the selected button keeps its pressed colours
            // while the mouse is over it; other buttons use the image margin gradient.
            if (toolStripButton.Pressed || toolStripButton.Checked)
            {
                start = _pr.ColorTable.ButtonPressedGradientBegin;
                end = _pr.ColorTable.ButtonPressedGradientEnd;
            }
            else if (toolStripButton.Selected)
            {
                start = _pr.ColorTable.ButtonSelectedGradientBegin;
                end = _pr.ColorTable.ButtonSelectedGradientEnd;
            }

            using (Brush br = new LinearGradientBrush(bounds, start, end, LinearGradientMode.Vertical))
            {
                g.FillRectangle(br, bounds);
            }

            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, bounds);
        }


        /// <summary>
        /// A null descriptor is ignored. The button width is taken from the strip's width at the
        /// moment it is added.
        /// </summary>
        public void AddStackStripItem(StackStripItemDescriptor desc)
        {
            if (desc != null)
            {
                ToolStripButton button = new ToolStripButton();
                button.AutoToolTip = false;
                // CheckOnClick makes a click toggle Checked and raise CheckedChanged, which is
                // where single selection is enforced.
                button.CheckOnClick = true;
                button.AutoSize = false;

                button.Checked = false;

                button.TextImageRelation = TextImageRelation.ImageAboveText;

                button.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // Magenta pixels in the icon are drawn as transparent.
                button.ImageTransparentColor = System.Drawing.Color.Magenta;
                button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                button.Margin = new Padding(0);
                button.Padding = new Padding(20, 10, 0, 0);
                button.Height = 40;
                button.Width = Width;

                // Holding the descriptor in Tag lets the selection handler and ShowToolTips get
                // back to it later.
                button.Tag = desc;
                button.ToolTipText = desc.ToolTip;
                button.Text = desc.Text;
                button.Image = desc.IconImage;
                button.CheckedChanged += new EventHandler(StackStripButton_CheckedChanged);

                Items.Add(button);
            }
        }


        /// <summary>
        /// True restores each button's tooltip from its descriptor; false clears every tooltip. The
        /// loop expects every item to be a ToolStripButton.
        /// </summary>
        public bool ShowToolTips
        {
            set
            {
                bool shouldShowToolTips = value;

                foreach (ToolStripButton tsbButton in this.Items)
                {
                    if (shouldShowToolTips)
                    {
                        StackStripItemDescriptor stackStripItemDescriptor = tsbButton.Tag as StackStripItemDescriptor;
                        if (stackStripItemDescriptor != null)
                        {
                            tsbButton.ToolTipText = stackStripItemDescriptor.ToolTip;
                        }
                    }
                    else
                    {
                        tsbButton.ToolTipText = "";
                    }
                }
            }
        }


        /// <summary>
        /// Only a change to checked matters. If A is checked and B is clicked, A is unchecked,
        /// _last becomes B and B's descriptor is reported. Unchecking A raises this handler again
        /// for A, which then does nothing. Clicking the checked button unchecks it without clearing
        /// _last, so checking it again reports nothing.
        /// </summary>
        void StackStripButton_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripButton button = sender as ToolStripButton;
            if (button != null)
            {
                if (button.Checked)
                {
                    bool bIsNewButtonCheck = false;
                    if (!object.ReferenceEquals(_last, button))
                    {
                        bIsNewButtonCheck = true;
                        if (_last != null)
                            _last.Checked = false;
                    }

                    _last = button;
                    if (bIsNewButtonCheck)
                        executeCheckedButtonAction();
                }
            }
        }


        /// <summary>
        /// Closes any form held in _lastForm before reporting the new selection.
        /// </summary>
        void executeCheckedButtonAction()
        {
            if (_lastForm != null)
            {
                _lastForm.Close();
                _lastForm = null;
            }

            StackStripItemDescriptor selectedItem = _last.Tag as StackStripItemDescriptor;
            // Inform the model about changed selection mode
            if (_selectionChangeHandler != null)
            {
                _selectionChangeHandler(selectedItem);
            }
        }


        /// <summary>
        /// Checking the first button goes through the same CheckedChanged path as a click. Nothing
        /// happens when the strip has no items.
        /// </summary>
        internal void SelecDefaultToolStripItem()
        {
            if (Items.Count > 0)
            {
                (Items[0] as ToolStripButton).Checked = true;
            }
        }


        /// <summary>
        /// Disables every item, whatever its type.
        /// </summary>
        internal void DisableButtons()
        {
            foreach (ToolStripItem toolStripItem in Items)
            {
                toolStripItem.Enabled = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
        }
        #endregion
    }

    /// <summary>
    /// Plain holder for the text, tooltip, icon and selection mode that one strip button shows and
    /// reports.
    /// </summary>
    public class StackStripItemDescriptor
    {
        string _text;
        string _toolTip;
        Image _iconImage;
        Cognex.VisionPro.CogSynthModelEditorV2.SelectionMode _mode;
        public String Text
        {
            get { return _text; }
            set { _text = value; }
        }


        public String ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; }
        }


        public Image IconImage
        {
            get { return _iconImage; }
            set { _iconImage = value; }
        }


        public Cognex.VisionPro.CogSynthModelEditorV2.SelectionMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }


        public StackStripItemDescriptor(String text, String toolTip, Image icon, Cognex.VisionPro.CogSynthModelEditorV2.SelectionMode selectionMode)
        {
            this.Text = text;
            this.ToolTip = toolTip;
            this.IconImage = icon;
            this.Mode = selectionMode;
        }
    }
}
