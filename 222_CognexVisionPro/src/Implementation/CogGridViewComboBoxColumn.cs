using System;
using System.Text;
using System.Windows.Forms;

using System.ComponentModel;
using System.Windows.Forms.Design;



using Cognex.VisionPro.Internal;

namespace Cognex.VisionPro.Implementation {
  /// <summary>
  /// The grid view column for the CogGridViewComboBoxCell, which is a combo box with special enhancements.
  /// </summary>
  [ToolboxItem(false)]
  public class CogGridViewComboBoxColumn : DataGridViewComboBoxColumn, ICogGridViewColumn {
    #region Public Methods & Properties...                     
    /// <summary>
    /// Gets the Cell Template as an ICogGridViewCell instead of a DataGridViewCell primitive.
    /// This is done this way so that it can get the defaults from the associated shared CogGridViewComboBoxCell.
    /// </summary>
    public ICogGridViewCell CogGridViewCellTemplate {
      get {
        // Null if the template is not an ICogGridViewCell. ThrowIfNoCellTemplate turns that case
        // into an InvalidOperationException in every getter below.
        return this.CellTemplate as ICogGridViewCell;
      }
    }

    /// <summary>
    /// Gets the DataGridView as CogGridView.
    /// </summary>
    public CogGridView CogGridView {
      get { return this.DataGridView as CogGridView; }
    }

    /// <summary>
    /// If set scans through the grid to determine if any unhandled exceptions 
    /// occurred.
    /// </summary>
    public bool Electric {
      get {
        CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
        return CogGridViewCellTemplate.Electric;
      }
      set {
        // Each setter writes to the template, then to this column's cell in every existing row,
        // looking the property up by name. The name must match a public property on the cell's
        // type.
        CogGridViewColumnHelpers.SetColumnPropInternal(this, "Electric", value);
      }
    }

    /// <summary>
    /// Gets or sets a value specifying where in the cell the error indicator
    /// should be displayed.
    /// </summary>
    public ErrorIconAlignment ElectricIconAlignment {
      get {
        CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
        return CogGridViewCellTemplate.ElectricIconAlignment;
      }
      set {
        CogGridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconAlignment", value);
      }
    }

    /// <summary>
    /// Gets or sets a flag that prevents the electric icon from showing. If the electric icon
    /// is already showing, it will turn off. If the icon is not showing, setting this property
    /// to false will have no effect.
    /// </summary>
    public bool ElectricIconHidden {
      get {
        CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
        return CogGridViewCellTemplate.ElectricIconHidden;
      }
      set {
        CogGridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconHidden", value);
      }
    }

    /// <summary>
    /// Gets or sets an offset in pixels used to position the electric icon within the cell.
    /// The icon by default is placed within 3 pixels of the electric icon. This property
    /// allows you to customize that distance.
    /// </summary>
    public int ElectricIconPadding {
      get {
        CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
        return CogGridViewCellTemplate.ElectricIconPadding;
      }
      set {
        CogGridViewColumnHelpers.SetColumnPropInternal(this, "ElectricIconPadding", value);
      }
    }

    /// <summary>
    /// Gets or sets a value specifying where in the cell the error indicator
    /// should be displayed.
    /// </summary>
    public ErrorIconAlignment ErrorIconAlignment {
      get {
        CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
        return CogGridViewCellTemplate.ErrorIconAlignment;
      }
      set {
        CogGridViewColumnHelpers.SetColumnPropInternal(this, "ErrorIconAlignment", value);
      }
    }

    /// <summary>
    /// Gets or sets an offset in pixels used to position the error icon within the cell.
    /// The icon by default is placed within 3 pixels of the rigth or left edge of the cell,
    /// depending on <see cref="ErrorIconAlignment"/>. This property
    /// allows you to customize that distance.
    /// </summary>
    public int ErrorIconPadding {
      get {
        CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
        return CogGridViewCellTemplate.ErrorIconPadding;
      }
      set {
        CogGridViewColumnHelpers.SetColumnPropInternal(this, "ErrorIconPadding", value);
      }
    }

    /// <summary>
    /// Get path of the UI display
    /// </summary>
    public string Path {
      get {
        CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
        return CogGridViewCellTemplate.Path;
      }
      set {
        // Setting a new path rebinds any cell in the column that already has a subject. Because
        // the call goes through reflection, the exception thrown while the subject is in use
        // surfaces wrapped in a TargetInvocationException.
        CogGridViewColumnHelpers.SetColumnPropInternal(this, "Path", value);
      }
    }

    /// <summary>
    /// Determines how the UI behaves while inspection is running
    /// </summary>
    public CogSubjectInUseModeConstants SubjectInUseMode {
      get {
        CogGridViewColumnHelpers.ThrowIfNoCellTemplate(this);
        return CogGridViewCellTemplate.SubjectInUseMode;
      }
      set {
        CogGridViewColumnHelpers.SetColumnPropInternal(this, "SubjectInUseMode", value);
      }
    }

    /// <summary>
    /// The constructor.
    /// </summary>
    public CogGridViewComboBoxColumn() {
      // A column always starts with a combo box cell template, so the getters work before any
      // template is assigned.
      CogGridViewComboBoxCell ccbc = new CogGridViewComboBoxCell();
      this.CellTemplate = ccbc;
    }


    /// <summary>
    /// A little casting extension.
    /// </summary>
    private CogGridViewComboBoxCell CogComboBoxCellTemplate {
      get { return CellTemplate as CogGridViewComboBoxCell; }
    }

    /// <summary>
    /// Redefine the cell template.
    /// 
    /// Setter forces CogComboBoxCell
    /// and derivations from it. 
    /// </summary>
    public override DataGridViewCell CellTemplate {
      get {
        return base.CellTemplate;
      }
      set {
        // Null is accepted and clears the template, after which every getter above throws. Any
        // other cell type throws InvalidCastException.
        CogGridViewComboBoxCell tmp = value as CogGridViewComboBoxCell;
        if ((value != null) && (tmp == null))
          throw new System.InvalidCastException("Value provided for CellTemplate must be of type CogGridViewComboBoxCell or derive from it.");
        base.CellTemplate = value;
      }
    }

    /// <summary>
    /// For debugging purposes.
    /// </summary>
    public override string ToString() {
      // Example output: "CogGridViewComboBoxColumn { Name=Mode, Index=2 }".
      StringBuilder sb = new StringBuilder(100);
      sb.Append("CogGridViewComboBoxColumn { Name=");
      sb.Append(this.Name);
      sb.Append(", Index=");
      sb.Append(this.Index.ToString());
      sb.Append(" }");
      return sb.ToString();
    }
    #endregion
    #region Implement interfaces                                
    DataGridView ICogGridViewColumn.DataGridView {
      get { return this.DataGridView; }
    }

    int ICogGridViewColumn.Index {
      get { return this.Index; }
    }

    string ICogGridViewColumn.ToolTipText {
      get { return this.ToolTipText; }
      set { this.ToolTipText = value; }
    }
    #endregion
  }
}
