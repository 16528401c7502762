using System.ComponentModel;
using System.Linq;
using Cognex.Diagnostics;
using Cognex.Designer.Core;
using Cognex.InSight;

namespace Cognex.Designer.InSight
{
    /// <summary>
    /// Defines an interface for an InVision component that contains an InSight spreadsheet.
    /// </summary>
    public interface ISpreadsheetContainer : IApplicationComponent, INotifyPropertyChanged
    {
        /// <summary>
        /// The spreadsheet contained in the component.
        /// </summary>
        Spreadsheet Spreadsheet { get; }

        /// <summary>
        /// Provides a view (which derives from the SOLMETOR ActiveX control) of the spreadsheet.
        /// </summary>
        SolmetorInSight InSight { get; }

        /// <summary>
        /// The name of the device who owns this spreadsheet.
        /// </summary>
        string SelectedDevice { get; set; }

        /// <summary>
        /// If true, selecting a cell results in the cell's sheet being displayed.  Otherwise, the cell's sheet is displayed in the cell view only.
        /// </summary>
        bool IsSpreadsheetView { get; }

        /// <summary>
        /// Gets the image enities that correspond to the active Edit Graphics for the selected sheet.
        /// </summary>
        /// <returns>A list of active Edit Graphics.</returns>
        EditGraphicInfo[] GetEditableGraphics();

        /// <summary>
        /// Gets the 3d image enities that correspond to the active Edit Graphics for the selected sheet.
        /// </summary>
        /// <returns>A list of active 3d Edit Graphics.</returns>
        EditGraphic3DInfo[] GetEditableGraphics3D();
    }
}
