using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI.Controls.GridHelpers;

namespace Cognex.InSight.Controls.UI.Controls
{
    /// <summary>
    /// Represents the GridViewDataColumn custom type for displaying cells of ProgressBarCellElement type.
    /// </summary>
    public class ProgressBarColumn : GridViewDataColumn
    {
        /// <summary>
        /// DefaultText displayed above the progress bar
        /// </summary>
        private string mDefaultText = string.Empty;
        /// <summary>
        /// The column gives a 0 to 100 range unless it is set otherwise. Minimum and Maximum are
        /// stored as given, with no check that Minimum is less than Maximum.
        /// </summary>
        private int mMaximum = 100;
        private int mMinimum;

        public ProgressBarColumn(string fieldName) : base(fieldName)
        {
        }

        public int Minimum
        {
            get
            {
                return mMinimum;
            }
            set
            {
                mMinimum = value;
            }
        }

        public int Maximum
        {
            get
            {
                return mMaximum;
            }
            set
            {
                mMaximum = value;
            }
        }

        public string DefaultText
        {
            get
            {
                return mDefaultText;
            }
            set
            {
                mDefaultText = value;
            }
        }

        /// <summary>
        /// Override the default GetCellType method to return ProgressBarCellElement type when the curent cell is not a
        /// header or a summary.
        /// </summary>
        /// <param name="row">grid row</param>
        /// <returns>A Type object.</returns>
        public override System.Type GetCellType(GridViewRowInfo row)
        {
            // Only data rows get progress bars; header, summary and other rows use the base cell
            // type.
            if (row is GridViewDataRowInfo)
            {
                return typeof(ProgressBarCellElement);
            }
            return base.GetCellType(row);
        }
    }

    /// <summary>
    /// Represents the GridDataCellElement considering the specified cell element value (which should always be of
    /// ProgressBarItem type) visualize itself as progress bar.
    /// </summary>
    public class ProgressBarCellElement : GridDataCellElement
    {
        private RadProgressBarElement radProgressBarElement;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressBarCellElement"/> class.
        /// </summary>
        /// <param name="column">grid column</param>
        /// <param name="row">grid row</param>
        public ProgressBarCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
        }

        /// <summary>
        /// Overrides the method returning the effective theme type.
        /// </summary>
        protected override System.Type ThemeEffectiveType
        {
            get
            {
                return typeof(GridDataCellElement);
            }
        }

        /// <summary>
        /// Overrides creating the RadProgressBarElement when the cell is composed.
        /// </summary>
        protected override void CreateChildElements()
        {
            base.CreateChildElements();

            // These defaults match the column's own defaults and apply when the cell is not in a
            // ProgressBarColumn.
            string defaultText = string.Empty;
            int minimum = 0;
            int maximum = 100;

            // Make sure the column is of type ProgressBarColumn before using properties defined in ProgressBarColumn
            ProgressBarColumn column = this.DataColumnInfo as ProgressBarColumn;
            if (column != null)
            {
                defaultText = column.DefaultText;
                minimum = column.Minimum;
                maximum = column.Maximum;
            }

            this.radProgressBarElement = new RadProgressBarElement();
            this.radProgressBarElement.Minimum = minimum;
            this.radProgressBarElement.Maximum = maximum;
            this.radProgressBarElement.Text = defaultText;
            this.Children.Add(this.radProgressBarElement);
        }

        /// <summary>
        /// Perform the necessary steps, required to update the internal state when the grid control is refreshed.
        /// </summary>
        public override void UpdateInfo()
        {
            try
            {
                // An exception here is written to debug output, so one bad cell does not stop the
                // grid from redrawing.
                base.UpdateInfo();
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
            }
        }

        /// <summary>
        /// Overrides setting the specified value to this cell.
        /// </summary>
        /// <param name="value">Value to be set to this cell</param>
        protected override void SetContentCore(object value)
        {
            try
            {
                // An IProgressBarElement value sets up the bar itself. Otherwise the text is
                // cleared and only a boxed int sets Value1; any other value leaves the bar's value
                // as it was.
                IProgressBarElement progressItem = value as IProgressBarElement;

                if (progressItem != null)
                {
                    progressItem.Update(this.radProgressBarElement);
                }
                else
                {
                    this.radProgressBarElement.Text = string.Empty;
                    int? progress = value as int?;
                    if (progress != null)
                    {
                        this.radProgressBarElement.Value1 = System.Math.Max(this.radProgressBarElement.Minimum,
                            System.Math.Min(this.radProgressBarElement.Maximum, progress.Value));
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                this.radProgressBarElement.Text = string.Empty;
                this.radProgressBarElement.Value1 = this.radProgressBarElement.Minimum;
            }
        }

        /// <summary>
        /// Overrides GridCellElement.IsCompatible and returns a value indicating whether the current editor is
        /// compatible with the GridColumn instance and the context passed as arguments. If it's not then a different
        /// type will be retrieved through GridViewDataColumn.EditorType or it will be resolved through the
        /// VisualElementProvider.
        /// </summary>
        /// <param name="data">The GridColumn instance for which the the data element is created</param>
        /// <param name="context">Provides additional context for the creation of the data element</param>
        /// <returns>False by default. Derived classes can override and perform additional checks</returns>
        public override bool IsCompatible(GridViewColumn data, object context)
        {
            // Cells are only reused for progress bar columns in plain data rows.
            return (data is ProgressBarColumn) && (context is GridDataRowElement);
        }
    }
}
