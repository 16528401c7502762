/*
 * Grid column whose cells are CogGridViewTextBoxCell instances, exposing the cell template's
 * settings as column properties. Each getter first calls ThrowIfNoCellTemplate, then reads the
 * value from the template through ICogGridViewCell. Each setter hands the property name and value
 * to SetColumnPropInternal, which applies the change. The CellTemplate setter accepts only
 * CogGridViewTextBoxCell or null, so the casts to the template types hold.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation
{
	/// <exclude />
	public class CogGridViewTextBoxColumn : DataGridViewColumn, ICogGridViewColumn
	{
		/// <exclude />
        public ICogGridViewCell CogGridViewCellTemplate
        {
            get
            {
                return (ICogGridViewCell)CellTemplate;
            }
        }

		/// <exclude />
		public CogGridView CogGridView
		{
			get { return DataGridView as CogGridView; }
		}

		/// <exclude />
		public bool Electric
		{
			get	
				{
					// The guard comes before the read so that a missing template does not reach
					// the ICogGridViewCell dereference.
					CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
					return CogGridViewCellTemplate.Electric;
				}
			set	
				{ 
					// The string must be the exact name of this property, since it is the only
					// thing telling the helper which setting to change.
					CogGridViewColumnHelpers.SetColumnPropInternal(this, "Electric", value); 
					}
		}

		/// <exclude />
		public ErrorIconAlignment ElectricIconAlignment
		{
			get	
				{
					CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
					return CogGridViewCellTemplate.ElectricIconAlignment;
				}
			set	
				{
					CogGridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconAlignment", value);
				}
		}

		/// <exclude />
		public bool ElectricIconHidden
		{
			get	
				{
					CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
					return CogGridViewCellTemplate.ElectricIconHidden;
				}
			set	
				{ 
					CogGridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconHidden", value); 
				}
		}

		/// <exclude />
		public int ElectricIconPadding
		{
			get	
				{
					CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
					return CogGridViewCellTemplate.ElectricIconPadding;
				}
			set	
				{
					CogGridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconPadding", value);
				}
		}

		/// <exclude />
		public ErrorIconAlignment ErrorIconAlignment
		{
			get	
				{ 
					CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
					return CogGridViewCellTemplate.ErrorIconAlignment;
				}
			set	
				{
					CogGridViewColumnHelpers.SetColumnPropInternal(this, "ErrorIconAlignment", value);
				}
		}

		/// <exclude />
		public int ErrorIconPadding
		{
			get	
				{ 
					CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
					return CogGridViewCellTemplate.ErrorIconPadding;
				}
			set	
				{
					CogGridViewColumnHelpers.SetColumnPropInternal(this, "ErrorIconPadding", value);
				}
		}

		/// <exclude />
		[Category("Data"),
		Description("This is an example Description.")]
		public string Path
		{
			get	
				{ 
					CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
					return CogGridViewCellTemplate.Path;
				}
			set	
				{ 
					CogGridViewColumnHelpers.SetColumnPropInternal(this, "Path", value); 
				}
		}

		/// <exclude />
		public CogSubjectInUseModeConstants SubjectInUseMode
		{
			get	
				{
					CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
					return CogGridViewCellTemplate.SubjectInUseMode;
				}
			set	
				{
					CogGridViewColumnHelpers.SetColumnPropInternal(this, "SubjectInUseMode", value);
				}
		}

		/// <exclude />
		public CogGridViewTextBoxColumn()
			: base(new CogGridViewTextBoxCell())
		{
		}

		/// <summary>
		/// The direct cast holds because the CellTemplate setter rejects other cell types; a null
		/// template yields null.
		/// </summary>
		CogGridViewTextBoxCell CogTextBoxCellTemplate
		{
			get	{ return (CogGridViewTextBoxCell)CellTemplate; }
		}

		/// <exclude />
		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				CogGridViewTextBoxCell c = value as CogGridViewTextBoxCell;
				// Null is allowed so the template can be cleared; any other cell type throws
				// before the base template is replaced.
				if (value != null && c == null)
				{
					throw new InvalidCastException("Value provided for CellTemplate must be of type CogGridViewTextBoxCell");
				}
				base.CellTemplate = value;
			}
		}

		/// <exclude />
		public override string ToString()
		{
			// Example output: "CogGridViewTextBoxColumn { Name=Score, Index=2 }", with the index
			// formatted in the current culture.
			StringBuilder s = new StringBuilder(100);

			s.Append("CogGridViewTextBoxColumn");
			s.Append(" { ");
			s.Append("Name=");
			s.Append(this.Name);
			s.Append(", ");
			s.Append("Index=");
			s.Append(Index.ToString(System.Globalization.CultureInfo.CurrentCulture));
			s.Append(" }");

			return s.ToString();
		}

		/// <summary>
		/// The explicit ICogGridViewColumn members simply forward to the inherited
		/// DataGridViewColumn members.
		/// </summary>
		System.Windows.Forms.DataGridView ICogGridViewColumn.DataGridView
		{
			get { return DataGridView; }
		}

		int ICogGridViewColumn.Index
		{
			get { return Index; }
		}

		string ICogGridViewColumn.ToolTipText
		{
			get { return ToolTipText; }
			set { ToolTipText = value; }
		}
	}
}
