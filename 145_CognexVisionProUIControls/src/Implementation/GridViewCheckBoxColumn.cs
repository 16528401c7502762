using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Globalization;

using MivaNix;
using InvalidCastException = System.InvalidCastException;

namespace Cognex.VisionProUI.Controls.Implementation
{
	/// <summary>
	/// Represents a column that contains cells in which a user can check or
	/// clear individual check box controls.
	/// </summary>
	public class GridViewCheckBoxColumn : DataGridViewColumn, IGridViewColumn
	{
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="GridViewCheckBoxColumn"/> class.
		/// </summary>
		public GridViewCheckBoxColumn()
		{
			// The settings below go onto the template, so cells cloned from it start with a
			// left-aligned electric icon and padding -10 instead of the cell defaults.
			GridViewCheckBoxCell cell = new GridViewCheckBoxCell();
			this.CellTemplate = cell;
			cell.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
			cell.ElectricIconPadding = -10;
		}

		/// <summary>
		/// Gets a representation of a cell in a <see cref="GridViewCheckBoxColumn"/>
		/// used to generate a new column.
		/// </summary>
		/// <returns>
		/// The <see cref="DataGridViewCell"/> that is cloned to create new cells
		/// as necessary by the column.
		/// </returns>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DataGridViewCell CellTemplate
		{
			get { return base.CellTemplate; }
			set
			{
				GridViewCheckBoxCell checkBoxCell = value as GridViewCheckBoxCell;
				// Null is accepted and clears the template. Any cell that is not a
				// GridViewCheckBoxCell is rejected, which keeps the casts below valid.
				if (value != null && checkBoxCell == null)
				{
					throw new InvalidCastException("Value provided for CellTemplate must be of type DataGridViewCheckBoxElements.DataGridViewCheckBoxCell or derive from it.");
				}
				base.CellTemplate = value;
			}
		}

		private GridViewCheckBoxCell CheckBoxCellTemplate
		{
			// The setter guarantees this cast never fails. A missing template gives null.
			get { return (GridViewCheckBoxCell)this.CellTemplate; }
		}

		/// <summary>
		/// Gets a <see cref="T:String"/> that represents the current
		/// <see cref="T:GridViewCheckBoxColumn"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:String"/> that represents the current
		/// <see cref="T:GridViewCheckBoxColumn"/>.
		/// </returns>
		public override String ToString()
		{
			// 100 is only the starting capacity, and longer names simply grow the buffer. Index is
			// -1 while the column is not in a grid.
			StringBuilder sb = new StringBuilder(100);
			sb.Append("GridViewCheckBoxColumn { Name=");
			sb.Append(this.Name);
			sb.Append(", Index=");
			sb.Append(this.Index.ToString(CultureInfo.CurrentCulture));
			sb.Append(" }");
			return sb.ToString();
		}

		/// <summary>
		/// Gets a representation of a cell in a
		/// <see cref="GridViewCheckBoxColumn"/> used to generate a new column.
		/// </summary>
		/// <returns>The <see cref="IGridViewCell"/> that is cloned to create
		/// new cells as necessary by the column.</returns>
		public IGridViewCell GridViewCellTemplate
		{
			// Returns null when there is no template, which ThrowIfNoCellTemplate checks before
			// any property access.
			get { return (IGridViewCell)this.CellTemplate; }
		}

		/// <summary>
		/// Gets the owning <see cref="P:DataGridViewColumn.GridView"/> of the
		/// column.
		/// </summary>
		/// <value>
		/// The <see cref="P:DataGridViewColumn.GridView"/> of which the owner
		/// is a part of, if any, otherwise <see langword="null"/>.
		/// </value>
		public GridView GridView
		{
			// Null when the column is not in a GridView.
			get { return this.DataGridView as GridView; }
		}

