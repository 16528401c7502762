using System.Drawing;
using System.Windows.Forms;
using Cognex.Controls.ViewModel;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Holds information about a column in the <see cref="ControlGridView"/>.
    /// </summary>
    public class ControlGridColumnInfo : BasePropertyBag
    {
        /// <summary>
        /// The label header.
        /// </summary>
        private readonly Label mLabel;

        /// <summary>
        /// Creates a new <see cref="ControlGridColumnInfo"/> instance with the specified column index, header, name, type, and desired width.
        /// </summary>
        /// <param name="index">The column index within the grid. This index can be used to look up controls from the grid.</param>
        /// <param name="name">Name contains the name of the column, and exists for easy lookup of components by their column name.</param>
        /// <param name="label">The <see cref="Label"/> control that acts as the header for the column.</param>
        /// <param name="type">The control type.</param>
        /// <param name="width">The desired width of the column.</param>
        public ControlGridColumnInfo(int index, string name, Label label, ControlGridColumnType type, int width)
        {
            // The header text and alignment are read from and written to this label, so edits show
            // at once.
            this.mLabel = label;
            this.Index = index;
            this.Type = type;
            this.Name = name;
            this.Width = width;
            // New columns start as Fixed, so Width is applied directly until SizeType changes.
            this.SizeType = ControlGridColumnSizeType.Fixed;
        }

        /// <summary>
        /// Gets or sets the display text that is displayed at the top of the column.
        /// </summary>
        public string Header
        {
            get { return this.mLabel.Text; }
            set { this.mLabel.Text = value; }
        }

        /// <summary>
        /// Gets or sets the width of the column. The width should be greater than 6, as the rendering code
        /// enforces a minimum width of <see cref="ControlGridColumnInfo.Header"/>'s width + 6.
        /// </summary>
        public int Width
        {
            get { return this.GetField<int>("Width", true); }
            // Setting this raises the change notice that the grid listens to for resizing the
            // column.
            set { this.SetField<int>(value, false, "Width"); }
        }

        /// <summary>
        /// Gets or sets the interpretation of the <see cref="Width"/> property.
        /// </summary>
        public ControlGridColumnSizeType SizeType
        {
            get { return this.GetField<ControlGridColumnSizeType>("SizeType", true); }
            // Changing this makes the grid recompute all Auto and Percent column widths.
            set { this.SetField<ControlGridColumnSizeType>(value, false, "SizeType"); }
        }

        /// <summary>
        /// Gets the index of the column, which can be used to access entire columns of controls
        /// within the grid.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Gets the type of control
        /// </summary>
        public ControlGridColumnType Type { get; private set; }

        /// <summary>
        /// Gets the search name for finding the <see cref="Control"/>s in the grid. Generally
        /// this is the property name from the original owning <see cref="Type"/> of the model.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets or sets the alignment of the text on the header label.
        /// </summary>
        public ContentAlignment TextAlignment
        {
            get { return this.mLabel.TextAlign; }
            set { this.mLabel.TextAlign = value; }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $@"Header: {this.Header}, Name: {this.Name}";
        }
    }
}
