using System;
using System.Drawing;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Point = System.Windows.Point;

namespace Cognex.Designer.InSight.Tags
{
    /// <summary>
    /// logic for interaction with cells in insight
    /// can be used in tasks, actions, opc, or anywhere else tags would be used
    /// </summary>
    public abstract class InSightTag : Tag
    {
        private readonly IRegister register;

        private readonly IWebElementCreator elementCreator;

        private string name;

        private object value;

        /// <summary>
        /// the global register for the <see cref="Tag" />.
        /// </summary>
        protected IRegister Register
        {
            get
            { return this.register; }
        }

        /// <summary>
        /// Re-reads the sensor reference whenever the spreadsheet's data source changes, so
        /// connection checks and cell lookups follow the new sensor.
        /// </summary>
        void HandlePropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == InSightSpreadsheetComponent.PropertyClientSpreadsheetDataSource)
            {
                InSight = this.SpreadsheetContainer.InSight;
            }
        }

        /// <summary>
        /// Gets the spreadsheet.
        /// </summary>
        protected ISpreadsheetContainer SpreadsheetContainer { get; }

        private SolmetorInSight InSight { get; set; }

        /// <summary>
        /// Gets the name of the tag.
        /// </summary>
        /// <value>
        /// The name of the tag.
        /// </value>
        public string Name
        {
            get
            {
                // Until a handle is assigned, the cached name is returned. Once a handle exists,
                // its short name always wins and the cache is cleared.
                if (this.Handle == null)
                {
                    return this.name;
                }

                var shortName = this.Handle.ShortName;
                this.name = null;
                return shortName;
            }
        }

        /// <inheritdoc />
        protected override bool GetIsConnected()
        {
            // With no sensor assigned, the tag reports as disconnected rather than throwing.
            if (InSight != null)
            {
                return this.InSight.State != SolmetorInSightState.Offline;
            }

            return false;
        }

        /// <inheritdoc />
        protected override object GetTagValue()
        {
            return this.value;
        }

        /// <summary>
        /// Updates the value.
        /// </summary>
        /// <param name="cell">The cell.</param>
        public void UpdateValue(SolmetorCell cell)
        {
            // Null, empty or errored cells are ignored, so the last good value is kept.
            if (SolmetorCell.IsNullOrEmpty(cell) == false && cell.Error == false)
            {
                // While a write is pending, incoming cell reads are dropped so they cannot
                // overwrite the value the user just set.
                if (this.IsDirty == false)
                {
                    var cellValue = cell.CellValue;
                    this.value = cellValue;
                    this.RaiseValueChange(cellValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this value is reading from a cell
        /// </summary>
        /// <value><c>true</c> if dirty; otherwise, <c>false</c>.</value>
        public bool IsDirty { get; internal set; }

        /// <inheritdoc />
        protected override void SetTagValue(object value)
        {
            // Writes to a read-only tag are silently ignored. The value, the dirty flag and change
            // notifications stay untouched.
            if (this.IsReadOnly)
            {
                return;
            }

            this.value = value;
            // Marking the tag dirty blocks UpdateValue from replacing this value with a cell read
            // until the flag is cleared.
            IsDirty = true;

            base.RaiseValueChange(value);
        }

        /// <summary>
        /// Gets the cell.
        /// </summary>
        /// <returns></returns>
        public SolmetorCell GetCell()
        {
            return this.GetCell(this.InSight);
        }

        /// <summary>
        /// Returns null when there is no sensor, it is offline, or it has no results yet, so
        /// callers must handle null.
        /// </summary>
        private SolmetorCell GetCell(SolmetorInSight c)
        {
            if (c == null)
            {
                return null;
            }

            if (c.State == SolmetorInSightState.Offline)
            {
                return null;
            }

            var results = c.Results;
            if (results == null)
            {
                return null;
            }

            // The lookup uses Name, which is the handle's short name once a handle exists.
            return (SolmetorCell)results.Cells.FindCellByName(this.Name);
        }
        
        /// <summary>
        /// Creates the specified element on the page at the specified position.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="page">The page.</param>
        /// <param name="position">The position.</param>
        /// <returns></returns>
        protected T Create<T>(WebPage page, Point position)
            where T : WebElement
        {
            return this.elementCreator.CreateElement<T>(page, position);
        }
        
        /// <summary>
        /// Loads the part into the page structure at the same position
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="element">The element.</param>
        protected void LoadControl(WebPage page, WebElement element)
        {
            this.elementCreator.LoadControl(page, element);
        }

        /// <summary>
        /// Creates the label at the specified position.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="position">The position.</param>
        /// <returns></returns>
        protected CjsLabelProxy CreateLabel(WebPage page, Point position)
        {
            return this.CreateLabel(page, position, this.Name);
        }
        
        /// <summary>
        /// Creates the label at the specified position.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="position">The position.</param>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        protected CjsLabelProxy CreateLabel(WebPage page, Point position, string text)
        {
            var element = this.Create<CjsLabelProxy>(page, position);
            // The control name is built from Handle.ShortName even when custom text is passed, so
            // Handle must be set before this is called.
            this.GetUniqueControlName(page, element, "lbl" + this.Handle.ShortName);
            element.Text = text;
            return element;
        }

        /// <summary>
        /// Determines a unique control name
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="element">The element.</param>
        /// <param name="baseName">The base name.</param>
        public void GetUniqueControlName(WebPage page, WebElement element, string baseName)
        {
            this.elementCreator.SetUniqueElementName(page, element, baseName);
        }

        /// <summary>
        /// Gets the zone where the control should be placed when added via the IDE.
        /// </summary>
        public virtual string Zone => null;
        
        /// <summary>
        /// If this value is false, there are some errors preventing this from functioning appropriately.
        /// Use this value to determine that parameters are set before using this control.
        /// Do not rely on this value to determine if this control has completed the task it has been asked to do.
        /// </summary>
        /// <value>
        /// <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        [DotField]
        public bool Enabled { get; set; }

#pragma warning disable 618
        /// <summary>
        /// Formats the control based on the cell format information
        /// </summary>
        /// <param name="proxy"></param>
        protected void FormatControl(CjsControlWithFontProxy proxy)
        {
            // Defaults are applied first, so a control with no matching cell or no format still
            // gets a 9-point navy font on a transparent background.
            proxy.FontSize = ((float)9).Round(MidpointRounding.AwayFromZero);
            proxy.BackgroundColor = new CjsColor(Color.Transparent.A, Color.Transparent.R, Color.Transparent.G, Color.Transparent.B);
            proxy.FontColor = new CjsColor(Color.Navy.A, Color.Navy.R, Color.Navy.G, Color.Navy.B);

            var cell = GetCell();
            var format = cell?.CellResult.GetCellFormat();
            // Without a cell or format, only the defaults above remain.
            if (format == null)
            {
                return;
            }

            // An empty colour in the format keeps the default colour rather than clearing it.
            if (!format.BackColor.IsEmpty)
            {
                proxy.BackgroundColor = new CjsColor(format.BackColor.A, format.BackColor.R, format.BackColor.G, format.BackColor.B);
            }

            if (!format.ForeColor.IsEmpty)
            {
                proxy.FontColor = new CjsColor(format.ForeColor.A, format.ForeColor.R, format.ForeColor.G, format.ForeColor.B);
            }

            // Bold is always overwritten from the format, so a bold setting made earlier on the
            // control is lost.
            proxy.Bold = format.FontStyle.HasFlag(FontStyle.Bold);
            // The font size is rounded with midpoints going away from zero, so 10.5 becomes 11 and
            // 10.4 becomes 10.
            proxy.FontSize = format.FontSize.Round(MidpointRounding.AwayFromZero);
        }
#pragma warning restore 618
    }
}
