using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// A cell of a CogGridView that edits one property (Path) of a subject, with the electric and
    /// error icons of the edit controls.
    /// </summary>
    public interface ICogGridViewCell
    {
        int ColumnIndex { get; }
        int RowIndex { get; }
        string ToolTipText { get; set; }
        object Value { get; set; }
        CogGridView CogGridView { get; }
        ICogGridViewEditingControl CogGridViewEditingControl { get; }
        bool OwnCogGridViewEditingControl(int rowIndex, int columnIndex);
        string Path { get; set; }
        ICogChangedEvent Subject { get; }
        CogPropertyWatcher PropertyWatcher { get; }
        CogSubjectInUseModeConstants SubjectInUseMode { get; set; }
        bool Electric { get; set; }
        ErrorIconAlignment ElectricIconAlignment { get; set; }
        bool ElectricIconHidden { get; set; }
        int ElectricIconPadding { get; set; }
        ErrorIconAlignment ErrorIconAlignment { get; set; }
        int ErrorIconPadding { get; set; }
        void SetSubject(ICogChangedEvent value, bool guaranteedSafe);
        void SetPath(string value, bool guranteedSafe);
    }

    /// <summary>A column of a CogGridView whose cells are ICogGridViewCells.</summary>
    public interface ICogGridViewColumn
    {
        ICogGridViewCell CogGridViewCellTemplate { get; }
        CogGridView CogGridView { get; }
        DataGridView DataGridView { get; }
        int Index { get; }
        string ToolTipText { get; set; }
    }

    /// <summary>The editing control that a CogGridView shows in the cell being edited.</summary>
    public interface ICogGridViewEditingControl : IDataGridViewEditingControl
    {
        int EditingControlColumnIndex { get; set; }
    }
}
