using System;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation
{
    #region GridViewComboBoxColumn

    /// <summary>
    /// Represents a ComboBox column in a <c>GridView</c>.
    /// </summary>
    public class GridViewComboBoxColumn
        : DataGridViewComboBoxColumn, IGridViewColumn
    {
        /// <summary>
        /// <c>GridViewComboBoxColumn</c> constructor.
        /// </summary>
        public GridViewComboBoxColumn()
        {
            // The template is what the grid clones for each new row, so every row starts as a
            // GridViewComboBoxCell whose clone carries over the indicator settings and Tag.
            GridViewComboBoxCell template;

            template = new GridViewComboBoxCell();

            this.CellTemplate = template;
        }

        #region Visual

        /// <summary>
        /// Gets or sets the cell template of the column.
        /// </summary>
        /// <exception cref="InvalidCastException">
        /// If a non-<c>null</c> value that is not of type <c>GridViewComboBoxCell</c> is
        /// set to this column.
        /// </exception>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                GridViewComboBoxCell gridViewComboBoxCellTemplate;

                gridViewComboBoxCellTemplate = value as GridViewComboBoxCell;

                // Accepts null or a GridViewComboBoxCell.
                // Anything else throws InvalidCastException before the base template is touched.
                if (value != null && gridViewComboBoxCellTemplate == null)
                {
                    throw new InvalidCastException("Value provided for CellTemplate must be of type GridViewComboBoxCell or derive from it.");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Returns the current template cast to a <c>GridViewComboBoxCell</c>.
        /// </summary>
        GridViewComboBoxCell ComboBoxCellTemplate
        {
            get
            {
                // This is a hard cast, so it throws InvalidCastException whenever the template is
                // not a GridViewComboBoxCell.
                return (GridViewComboBoxCell)CellTemplate;
            }
        }

        #endregion Visual

        #region IGridViewColumn

        /// <summary>
        /// Returns a string that describes the column.
        /// </summary>
        public override string ToString()
        {
            // The capacity of 100 is only a starting size; longer names just grow the builder.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
            sb.Append("GridViewComboBoxColumn { Name=");
            sb.Append(this.Name);
            sb.Append(", Index=");
            // Index is -1 while the column is not in a DataGridView.
            sb.Append(this.Index.ToString());
            sb.Append(" }");
            return sb.ToString();
        }

        /// <summary>
        /// Gets the cell template as an <see cref="IGridViewCell"/>.
        /// </summary>
        public IGridViewCell GridViewCellTemplate
        {
            get
            {
                // This is a hard cast: a template that does not implement IGridViewCell throws
                // InvalidCastException, and a null template returns null.
                return (IGridViewCell)CellTemplate;
            }
        }

        /// <summary>
        /// Gets the <see cref="GridView"/> (control) that owns this column.
        /// </summary>
        public GridView GridView
        {
            get
            {
                // Returns null when the column is hosted by a plain DataGridView or by no grid at
                // all.
                return this.DataGridView as GridView;
            }
        }

        /// <summary>
        /// Indicates whether the cell's editing control should provide the
        /// condensed electricity indicators.
        /// </summary>
        public bool Electric
        {
            get
            {
                // Each getter runs this check before reading the template, and reads only the
                // template. Individual cells can hold other values if they were changed directly.
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);

                return this.GridViewCellTemplate.Electric;
            }
            set
            {
                // The string passed to SetColumnPropInternal matches the cell property of the same
                // name. Keep the two in step if that property is renamed.
                GridViewColumnHelpers.SetColumnPropInternal(this, "Electric", value);
            }
        }

        /// <summary>
        /// Indicates whether the electric indicator icon is left,
        /// right, or center aligned.
        /// </summary>
        public ErrorIconAlignment ElectricIconAlignment
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);

                return this.GridViewCellTemplate.ElectricIconAlignment;
            }
            set
            {
                GridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconAlignment", value);
            }
        }

        /// <summary>
        /// Gets or sets whether to show the electric indicator icon.
        /// </summary>
        public bool ElectricIconHidden
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);

                return this.GridViewCellTemplate.ElectricIconHidden;
            }
            set
            {
                GridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconHidden", value);
            }
        }

        /// <summary>
        /// Indicates the amount of space to include around the electric indicator icon.
        /// </summary>
        public int ElectricIconPadding
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);

                return this.GridViewCellTemplate.ElectricIconPadding;
            }
            set
            {
                GridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconPadding", value);
            }
        }

        /// <summary>
        /// Indicates whether the icon provided by the ErrorProvider is left,
        /// right, or center aligned.
        /// </summary>
        public ErrorIconAlignment ErrorIconAlignment
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);

                return this.GridViewCellTemplate.ErrorIconAlignment;
            }
            set
            {
                GridViewColumnHelpers.SetColumnPropInternal(this, "ErrorIconAlignment", value);
            }
        }

        /// <summary>
        /// Indicates the amount of space to include around the icon displayed by the
        /// ErrorProvider. Because this property indicates the size of the right margin
        /// between the edge of the control and the icon provided by the ErrorProvider,
        /// negative values will cause the right portion of the icon to move outside
        /// the bounds of the control. Similarly, Positive values will cause the
        /// combobox portion of the control to be moved closer to the middle of the
        /// control.
        /// </summary>
        public int ErrorIconPadding
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);

                return this.GridViewCellTemplate.ErrorIconPadding;
            }
            set
            {
                GridViewColumnHelpers.SetColumnPropInternal(this, "ErrorIconPadding", value);
            }
        }

        /// <summary>
        /// The path from the Subject used as the data source to the Value property used
        /// to update the Subject Value.
        /// </summary>
        public string Path
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);

                return this.GridViewCellTemplate.Path;
            }
            set
            {
                GridViewColumnHelpers.SetColumnPropInternal(this, "Path", value);
            }
        }

        /// <summary>
        /// Indicates whether the subject participates in controlling whether the electricity indicators
        /// are displayed and how electric actions are handled.
        /// </summary>
        public SubjectInUseModeConstants SubjectInUseMode
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);

                return this.GridViewCellTemplate.SubjectInUseMode;
            }
            set
            {
                GridViewColumnHelpers.SetColumnPropInternal(this, "SubjectInUseMode", value);
            }
        }

        #endregion IGridViewColumn

        #region Explicit IGridViewColumn

        /// <summary>
        /// Gets the <see cref="DataGridView"/> (control) to which the column belongs.
        /// </summary>
        DataGridView IGridViewColumn.DataGridView
        {
            // The explicit IGridViewColumn members only forward to the matching DataGridViewColumn
            // members.
            get { return this.DataGridView; }
        }

        /// <summary>
        /// Gets the index of the column.
        /// </summary>
        int IGridViewColumn.Index
        {
            get { return this.Index; }
        }

        /// <summary>
        /// Gets or sets the tool tip for the column.
        /// </summary>
        string IGridViewColumn.ToolTipText
        {
            get
            {
                return this.ToolTipText;
            }
            set
            {
                this.ToolTipText = value;
            }
        }

        #endregion // Explicit
    }

    #endregion GridViewComboBoxColumn
}
