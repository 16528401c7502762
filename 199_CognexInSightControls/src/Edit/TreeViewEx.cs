/*
 * Tree view that draws itself entirely in OnPaint. Background erase messages are swallowed, and
 * OnPaint clears to BackColor and then walks every node recursively. Root nodes draw as full-width
 * header bands, filled with a gradient or a solid color, with a plus or minus image. Child nodes
 * draw as text with a checked or unchecked image. The color and gradient properties do not
 * invalidate the control, so changes show at the next repaint.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace Cognex.InSight.Controls.Edit
{
    public class TreeViewEx : System.Windows.Forms.TreeView
    {
#region Variables
        const int NULL = 0;
        /// <summary>
        /// Window message number that WndProc swallows; NULL is the message it is replaced with.
        /// </summary>
        const int ERASE = 0x14;
        StringFormat sf;
        private Color mRootBackColor = SystemColors.Control;
        private Color mGradientColorOne = SystemColors.Control;
        private Color mGradientColorTwo = SystemColors.ButtonShadow;
        private bool mUseGradient = true;
#endregion Variables
#region Constructors
        public TreeViewEx()
        {
            sf = new StringFormat(StringFormatFlags.NoWrap);
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // UserPaint hands all drawing to OnPaint, and double buffering with all painting done
            // in WM_PAINT avoids flicker.
            SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer,true);
        }
#endregion
#region Properties
        [DefaultValue(typeof(SystemColors), "Control")]
        public Color GradientColorOne
        {
            get
            {
                return mGradientColorOne;
            }
            set
            {
                // No Invalidate here; the new value is used at the next paint.
                mGradientColorOne = value;
            }
        }
        [DefaultValue(typeof(SystemColors), "ButtonShadow")]
        public Color GradientColorTwo
        {
            get
            {
                return mGradientColorTwo;
            }
            set
            {
                mGradientColorTwo = value;
            }
        }
        [DefaultValue(true)]
        public bool UseGradient
        {
            get
            {
                return mUseGradient;
            }
            set
            {
                mUseGradient = value;
            }
        }
        [DefaultValue(typeof(SystemColors), "Control")]
        public Color RootBackColor
        {
            get
            {
                return mRootBackColor;
            }
            set
            {
                mRootBackColor = value;
            }
        }
#endregion
        private void DrawNodes(System.Windows.Forms.TreeNode node, System.Drawing.Graphics g )
        {
            // Depth-first: the node's children are drawn first, then the braced block below runs
            // for the node itself, with or without children.
            if ( node.Nodes.Count > 0 )
                foreach ( TreeNode tn in node.Nodes )
                    DrawNodes(tn, g);
            {
                if(node.IsVisible)
                {
                    RectangleF nodeRec = node.Bounds;
                    nodeRec.X = 0;
                    // The row is widened to the whole client width from x=0, so indentation is
                    // ignored, e.g. bounds (40,18,60,16) become (0,18,ClientWidth,16).
                    nodeRec.Width = ClientSize.Width;

                    Pen penBorder = new Pen(ForeColor);
                    SolidBrush sb = new SolidBrush(ForeColor);

                    // Nodes without a parent are drawn as header bands.
                    if (node.Parent == null)
                    {
                        Brush SmallRectangleBrush = null;
                        if (mUseGradient)
                        {
                            // An angle of 90 degrees runs the gradient top to bottom, from color
                            // one to color two.
                            SmallRectangleBrush = new System.Drawing.Drawing2D.LinearGradientBrush(nodeRec,
                                mGradientColorOne, mGradientColorTwo, 90);
                        }
                        else
                        {
                            SmallRectangleBrush = new SolidBrush(mRootBackColor);
                        }                            
                        g.FillRectangle(SmallRectangleBrush, nodeRec);
                        // The brush is disposed right after the fill because a new one is made for
                        // each root node.
                        SmallRectangleBrush.Dispose();
                        // A black line on the row's bottom pixel separates the headers.
                        g.DrawLine(System.Drawing.Pens.Black, nodeRec.Left , nodeRec.Bottom - 1 ,
                                nodeRec.Right , nodeRec.Bottom - 1);
                        bool expanded = node.IsExpanded;
                        g.DrawString(node.Text, Font, Brushes.Black, RectangleF.Inflate(nodeRec, -10, 0));
                        // The expanded state selects the minus or plus image, drawn at the row's
                        // left edge 2 px down.
                        g.DrawImage(expanded ? Properties.Resources.Minus : Properties.Resources.Plus, PointF.Add(nodeRec.Location, new SizeF(0, 2)));
                    }
                    else if(node.IsVisible)
                    {
                        bool selectCneckbox = node.Checked;
                        // The text is inset 25 px on each side so it starts after the check image,
                        // which is drawn 10 px from the left and 2 px down.
                        g.DrawString(node.Text, Font, Brushes.Black, RectangleF.Inflate(nodeRec, -25, 0));
                        g.DrawImage(selectCneckbox ? Properties.Resources.Checked : Properties.Resources.Unchecked, PointF.Add(nodeRec.Location, new SizeF(10, 2)));
                    }
                    penBorder.Dispose();
                    sb.Dispose();
                }
            }
        }
        protected override void WndProc(ref Message messg)
        {
            if(ERASE == messg.Msg)
            {
                // Turning the erase message into message 0 skips the default erase; OnPaint clears
                // the surface itself.
                messg.Msg = NULL;
            }
            base.WndProc (ref messg);
        }
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if(DesignMode)
                base.OnPaintBackground(pevent);
            else
            {
                System.Drawing.Drawing2D.GraphicsContainer container = pevent.Graphics.BeginContainer();
                Rectangle boundary = this.Bounds;
                // Shifting by the control's position maps the parent's coordinates onto this
                // control, so the parent's background and content show through in the right place.
                pevent.Graphics.TranslateTransform(-Left, -Top);
                PaintEventArgs pe = new PaintEventArgs(pevent.Graphics, boundary);
                this.InvokePaintBackground(Parent, pe);
                this.InvokePaint(Parent, pe);
                pevent.Graphics.ResetTransform();
                // The container restores the caller's graphics state after the parent's paint.
                pevent.Graphics.EndContainer(container);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The whole surface is cleared first because the erase step is suppressed.
            e.Graphics.Clear(BackColor);
            foreach (TreeNode tn in this.Nodes)
            {
                DrawNodes(tn, e.Graphics);
            }
        }
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged (e);
            // Text and colors are drawn in OnPaint, so the control must repaint after these
            // changes.
            Invalidate();
        }
        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged (e);
            Invalidate();
        }
    }
}
