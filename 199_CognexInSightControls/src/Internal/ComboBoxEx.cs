/*
 * Combo box that draws each item itself, adding an optional image from ImageList and an indent.
 * Items are expected to be ComboBoxExItem, which carries text, an image index and an indent level.
 * Any other item type, or index -1, falls into the catch path, which draws plain text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using TD.SandBar;

namespace Cognex.InSight.Controls.Internal {
    public class ComboBoxEx : ComboBox {
        private ImageList m_ImageList;

        public ComboBoxEx() {
            // Fixed owner draw makes Windows call OnDrawItem for every item.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public ImageList ImageList {
            get { return m_ImageList; }
            set { m_ImageList = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs ea) {
            ea.DrawBackground();
            ea.DrawFocusRectangle();

            ComboBoxExItem item;
            Rectangle bounds = ea.Bounds;
            int indent = 0;
            SolidBrush brush = new SolidBrush(ea.ForeColor);

            try {
                // This cast throws for index -1 or for items of another type, and both cases go to
                // the catch.
                item = (ComboBoxExItem)Items[ea.Index];
                if (m_ImageList != null)
                {
                    Size size = m_ImageList.ImageSize;
                    // Each indent level is half an image width, e.g. 16 px images at level 2 give
                    // 16 px.
                    indent = (size.Width / 2) * item.IndentLevel;
                }

                // We shouldn't be showing the indentation when we're showing only
                // the selection.
                if (bounds.Left > 0)
                    indent = 0;

                if (m_ImageList != null && item.ImageIndex != -1) {
                    // The text starts just right of the image, e.g. left + 16 + indent.
                    m_ImageList.Draw(ea.Graphics, bounds.Left + indent, bounds.Top, item.ImageIndex);
                    ea.Graphics.DrawString(item.Text, ea.Font, brush,
                        bounds.Left + m_ImageList.ImageSize.Width + indent,
                        bounds.Top);
                } else {
                    ea.Graphics.DrawString(item.Text, ea.Font, brush,
                        bounds.Left + indent, bounds.Top);
                }
            } catch {
                // Probably indicates a rendering for no selection yet.
                if (ea.Index != -1) {
                    // Items that are not ComboBoxExItem draw their ToString text.
                    ea.Graphics.DrawString(Items[ea.Index].ToString(), ea.Font, brush,
                        bounds.Left + indent, bounds.Top);
                } else {
                    // Index -1 is the edit area with no selection, so it shows the control's Text.
                    ea.Graphics.DrawString(this.Text, ea.Font, brush,
                        bounds.Left + indent, bounds.Top);
                }
            } finally {
                brush.Dispose();
            }

            base.OnDrawItem(ea);
        }
    }

    /// <summary>
    /// Item data for ComboBoxEx. The constructors chain to defaults of empty text, image index -1
    /// for no image, and indent 0.
    /// </summary>
    public class ComboBoxExItem {
        private string m_Text;
        private int m_ImageIndex;
        private int m_IndentLevel;
        private object m_Tag;

        public ComboBoxExItem() : this("") {
        }

        public ComboBoxExItem(string text) : this(text, -1) {
        }

        public ComboBoxExItem(string text, int imageIndex) : this(text, imageIndex, 0) {
        }

        public ComboBoxExItem(string text, int imageIndex, int indentLevel) {
            m_Text = text;
            m_ImageIndex = imageIndex;
            m_IndentLevel = indentLevel;
        }

        /// <summary>
        /// Returns Text so that plain combo display and ComboBoxEx's fallback path show the item's
        /// text.
        /// </summary>
        public override string ToString() {
            return m_Text;
        }

        public string Text {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public int ImageIndex {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; }
        }

        public int IndentLevel {
            get { return m_IndentLevel; }
            set { m_IndentLevel = value; }
        }

        public object Tag {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
    }
}
