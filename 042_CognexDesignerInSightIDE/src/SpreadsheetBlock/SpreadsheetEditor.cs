using System.Windows.Forms.Integration;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.IDE.Actions;
using Cognex.Designer.Sequences;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    /// <summary>
    /// The IDE's document for a spreadsheet block: it shows the block's sheet in a sheet display,
    /// and the sheet editor's menu commands (which cast the current document to it) run the
    /// display's actions on that sheet.
    /// </summary>
    public class SpreadsheetEditor : DocumentEditor, IDisplayActionTarget
    {
        private Spreadsheet spreadsheet;

        public SpreadsheetEditor(IDevEnvModeProvider modeProvider, IDevEnvViewManager viewManager)
            : base(modeProvider, viewManager)
        {
            this.Display = new SolmetorInSightDisplay();
            this.Content = new WindowsFormsHost { Child = this.Display };
        }

        /// <summary>
        /// The display that shows the sheet being edited.
        /// </summary>
        public SolmetorInSightDisplay Display { get; }

        /// <summary>
        /// The menu commands limited to the sheet editor apply to this document.
        /// </summary>
        public ActionVisibility ActionVisibility => ActionVisibility.SheetEditor;

        /// <summary>
        /// The sheet being edited; setting it shows the sheet's sensor view in the display.
        /// </summary>
        public Spreadsheet Spreadsheet
        {
            get => this.spreadsheet;
            set
            {
                this.spreadsheet = value;
                this.Display.InSight = value?.InSight;
            }
        }

        /// <summary>
        /// The sensor view shown in the display (null while no sheet is set).
        /// </summary>
        public SolmetorInSight InSight => this.Display.InSight;

        /// <summary>
        /// The block that contains the sheet being edited (null for a sheet of another container).
        /// </summary>
        public Block SpreadsheetBlock => this.spreadsheet?.Parent as Block;

        /// <summary>
        /// Exports the cells selected in the display to a file.
        /// </summary>
        public SolmetorAction ExportCells => this.Display.Edit.ExportCells;
    }
}
