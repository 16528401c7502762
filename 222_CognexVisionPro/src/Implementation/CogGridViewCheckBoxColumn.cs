using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// A CogGridView column of cells that have an electric appearance
	/// to indicate they are linked into a system.
	/// </summary>
	public class CogGridViewCheckBoxColumn : DataGridViewColumn, ICogGridViewColumn
	{
		#region Persistence

		/// <summary>
		/// The <see cref="ICogGridViewColumn"/> interface -- the <see cref="ICogGridViewCell"/> instance that serves as the column template.
		/// </summary>
		/// <seealso cref="ICogGridViewColumn.CogGridViewCellTemplate"/>
		public ICogGridViewCell CogGridViewCellTemplate {get {return CellTemplate as ICogGridViewCell;}}

		/// <summary>
		/// The <see cref="ICogGridViewColumn"/> interface -- the <see cref="CogGridView"/> to which this column belongs.
		/// </summary>
		/// <remarks>For proper implementation of the <see cref="ICogGridViewEditingControl"/> interface, Cognex recommends that
		/// you avoid using this property when implementing a CogGridViewColumn-derived class.  For more on why, see
		/// <see cref="ICogGridViewEditingControl"/>.</remarks>
		public CogGridView CogGridView {get {return DataGridView as CogGridView;}}

		/// <summary>
		/// The <see cref="ICogGridViewColumn"/> interface -- reports whether cells in the column appear to be linked into the VisionPro system.
		/// </summary>
		/// <remarks>This property is used by the class set the <see cref="CellTemplate"/>'s
		/// <see cref="ICogGridViewCell.Electric"/> property.</remarks>
		public bool Electric
		{
			// Getters read straight from the cell template and call ThrowIfNoCellTemplate first,
			// since CellTemplate may be null. Setters pass SetColumnPropInternal a string naming
			// the same-named ICogGridViewCell property, so renaming a property means changing that
			// string as well.
			get {CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this); return CogGridViewCellTemplate.Electric;}
			set {CogGridViewColumnHelpers.SetColumnPropInternal(this, "Electric", value);}
		}
        
		/// <summary>
		/// The <see cref="ICogGridViewColumn"/> interface -- reports the cell icon alignment that will be shown in cells in the column.
		/// </summary>
		/// <value>One of the <see cref="ErrorIconAlignment"/> settings.</value>
		/// <remarks>This property is used by the class set the <see cref="CellTemplate"/>'s
		/// <see cref="CogGridViewCell.ElectricIconAlignment"/> property.  A common technique is to
		/// set the <see cref="CellTemplate"/> to a user-configured <see cref="ICogGridViewCell"/> instance, and
		/// set this property accordingly, to give the configuration control over behavior while retaining
		/// distributable convenience.</remarks>
		public ErrorIconAlignment ElectricIconAlignment
		{
			get {CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this); return CogGridViewCellTemplate.ElectricIconAlignment;}
			set {CogGridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconAlignment", value);}
		}

		/// <summary>
		/// The <see cref="ICogGridViewColumn"/> interface -- reports whether electric icons will be hidden in cells in the column.
		/// </summary>
		/// <remarks>This property is used by the class set the <see cref="CellTemplate"/>'s
		/// <see cref="CogGridViewCell.ElectricIconHidden"/> property.  A common technique is to
		/// set the <see cref="CellTemplate"/> to a user-configured <see cref="ICogGridViewCell"/> instance, and
		/// set this property accordingly, to give the configuration control over behavior while retaining
		/// distributable convenience.</remarks>
		public bool ElectricIconHidden
		{
			get {CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this); return CogGridViewCellTemplate.ElectricIconHidden;}
			set {CogGridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconHidden", value);}
		}

		/// <summary>
		/// The <see cref="ICogGridViewColumn"/> interface -- reports the electric icon padding that will be used in cells in the column.
		/// </summary>
		/// <value>An integer value that can be interpreted as a number of pixels, as used by the class set the <see cref="CellTemplate"/>'s
		/// <see cref="ICogGridViewCell.ElectricIconPadding"/> property..</value>
		/// <remarks>Usually, unless you use a custom <see cref="ICogGridViewCell"/> derived class, this property sets the
		/// <see cref="CellTemplate"/> property itself, according to a default <see cref="CellTemplate"/> class that 
		/// corresponds to the <see cref="CogGridViewColumn"/>'s purpose.  A common technique is to
		/// set the <see cref="CellTemplate"/> to a user-configured <see cref="ICogGridViewCell"/> instance, and
		/// set these properties accordingly, to give the configuration control over behavior while retaining
		/// distributable convenience.</remarks>
		public int ElectricIconPadding
		{
			get {CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this); return CogGridViewCellTemplate.ElectricIconPadding;}
			set {CogGridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconPadding", value);}
		}

		/// <summary>
		/// The <see cref="ICogGridViewColumn"/> interface -- reports the error icon alignment that will be shown in cells in the column.
		/// </summary>
		/// <value>One of the <see cref="ErrorIconAlignment"/> settings.</value>
		/// <remarks>This property is used by the class set the <see cref="CellTemplate"/>'s
		/// <see cref="CogGridViewCell.ErrorIconAlignment"/> property.  A common technique is to
		/// set the <see cref="CellTemplate"/> to a user-configured <see cref="ICogGridViewCell"/> instance, and
		/// set this property accordingly, to give the configuration control over behavior while retaining
		/// distributable convenience.</remarks>
		public ErrorIconAlignment ErrorIconAlignment
		{
			get {CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this); return CogGridViewCellTemplate.ErrorIconAlignment;}
			set {CogGridViewColumnHelpers.SetColumnPropInternal(this, "ErrorIconAlignment", value);}
		}

		/// <summary>
		/// The <see cref="ICogGridViewColumn"/> interface -- reports the error icon padding that will be shown in cells in the column.
		/// </summary>
		/// <value>An integer value that can be interpreted as a number of pixels, as used by the class set the <see cref="CellTemplate"/>'s
		/// <see cref="ICogGridViewCell.ErrorIconPadding"/> property..</value>
		/// <remarks>Usually, unless you use a custom <see cref="ICogGridViewCell"/> derived class, this property sets the
		/// <see cref="CellTemplate"/> property itself, according to a default <see cref="CellTemplate"/> class that 
		/// corresponds to the <see cref="CogGridViewColumn"/>'s purpose.  A common technique is to
		/// set the <see cref="CellTemplate"/> to a user-configured <see cref="ICogGridViewCell"/> instance, and
		/// set these properties accordingly, to give the configuration control over behavior while retaining
		/// distributable convenience.</remarks>
		public int ErrorIconPadding
		{
			get {CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this); return CogGridViewCellTemplate.ErrorIconPadding;}
			set {CogGridViewColumnHelpers.SetColumnPropInternal(this, "ErrorIconPadding", value);}
		}
        
		/// <summary>
		/// The <see cref="ICogGridViewColumn"/> interface -- reports the subject path extension instructing cells in the column how to link to the <see cref="CogGridView"/> subject.
		/// </summary>
		/// <value>A string value relating cells in the column to the <see cref="CogGridView"/> <see cref="CogGridView.Subject"/> property, as used by the class set as the <see cref="CellTemplate"/>'s
		/// <see cref="ICogGridViewCell.Path"/> property.</value>
		/// <remarks>Usually, unless you use a custom <see cref="ICogGridViewCell"/> derived class, this property sets the
		/// <see cref="CellTemplate"/> property itself, according to a default <see cref="CellTemplate"/> class that 
		/// corresponds to the <see cref="CogGridViewColumn"/>'s purpose.  A common technique is to
		/// set the <see cref="CellTemplate"/> to a user-configured <see cref="ICogGridViewCell"/> instance, and
		/// set these properties accordingly, to give the configuration control over behavior while retaining
		/// distributable convenience.</remarks>
		public string Path
		{
			get {CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this); return CogGridViewCellTemplate.Path;}
			set {CogGridViewColumnHelpers.SetColumnPropInternal(this, "Path", value);}
		}

		/// <summary>
		/// The <see cref="ICogGridViewColumn"/> interface -- reports the cell behavior relative to the column's subject mode.
		/// </summary>
		public CogSubjectInUseModeConstants SubjectInUseMode
		{
			get {CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this); return CogGridViewCellTemplate.SubjectInUseMode;}
			set {CogGridViewColumnHelpers.SetColumnPropInternal(this, "SubjectInUseMode", value);}
		}
        
		#endregion

		/// <summary>
		/// Construct this instance with the <see cref="DataGridViewColumn.CellTemplate"/> property set to a new <see cref="CogGridViewCheckBoxCell"/>
		/// instance with specific properties that mark the column as a check box.
		/// </summary>
		public CogGridViewCheckBoxColumn()
		{
			// The template is assigned first, and its icon settings are then changed on the same
			// instance the column holds.
			CogGridViewCheckBoxCell template = new CogGridViewCheckBoxCell();
			CellTemplate = template;
			// The link icon goes to MiddleLeft with -10 padding, while the error icon keeps
			// MiddleRight and -36. The two icons therefore sit on opposite sides of the glyph,
			// which Paint centres.
			template.ElectricIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
			template.ElectricIconPadding = -10;
		}

		/// <summary>
		/// Set <see cref="CellTemplate"/> to the specified <see cref="CogGridViewCheckBoxCell"/>.
		/// </summary>
		/// <value>A <see cref="CogGridViewCheckBoxCell"/> instance or an instance of a class that inherits from that class.</value>
		/// <seealso cref="ICogGridViewColumn.CogGridViewCellTemplate"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DataGridViewCell CellTemplate 
		{
			get 
			{
				return base.CellTemplate;
			}
			set 
			{
				// Ensure that the cell used for the template is a CogGridViewCheckBoxCell
				CogGridViewCheckBoxCell cell = value as CogGridViewCheckBoxCell;
				// Null is accepted and clears the template. Any cell not derived from
				// CogGridViewCheckBoxCell throws InvalidCastException before the base template
				// changes.
				if ((value != null) && (cell == null)) 
				{
					throw new InvalidCastException("Value provided for CellTemplate must be of type DataGridViewCheckBoxElements.DataGridViewCheckBoxCell or derive from it.");
				}
				base.CellTemplate = value;
			}
		}
		private CogGridViewCheckBoxCell CogCheckBoxCellTemplate 
		{
			get {return(CogGridViewCheckBoxCell)CellTemplate;}
		}
		/// <summary>
		/// Returns a pretty standard represenation of the instance.
		/// </summary>
		/// <returns>The formatted string.</returns>
		public override string ToString()
		{
			// Example result: CogGridViewCheckBoxColumn { Name=Pass, Index=2 }. Index is -1 while
			// the column is not in a grid. The index is formatted with the current culture.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
			sb.Append("CogGridViewCheckBoxColumn { Name=");
			sb.Append(this.Name);
			sb.Append(", Index=");
			sb.Append(this.Index.ToString(System.Globalization.CultureInfo.CurrentCulture));
			sb.Append(" }");
			return sb.ToString();
		}

		#region Explicit interface implementations for ICogGridViewColumn

		/// <summary>
		/// These explicit members forward to the base DataGridViewColumn members of the same name.
		/// </summary>
		DataGridView ICogGridViewColumn.DataGridView {get {return DataGridView;}}
		int ICogGridViewColumn.Index {get {return Index;}}
		
		string ICogGridViewColumn.ToolTipText
		{
			get {return base.ToolTipText;}
			set {base.ToolTipText = value;}
		}
		#endregion
	}
}