		#region Electric Properties
		/// <summary>
		/// Gets or sets a value indicating whether the column electrically
		/// represents its Subject and Path.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the column electrically represents its
		/// Subject and Path; otherwise, <see langword="false"/>.
		/// </value>
		/// <exception cref="T:InvalidOperationException">
		/// The column does not have a cell template.  If the owning
		/// <see cref="T:DataGridView"/> has been disposed, various properties
		/// on this column may throw <see cref="T:InvalidOperationException"/>
		/// </exception>
		public bool Electric
		{
			get
			{
				// Getters read the template only. A value set directly on a single cell is not
				// reflected here.
				GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
				return this.GridViewCellTemplate.Electric;
			}
			set
			{
				// The setter writes the template and then every cell in the column by reflection
				// on this property name. The string must match the cell property exactly, or the
				// set fails at run time.
				GridViewColumnHelpers.SetColumnPropInternal(this, "Electric", value);
			}
		}

		/// <summary>
		/// Gets or sets a value specifying where the Visual Studio error icon (if
		/// present), electric icon, and validation (red energy bolt) icon is
		/// aligned.
		/// </summary>
		/// <value>
		/// One of the <see cref="P:ErrorIconAlignment"/> values.  If no
		/// value is set, <see cref="F:ErrorIconAlignment.MiddleRight"/> is
		/// the default.
		/// </value>
		/// <exception cref="T:InvalidOperationException">
		/// The column does not have a cell template.  If the owning
		/// <see cref="T:DataGridView"/> has been disposed, various properties
		/// on this column may throw <see cref="T:InvalidOperationException"/>
		/// </exception>
		public ErrorIconAlignment ElectricIconAlignment
		{
			get
			{
				GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
				return this.GridViewCellTemplate.ElectricIconAlignment;
			}
			set
			{
				GridViewColumnHelpers.SetColumnPropInternal(this,
					"ElectricIconAlignment", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the electric icon for a
		/// piece of data is hidden or displayed.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the electric icon is hidden; otherwise,
		/// <see langword="false"/>.  The property value defaults to
		/// <see langword="false"/>.
		/// </value>
		/// <exception cref="T:InvalidOperationException">
		/// The column does not have a cell template.  If the owning
		/// <see cref="T:DataGridView"/> has been disposed, various properties
		/// on this column may throw <see cref="T:InvalidOperationException"/>
		/// </exception>
		public bool ElectricIconHidden
		{
			get
			{
				GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
				return this.GridViewCellTemplate.ElectricIconHidden;
			}
			set
			{
				GridViewColumnHelpers.SetColumnPropInternal(this,
					"ElectricIconHidden", value);
			}
		}

		/// <summary>
		/// Gets or sets the pixel padding between the the left or right edge
		/// of the cell and the Visual Studio error icon (if present), electric
		/// icon, and validation (red energy bolt) icon.
		/// </summary>
		/// <value>
		/// <para>The amount of pixel padding to place between the cell edge and
		/// the icons, in pixels.</para>
		/// </value>
		/// <exception cref="T:InvalidOperationException">
		/// The column does not have a cell template.  If the owning
		/// <see cref="T:DataGridView"/> has been disposed, various properties
		/// on this column may throw <see cref="T:InvalidOperationException"/>
		/// </exception>
		public int ElectricIconPadding
		{
			get
			{
				GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
				return this.GridViewCellTemplate.ElectricIconPadding;
			}
			set
			{
				GridViewColumnHelpers.SetColumnPropInternal(this,
					"ElectricIconPadding", value);
			}
		}

		/// <summary>
		/// Gets or sets a value specifying where the (red) error icon is
		/// aligned when displayed in a cell.
		/// </summary>
		/// <value>
		/// One of the <see cref="P:ErrorIconAlignment"/> values.  The design
		/// time default value is
		/// <see cref="F:ErrorIconAlignment.MiddleRight"/>.
		/// </value>
		/// <exception cref="T:InvalidOperationException">
		/// The column does not have a cell template.  If the owning
		/// <see cref="T:DataGridView"/> has been disposed, various properties
		/// on this column may throw <see cref="T:InvalidOperationException"/>
		/// </exception>
		public ErrorIconAlignment ErrorIconAlignment
		{
			get
			{
				GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
				return this.GridViewCellTemplate.ErrorIconAlignment;
			}
			set
			{
				GridViewColumnHelpers.SetColumnPropInternal(this,
					"ErrorIconAlignment", value);
			}
		}

		/// <summary>
		/// Gets or sets a value specifying the pixel offset from the
		/// <see cref="P:ErrorIconAlignment"/> at which the error icon is
		/// displayed when shown in a cell.
		/// </summary>
		/// <value>
		/// The amount of additional padding to place between the cell edge and
		/// the error icon, in pixels.
		/// </value>
		/// <exception cref="T:InvalidOperationException">
		/// The column does not have a cell template.  If the owning
		/// <see cref="T:DataGridView"/> has been disposed, various properties
		/// on this column may throw <see cref="T:InvalidOperationException"/>
		/// </exception>
		public int ErrorIconPadding
		{
			get
			{
				GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
				return this.GridViewCellTemplate.ErrorIconPadding;
			}
			set
			{
				GridViewColumnHelpers.SetColumnPropInternal(this,
					"ErrorIconPadding", value);
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies a location within the
		/// <see cref="P:DataGridViewColumn.Subject"/> or an abritrary
		/// <b>Object</b> from which a cell may extract its value.
		/// </summary>
		/// <value>
		/// A <see cref="T:String"/> that specifies a location within the
		/// <see cref="P:DataGridViewColumn.Subject"/> or an abritrary
		/// <b>Object</b> from which a cell may extract its value.
		/// </value>
		/// <remarks>
		/// <para>
		/// The value of this property will contain the value assigned to it
		/// regardless if the grid column is electric.
		/// </para>
		/// <para>
		/// This property must be set for the grid column's display functions
		/// to operate.  This property does not have a default value and if it
		/// evaluates to <see langword="null"/> by the time it is accessed
		/// by the column, the column will not have any valid value to display
		/// and will consequently be empty.
		/// </para>
		/// </remarks>
		/// <exception cref="T:InvalidOperationException">
		/// The column does not have a cell template.  If the owning
		/// <see cref="T:DataGridView"/> has been disposed, various properties
		/// on this column may throw <see cref="T:InvalidOperationException"/>
		/// </exception>
		public string Path
		{
			get
			{
				GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
				// A null path is returned as is, and cells then have no value to display.
				return this.GridViewCellTemplate.Path;
			}
			set
			{
				GridViewColumnHelpers.SetColumnPropInternal(this, "Path", value);
			}
		}

		/// <summary>
		/// Gets or sets how the cells of the column behave while their
		/// Subject is in use.
		/// </summary>
		/// <value>
		/// One of the <see cref="T:SubjectInUseModeConstants"/> values.
		/// </value>
		/// <exception cref="T:InvalidOperationException">
		/// The column does not have a cell template.  If the owning
		/// <see cref="T:DataGridView"/> has been disposed, various properties
		/// on this column may throw <see cref="T:InvalidOperationException"/>
		/// </exception>
		public SubjectInUseModeConstants SubjectInUseMode
		{
			get
			{
				GridViewColumnHelpers.ThrowIfNoCellTemplate(this);
				return this.GridViewCellTemplate.SubjectInUseMode;
			}
			set
			{
				GridViewColumnHelpers.SetColumnPropInternal(this,
					"SubjectInUseMode", value);
			}
		}
		#endregion

		#region IGridViewColumn Members
		DataGridView IGridViewColumn.DataGridView
		{
			get { return this.DataGridView; }
		}

		int IGridViewColumn.Index
		{
			get { return this.Index; }
		}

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
		#endregion
	}
}
