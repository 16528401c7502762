using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Controls;
using Cognex.Extensions;
using Cognex.InSight.Controls.UI.Theme;
using Cognex.Controls.Theming;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Provides a visual "grid" of controls that are oriented in a grid layout.
    /// </summary>
    /// <remarks>
    /// This control supports heterogeneous data types in the grid, however the cells may hold a specific
    /// type of control as defined by <see cref="ControlGridColumnType"/>. Cells may be accessed either via 
    /// indexing the control with two integer values (representing grid column, and row number respectively),
    /// or a string (representing the name of the column) and an integer (representing the grid row number).
    /// Headers may optionally be displayed, however they must be enabled via several methods. These methods
    /// may be used individually or in combination with each other.
    /// <para>
    /// The <see cref="SetModel{T}(ResourceManager)"/>, and <see cref="AddColumn(string, string, ControlGridColumnType)"/>
    /// methods may be used to add a new column in the grid. When using the <see cref="SetModel{T}(ResourceManager)"/>
    /// overload, a type is specified. The concrete type to use is introspected, and columns are automatically added
    /// to the grid from public instance properties on the type. The type of control that is instantiated is determined
    /// from inserting a <see cref="ControlGridViewColumnAttribute"/> attribute onto the property. Additionally, the attribute
    /// may be used to determine the header name (or rather resource name), whether the column's header is visible ir not.
    /// <seealso cref="SetModel{T}(ResourceManager)"/>
    /// </para>
    /// <para>
    /// The <see cref="AddRow"/> method, is used to add an additional row. Calling this method moves the artificial insertion
    /// index to represent where the methods will be added.
    /// </para>
    /// <para>
    /// Once columns and rows have been added to the grid, the <see cref="this[int,int]"/> and <see cref="this[string,int]"/>
    /// indexers may be used to access the individual cells that contain controls within the grid. Additionally, the 
    /// <see cref="GetRow"/>, and <see cref="GetColumnControls(string)"/> methods may be used to enumerate groupings of controls
    /// from the grid. Finally, the <see cref="GetColumnControls(string)"/> method may be used to provide a more
    /// linq style type of enumeration across individual columns.
    /// </para></remarks>

    public partial class ControlGridView : UserControl
    {
        /// <summary>
        /// The default width of an unspecified column.
        /// </summary>
        private const int DefaultColumnWidth = 80;

        #region Fields

        /// <summary>
        /// The artificial impertion index for new columns
        /// </summary>
        private int mColumnInsertIndex;
        /// <summary>
        /// The artificial impertion index for new rows
        /// </summary>
        private int mRowInsertIndex;
        /// <summary>
        /// The next available unique tab index value.
        /// </summary>
        private int mCurrentTabIndex;
        /// <summary>
        /// The height of the uniform rows in the grid.
        /// </summary>
        private int mRowHeight = 30;
        /// <summary>
        /// The collection of columns that exist within the grid.
        /// </summary>
        private BindingList<ControlGridColumnInfo> mColumns = new BindingList<ControlGridColumnInfo>();
        /// <summary>
        /// A read only version of the <see cref="mColumns"/> collection.
        /// </summary>
        private ReadOnlyCollection<ControlGridColumnInfo> mReadOnlyColumns;
        /// <summary>
        /// The <see cref="ControlGridControlFactory"/> with which to create new controls.
        /// </summary>
        private ControlGridControlFactory mFactory;
        /// <summary>
        /// Indicates whether the header is displayed using a gradient appearance, or not.
        /// </summary>
        private bool mShowHeaderGradient;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new <see cref="ControlGridView"/> control with the default <see cref="ControlGridControlFactory"/> 
        /// implementation that supports all built in <see cref="ControlGridColumnType"/> types, and returns their respective
        /// controls.
        /// </summary>
        public ControlGridView()
        {
            // The designer layout must exist before the panels it creates are touched below.
            InitializeComponent();
            // Subscribed before any column is added so Width and SizeType edits on every column
            // reach the layout handler.
            mColumns.ListChanged += mColumns_ListChanged;
            // Wraps the live list, so callers see later columns without being able to add or
            // remove them.
            mReadOnlyColumns = new ReadOnlyCollection<ControlGridColumnInfo>(mColumns);
            mFactory = new TelerikControlGridFactory();
            var scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            // Reserves a header column as wide as the vertical scroll bar so header columns stay
            // aligned with the row cells beneath them.
            pnlHeaders.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, scrollBarWidth);
            // Keeps the rows panel narrower than the header by the scroll bar width; the timer
            // later splits this width among Auto and Percent columns.
            pnlRows.Width = pnlHeaders.Width - scrollBarWidth;
            pnlHeaders.SetDoubleBuffered(true);
            pnlRows.SetDoubleBuffered(true);
            radScrollablePanel1.PanelContainer.SetDoubleBuffered(true);

            // Set through the property so the header panel and any labels pick up the theme
            // colour.
            ShowHeaderGradient = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the read-only collection of columns that have been added to the grid.
        /// </summary>
        public ReadOnlyCollection<ControlGridColumnInfo> Columns
        {
            get { return mReadOnlyColumns;  }
        }

        /// <summary>
        /// Gets or sets the height of each row in the grid.
        /// </summary>
        public int RowHeight
        {
            get { return mRowHeight; }
            set
            {
                // Skips the relayout when the height is unchanged.
                if (mRowHeight != value)
                {
                    mRowHeight = value;
                    
                    pnlRows.SuspendLayout();
                    for (int i = 0; i < pnlRows.RowStyles.Count; ++i)
                    {
                        // Only the absolute rows added by AddRow are resized; the trailing
                        // percent-sized filler row from the designer is left as is.
                        if (pnlRows.RowStyles[i].SizeType == SizeType.Absolute)
                        {
                            pnlRows.RowStyles[i] = new RowStyle(SizeType.Absolute, mRowHeight);
                        }
                    }
                    pnlRows.Height = pnlRows.RowStyles.Cast<RowStyle>().Where(r => r.SizeType == SizeType.Absolute).Sum(r => (int)r.Height);
                    // A layout pass is only forced once a window handle exists.
                    pnlRows.ResumeLayout(IsHandleCreated);
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of the header row.
        /// </summary>
        public int HeaderHeight
        {
            get
            {
                return pnlHeaders.Height;
            }
            set
            {
                tableLayoutPanel1.SuspendLayout();
                // The header row is never shorter than 18 pixels, even for zero or negative
                // values.
                tableLayoutPanel1.RowStyles[0] = new RowStyle(SizeType.Absolute, Math.Max(18, value));
                tableLayoutPanel1.ResumeLayout(IsHandleCreated);
            }
        }

        /// <summary>
        /// Gets the <see cref="Control"/> at the specified grid column and row index.
        /// </summary>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public Control this[int column, int row]
        {
            get
            {
                // Returns null for an empty cell or a position outside the grid.
                return pnlRows.GetControlFromPosition(column, row);
            }
        }

        /// <summary>
        /// Gets the <see cref="Control"/> at the specified grid column name, and row index.
        /// </summary>
        /// <param name="columnName">The name of the column to retrieve the control from.</param>
        /// <param name="row">The 0 based row index of the control to retrieve.</param>
        /// <returns>The control within the specified column, and row.</returns>
        public Control this[string columnName, int row]
        {
            get
            {
                // An unknown name returns null here, so the next line throws a
                // NullReferenceException.
                var info = FindColumn(columnName);
                return this[info.Index, row];
            }
        }

        /// <summary>
        /// Gets the number of rows currently in the grid.
        /// </summary>
        public int RowCount
        {
            // The designer's single filler row is not counted, so a freshly built grid reports 0.
            get { return pnlRows.RowCount - 1; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the header displays as a gradient.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowHeaderGradient
        {
            get
            {
                return mShowHeaderGradient;
            }
            set
            {
                mShowHeaderGradient = value;
                pnlHeaders.DrawGradient = mShowHeaderGradient;

                foreach (Control control in pnlHeaders.Controls)
                {
                    // Existing header labels are recoloured because label colour depends on
                    // whether the gradient is drawn.
                    control.ForeColor = GetForeColor(mShowHeaderGradient);
                }

                Invalidate(true);
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the border of the grid is shown, or not.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBorder
        {
            get
            {
                return radScrollablePanel1.PanelElement.Border.GetVisible();
            }
            set
            {
                radScrollablePanel1.PanelElement.Border.SetVisible(value);
            }
        }
#endregion

        #region Methods

        private static Color GetForeColor(bool gradient)
        {
            // Gradient headers use the column header text colour; flat headers use the normal text
            // colour.
            return ThemeManager.CurrentTheme.GetColorFor(gradient ? ThemeColorId.ColumnHeaderForeColor : ThemeColorId.DefaultForeColor);
        }

        /// <summary>
        /// Performs all necessary cleanup, and breaks references to various subobjects.
        /// </summary>
        /// <remarks>This method exists in anticipation of the <see cref="ControlGridView"/> becoming a proper design time control.</remarks>
        private void Cleanup()
        {
            // The timer is stopped and unhooked first so a pending tick cannot run after the rows
            // panel is cleared below.
            timerAdjustColumns.Stop();
            timerAdjustColumns.Tick -= timerAdjustColumns_Tick;

            if (pnlRows != null)
            {
                // Walks backwards because each removal shifts the remaining indices of the
                // controls collection.
                for (int i = pnlRows.Controls.Count - 1; i > -1; i--)
                {
                    Control control = pnlRows.Controls[i];
                    pnlRows.Controls.Remove(control);
                    if (!control.IsDisposed)
                    {
                        control.Dispose();
                    }
                }
            }
            pnlRows = null;

            mColumns = null;
            mReadOnlyColumns = null;
            mFactory = null;

            // The finalizer would only call Dispose(false), which does no extra cleanup once this
            // has run.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Destructor
        /// </summary>
        ~ControlGridView()
        {
            Dispose(false);
        }

        /// <summary>
        /// Sets the <see cref="ControlGridControlFactory"/> that is used to create new grid cell controls.
        /// </summary>
        /// <param name="factory">A <see cref="ControlGridControlFactory"/> implementation to use when populating the
        /// grid's cells.</param>
        public void SetControlFactory(ControlGridControlFactory factory)
        {
            // Only controls created after this call use the new factory; existing cells are kept.
            mFactory = factory;
        }

        /// <summary>
        /// Restarts the column adjustment timer after yielding to the message loop.
        /// </summary>
        private async void AdjustColumnSizes()
        {
            // Stopping first debounces bursts of size and column changes into a single
            // recalculation 60 ms after the last one.
            timerAdjustColumns.Stop();
            // Yields to the message loop so pending layout settles before the timer is restarted.
            await Task.Yield();

            // Without a handle the timer is not started; the next OnLoad or size change starts it.
            if (IsHandleCreated)
            {
                timerAdjustColumns.Start();
            }
        }

        /// <summary>
        /// Gets the controls in the visible grid at the specified row index.
        /// </summary>
        /// <param name="row">The index of the desired row, where 0 represents the first actual
        /// control enabled row, not the uppper header.</param>
        /// <returns></returns>
        public IEnumerable<Control> GetRow(int row)
        {
            if (pnlRows == null)
            {
                return Arrays<Control>.Empty;
            }

            // One slot per panel column; empty cells come back as null entries.
            var controls = new Control[pnlRows.ColumnCount];
            for (int i = 0; i < pnlRows.ColumnCount; ++i)
            {
                controls[i] = pnlRows.GetControlFromPosition(i, row);
            }
            return controls;
        }

        /// <summary>
        /// Gets an enumerable collection of the controls in a grid column with the specified name.
        /// </summary>
        /// <param name="name">The name of the column to enumerate the controls of.</param>
        /// <returns>Returns an enumrable colleciton of the controls.</returns>
        public IEnumerable<Control> GetColumnControls(string name)
        {
            // An unknown name maps to index -1, which yields an array of nulls rather than an
            // exception.
            return GetColumnControls(this.FindColumn(name)?.Index ?? -1);
        }

        /// <summary>
        /// Gets an enumerable collection of the controls in a grid column with the specified index.
        /// </summary>
        /// <param name="column">The index of the column to enumerate the controls of.</param>
        /// <returns>Returns an enumrable colleciton of the controls.</returns>

        public IEnumerable<Control> GetColumnControls(int column)
        {
            if (pnlRows == null)
            {
                return Arrays<Control>.Empty;
            }

            // Sized by RowCount, so the filler row is excluded.
            var controls = new Control[this.RowCount];
            for (int i = 0; i < this.RowCount; ++i)
            {
                controls[i] = pnlRows.GetControlFromPosition(column, i);
            }
            return controls;
        }

        /// <summary>
        /// Searches the internal collections of columns to find one that matches the
        /// specified name.
        /// </summary>
        /// <param name="name">The search name to locate the column by.</param>
        /// <returns>Returns the found control information or <c>null</c>.</returns>
        private ControlGridColumnInfo FindColumn(string name)
        {
            // Ordinal, case-sensitive comparison; the first match wins, though AddColumn rejects
            // duplicates.
            return mColumns.FirstOrDefault(c => string.Equals(c.Name, name));
        }

        /// <summary>
        /// Gets the currently assigned width of the column at the specified index.
        /// </summary>
        /// <param name="index">The index of the column to get the width of.</param>
        /// <returns>The width of the column.</returns>
        private int GetColumnWidth(int index)
        {
            // Reads the header panel's style; the header and rows panels are kept at the same
            // width by SetColumnWidth.
            return (int)this.pnlHeaders.ColumnStyles[index].Width;
        }

        /// <summary>
        /// Sets the width of the column and row cells aligned with the specified index.
        /// </summary>
        /// <param name="index">The index of the column to change the width of.</param>
        /// <param name="width">The desired width of the column.</param>
        /// <param name="suspend">If set to <c>false</c>, indicates that the caller has set the affected grid parents into a "Suspended"
        /// state, and thus <see cref="SetColumnWidth"/> will not call <see cref="TableLayoutPanel.SuspendLayout()"/> or 
        /// <see cref="TableLayoutPanel.ResumeLayout()"/> on the parent <see cref="TableLayoutPanel"/> objects.</param>
        private void SetColumnWidth(int index, int width, bool suspend = true)
        {
            if (suspend)
            {
                pnlHeaders.SuspendLayout();
            }

            // The header and the rows panel get the same absolute width so the labels stay over
            // their cells.
            pnlHeaders.ColumnStyles[index] = new ColumnStyle(SizeType.Absolute, width);

            if (suspend)
            {
                pnlHeaders.ResumeLayout();
            }

            if (suspend)
            {
                pnlRows.SuspendLayout();
            }
            pnlRows.ColumnStyles[index] = new ColumnStyle(SizeType.Absolute, width);
            if (suspend)
            {
                pnlRows.ResumeLayout();
            }
        }

        /// <summary>
        /// Adds a new control to the current column and row indices.
        /// </summary>
        /// <param name="type">The type of control.</param>
        /// <param name="c">The grid column number to add the control into.</param>
        /// <param name="r">The grid rwo number to add the control into.</param>
        private void AddControl(ControlGridColumnType type, int c, int r)
        {
            Control control = mFactory.GetControl(type);
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // Each new control takes the next shared tab index, so tab order follows creation
            // order across headers and cells.
            control.TabIndex = mCurrentTabIndex++;
            // For example, a TextBox in column 2, row 0 is named "TextBox_2_0".
            control.Name = $@"{type}_{c}_{r}";
            // Account for the control's display row offset, plus the header.
            control.Tag = r + 1;
            pnlRows.Controls.Add(control, c, r);
        }

        /// <summary>
        /// Sets up the <see cref="ControlGridView"/> based on the model and its <see cref="ControlGridViewColumnAttribute"/> attributes.
        /// </summary>
        /// <typeparam name="T">A type whose public instance properties and attributes will be used to auto generate model columns from.</typeparam>
        /// <param name="resources">An optional <see cref="ResourceManager"/> instance that can be used to resolve resource names to display names.</param>
        public void SetModel<T>(ResourceManager resources = null)
        {
            var attrType = typeof(ControlGridViewColumnAttribute);
            var modelType = typeof(T);
            var propertiesWithAttr = TypeDescriptor.GetProperties(modelType).OfType<PropertyDescriptor>().Select(p => new
            {
                Property = p,
                Attribute = p.Attributes[attrType] as ControlGridViewColumnAttribute
            }).Where(a => a.Attribute != null);

            // Properties without the attribute are skipped by the filter above; properties marked
            // Hidden are skipped below.
            foreach (var pair in propertiesWithAttr)
            {
                var property = pair.Property;
                var attribute = pair.Attribute;

                if (attribute.Hidden)
                {
                    continue;
                }

                var name = property.Name;
                var type = attribute.Type;
                var display = property.Name;
                // A null or blank resource name, no resource manager, or a missing resource keeps
                // the property name as the header.
                if (attribute.ShowHeader)
                {
                    var resourceName = attribute.ResourceName;
                    if (resources != null && !string.IsNullOrWhiteSpace(resourceName))
                    {
                        var resourceString = resources.GetString(resourceName);
                        if (resourceString != null)
                        {
                            display = resourceString;
                        }
                    }
                }
                else
                {
                    // An empty header keeps the column but shows no caption.
                    display = string.Empty;
                }

                // Throws if two properties produce the same column name.
                this.AddColumn(display, name, type);
            }
        }

        /// <summary>
        /// Sets the widths of the columns to be no narrower than the specified width, and no less than the persistent size of the header title.
        /// </summary>
        /// <param name="widths"></param>
        public void SetColumnWidths(params int[] widths)
        {
            // Widths map to columns by position; more widths than columns throws an
            // ArgumentOutOfRangeException.
            for (var ii = 0; ii < widths.Length; ii++)
            {
                var color = Columns[ii];
                var header = color.Header;
                var size = TextRenderer.MeasureText(header, Font);
                // Forcing Fixed makes the Width change apply at once through the list-changed
                // handler.
                color.SizeType = ControlGridColumnSizeType.Fixed;
                // For example, 40 pixels with a 60 pixel wide header gives 66, the header width
                // plus 6.
                color.Width = Math.Max(widths[ii], size.Width + 6);
            }
        }

        /// <summary>
        /// Adds a new column to the control grid using the default column width of 80 pixels.
        /// </summary>
        /// <param name="header">The header of the column.</param>
        /// <param name="name">The name of the column.</param>
        /// <param name="type">The control type to add into the column's cells.</param>
        public void AddColumn(string header, string name, ControlGridColumnType type)
        {
            // Names must be unique because lookups by name take the first match.
            if (FindColumn(name) != null)
            {
                throw new ArgumentException("A column with that name already exists");
            }

            pnlHeaders.SuspendLayout();
            // The count grows before the style is inserted at the insert index, keeping styles and
            // columns in step.
            pnlHeaders.ColumnCount++;
            pnlHeaders.ColumnStyles.Insert(mColumnInsertIndex, new ColumnStyle(SizeType.Absolute, DefaultColumnWidth));
            pnlRows.SuspendLayout();
            pnlRows.ColumnCount++;
            pnlRows.ColumnStyles.Insert(mColumnInsertIndex, new ColumnStyle(SizeType.Absolute, DefaultColumnWidth));
            pnlRows.ResumeLayout();

            // Add the header's title text.
            var label = new Label{
                Text = header,
                AutoSize = false,
                 ForeColor = GetForeColor(mShowHeaderGradient),
                 Dock = DockStyle.Fill,
                 Margin = new Padding(0),
                 TextAlign = ContentAlignment.MiddleCenter,
                 Name = $@"Label_{header}_{name}",
                 TabIndex = mCurrentTabIndex++
            };
            pnlHeaders.Controls.Add(label, mColumnInsertIndex, 0);
            mColumns.Add(new ControlGridColumnInfo(mColumnInsertIndex, name, label, type, DefaultColumnWidth));
            
            // Rows that already exist receive a cell for the new column; the last row style is the
            // filler and gets none.
            if (pnlRows.RowCount > 1)
            {
                for (int i = 0; i < pnlRows.RowStyles.Count - 1; ++i)
                {
                    AddControl(type, mColumnInsertIndex, i);
                }
            }

            mColumnInsertIndex++;
            pnlHeaders.ResumeLayout();
        }

        /// <summary>
        /// Adds a new row to the table control grid.
        /// </summary>
        public void AddRow()
        {
            pnlRows.SuspendLayout();
            pnlRows.RowCount++;
            pnlRows.RowStyles.Insert(mRowInsertIndex, new RowStyle(SizeType.Absolute, mRowHeight));

            for (int i = 0; i < mColumns.Count; ++i)
            {
                AddControl(mColumns[i].Type, i, mRowInsertIndex);
            }

            mRowInsertIndex++;

            // The rows panel height is the sum of the absolute rows only, so the percent filler
            // adds nothing and the scroll panel scrolls over the real rows.
            pnlRows.Height = pnlRows.RowStyles.Cast<RowStyle>().Where(r => r.SizeType == SizeType.Absolute).Sum(r=> (int)r.Height);

            pnlRows.ResumeLayout();
        }
        #endregion

        #region Event Override Methods

        /// <summary>
        /// Adjusts the control sizes after the form is created.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AdjustColumnSizes();
        }

        /// <summary>
        /// Adjusts the column sizes if the size of the grid changes.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            AdjustColumnSizes();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Catches when columns are added/changed/removed to/from the grid, and adjusts the layout accordingly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mColumns_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only property edits on an existing column carry a descriptor; adds and removals are
            // ignored here.
            var property = e.PropertyDescriptor;
            if (property != null)
            {
                var column = mColumns.GetAt(e.NewIndex);
                if (column != null)
                {
                    switch (property.Name)
                    {
                        case "Width":
                            if (column.SizeType == ControlGridColumnSizeType.Fixed)
                            {
                                // Fixed widths apply right away; Auto and Percent widths depend on
                                // other columns and go through the debounced timer.
                                SetColumnWidth(column.Index, column.Width);
                            }
                            else
                            {
                                AdjustColumnSizes();
                            }
                            break;

                        case "SizeType":
                            AdjustColumnSizes();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts the sizes of all rows if the current size becomes neccessary.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerAdjustColumns_Tick(object sender, EventArgs e)
        {
            timerAdjustColumns.Stop();

            this.SuspendAll();
            try
            {
                int remainingWidth = pnlRows.Width;
                // Nothing is computed before the panel has a width, for example before the first
                // layout.
                if (remainingWidth <= 0)
                {
                    return;
                }

                var groupsBySizeType = mColumns.GroupBy(c => c.SizeType).ToDictionary(g => g.Key, g => g.ToArray());

                ControlGridColumnInfo[] information;
                if (groupsBySizeType.TryGetValue(ControlGridColumnSizeType.Fixed, out information))
                {
                    // Fixed columns are taken off the width first, leaving the space for Auto and
                    // Percent columns.
                    remainingWidth -= information.Sum(c => c.Width);
                }

                if (groupsBySizeType.TryGetValue(ControlGridColumnSizeType.Auto, out information))
                {
                    foreach (var columnInfo in information)
                    {
                        // With no rows, int.MinValue loses to the header and stored widths in the
                        // Max below.
                        int largestWidth = int.MinValue;
                        for (int ii = 0; ii < RowCount; ++ii)
                        {
                            var control = this[columnInfo.Index, ii];
                            if (control != null)
                            {
                                largestWidth = Math.Max(control.PreferredSize.Width, largestWidth);
                            }
                        }
                        var headerSize = TextRenderer.MeasureText(columnInfo.Header, pnlHeaders.Font);
                        // An Auto column never shrinks below its stored Width, its widest cell or
                        // its header text.
                        var width = Math.Max(columnInfo.Width, Math.Max(largestWidth, headerSize.Width));
                        SetColumnWidth(columnInfo.Index, width, false);
                        remainingWidth -= width;
                    }
                }

                if (groupsBySizeType.TryGetValue(ControlGridColumnSizeType.Percent, out information))
                {
                    // Percent widths are weights relative to their sum, not true percentages.
                    var totalUnitConversionForPercent = information.Sum(c => c.Width); // e.g., 75 would make the 20% 0.2, and 15.
                    foreach (var columnInfo in information)
                    {
                        var widthPercent = columnInfo.Width / (float)totalUnitConversionForPercent;
                        // For example, weights 20 and 55 with 300 pixels left give 80 and 220; a
                        // negative remainder clamps each column to 0.
                        var width = (int)Math.Max(0, Math.Floor(widthPercent * remainingWidth));
                        SetColumnWidth(columnInfo.Index, width, false);
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and swallowed so a bad layout pass cannot crash the message
                // loop; ResumeAll still runs.
                ExceptionHelper.LogAndDebug(exc);
            }
            finally
            {
                this.ResumeAll();
            }
        }

        /// <summary>
        /// Performs cleanup when disposing the object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Cleanup only runs on explicit disposal, because it touches other managed
                // objects.
                Cleanup();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
