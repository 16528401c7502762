/*
 * Defines a grid column whose cells are GridViewTextBoxCell, with one of those cells as its
 * template. Each column property is read from the cell template after
 * GridViewColumnHelpers.ThrowIfNoCellTemplate checks that a template exists. Each is written
 * through GridViewColumnHelpers.SetColumnPropInternal, together with the property's name as a
 * string. The CellTemplate setter lets through only a GridViewTextBoxCell or null, which keeps the
 * template casts below valid.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Implementation;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.VisionProUI.Controls.Implementation
{
    public class GridViewTextBoxColumn : DataGridViewColumn, IGridViewColumn
    {
        /// <summary>
        /// Passes a new GridViewTextBoxCell to the base as the cell template.
        /// </summary>
        public GridViewTextBoxColumn() : base(new GridViewTextBoxCell())
        {
        }

        #region Overrides
        /// <summary>
        /// Null is allowed; any other cell type throws InvalidCastException before the base
        /// template is changed.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                GridViewTextBoxCell textBoxCell = value as GridViewTextBoxCell;
                if (value != null && textBoxCell == null)
                {
                    throw new InvalidCastException("Value provided for CellTemplate must be of type GridViewTextBoxCell");
                }
                base.CellTemplate = value;
            }
        }
        #endregion

        /// <summary>
        /// Direct cast; a null template gives null.
        /// </summary>
        private GridViewTextBoxCell TextBoxCellTemplate
        {
            get { return (GridViewTextBoxCell)CellTemplate; }
        }

        /// <summary>
        /// Gives the name and position, e.g. "GridViewTextBoxColumn { Name=colValue, Index=0 }".
        /// </summary>
        public override string ToString()
        {
            var rtn = new StringBuilder(100);
            rtn.Append("GridViewTextBoxColumn { Name=");
            rtn.Append(this.Name);
            rtn.Append(", Index=");
            rtn.Append(this.Index.ToString(CultureInfo.CurrentCulture));
            rtn.Append(" }");
            return rtn.ToString();
        }

        #region Internal Properties

        /// <summary>
        /// Cast through object to the interface; a null template gives null.
        /// </summary>
        public IGridViewCell GridViewCellTemplate
        {
            get { return (IGridViewCell)(object)CellTemplate; }
        }

        /// <summary>
        /// Null when the column's grid is not a GridView.
        /// </summary>
        public GridView GridView
        {
            get { return DataGridView as GridView; }
        }

        #endregion

        #region IGridViewColumn Members
        /// <summary>
        /// Reading throws through ThrowIfNoCellTemplate when no template is set; writing passes the
        /// name "Electric" and the value to SetColumnPropInternal. The properties below follow the
        /// same pattern with their own names.
        /// </summary>
        public bool Electric
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
                return GridViewCellTemplate.Electric;
            }
            set { GridViewColumnHelpers.SetColumnPropInternal(this, "Electric", value); }
        }
        public ErrorIconAlignment ElectricIconAlignment
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
                return GridViewCellTemplate.ElectricIconAlignment;
            }
            set { GridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconAlignment", value); }
        }

        public bool ElectricIconHidden
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
                return GridViewCellTemplate.ElectricIconHidden;
            }
            set { GridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconHidden", value); }
        }

        public int ElectricIconPadding
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
                return GridViewCellTemplate.ElectricIconPadding;
            }
            set { GridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconPadding", value); }
        }

        public ErrorIconAlignment ErrorIconAlignment
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
                return GridViewCellTemplate.ErrorIconAlignment;
            }
            set
            { GridViewColumnHelpers.SetColumnPropInternal(this, "ErrorIconAlignment", value); }
        }

        public int ErrorIconPadding
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
                return GridViewCellTemplate.ErrorIconPadding;
            }
            set
            { GridViewColumnHelpers.SetColumnPropInternal(this, "ErrorIconPadding", value); }
        }

        DataGridView IGridViewColumn.DataGridView => this.DataGridView;

        int IGridViewColumn.Index => this.Index;

        string IGridViewColumn.ToolTipText
        {
            get { return this.ToolTipText; }
            set { this.ToolTipText = value; }
        }

        /// <summary>
        /// Category and Description are read by the designer's property grid for this property.
        /// </summary>
        [Category("Data"),
        Description("This is an example Description.")]
        public string Path
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
                return GridViewCellTemplate.Path;
            }
            set
            {
                GridViewColumnHelpers.SetColumnPropInternal(this, "Path", value);
            }
        }

        public SubjectInUseModeConstants SubjectInUseMode
        {
            get
            {
                GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
                return GridViewCellTemplate.SubjectInUseMode;
            }
            set
            {
                GridViewColumnHelpers.SetColumnPropInternal(this, "SubjectInUseMode", value);
            }
        }

        #endregion
    }
}
