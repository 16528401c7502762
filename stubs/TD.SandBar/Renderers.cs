// Stands in for the commercial toolbar and menu suite TD.SandBar: the renderers that draw its bars, built on the
// WinForms professional ToolStrip renderer; DrawImageCore draws each item's image.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
    public interface IToolBarRenderer : IDisposable
    {
    }

    public abstract class OfficeRendererBase : ToolStripProfessionalRenderer, IToolBarRenderer
    {
        protected OfficeRendererBase(ProfessionalColorTable colorTable)
            : base(colorTable)
        {
        }

        /// <summary>Draws an item's image in the given bounds.</summary>
        public virtual void DrawImageCore(Image image, Graphics graphics, DrawItemState state, Rectangle bounds)
        {
            if ((state & DrawItemState.Disabled) != 0)
            {
                ControlPaint.DrawImageDisabled(graphics, image, bounds.X, bounds.Y, Color.Transparent);
            }
            else
            {
                graphics.DrawImage(image, bounds);
            }
        }

        /// <summary>Draws an image of an image list in the given bounds.</summary>
        public virtual void DrawImageCore(ImageList imageList, int imageIndex, Graphics graphics, DrawItemState state, Rectangle bounds)
        {
            DrawImageCore(imageList.Images[imageIndex], graphics, state, bounds);
        }

        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            DrawItemState state = item.Enabled ? DrawItemState.Default : DrawItemState.Disabled;
            if (item.Selected)
            {
                state |= DrawItemState.Selected;
            }
            var menuItem = item as ToolStripMenuItem;
            if (menuItem != null && menuItem.Checked)
            {
                state |= DrawItemState.Checked;
            }
            ImageList imageList = item.Owner != null ? item.Owner.ImageList : null;
            if (imageList != null && item.ImageIndex >= 0 && item.ImageIndex < imageList.Images.Count)
            {
                DrawImageCore(imageList, item.ImageIndex, e.Graphics, state, e.ImageRectangle);
            }
            else if (e.Image != null)
            {
                DrawImageCore(e.Image, e.Graphics, state, e.ImageRectangle);
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The look of Office 2003: the professional renderer's system colours.</summary>
    public class Office2003Renderer : OfficeRendererBase
    {
        public Office2003Renderer()
            : base(new ProfessionalColorTable { UseSystemColors = true })
        {
        }
    }

    /// <summary>The look of Office 2007: the professional renderer's own colours.</summary>
    public class Office2007Renderer : OfficeRendererBase
    {
        public Office2007Renderer()
            : base(new ProfessionalColorTable())
        {
        }
    }
}
