using System;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.Core.Internal;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;

namespace Cognex.Designer.InSight.Tags
{
    /// <summary>
    /// Create controls for 3D edit graphic tags.
    /// </summary>
    public class InSightEditGraphic3DTag : InSightEditGraphicTag
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="register">ObjectModel register</param>
        /// <param name="creator">Element creator.</param>
        /// <param name="spreadsheetContainer">Spreadsheet container for acquiring tag's source InspectionObject and Cell.</param>
        /// <param name="cellName">The cell name.</param>
        /// <param name="functionManager">Function Manager for getting function parameters.</param>
        public InSightEditGraphic3DTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName, IFunctionManager functionManager)
            :base(register, creator, spreadsheetContainer, cellName, functionManager)
        { }

        /// <summary>
        /// Reports the 3D tag type rather than the base tag type, so the subclass is identified by
        /// its own type.
        /// </summary>
        protected override Type GetDataType()
        {
            return typeof(InSightEditGraphic3DTag);
        }

        /// <summary>
        /// Looks for a 3D display on the page, so the button's click target is searched among that
        /// display's functions and not a 2D display's.
        /// </summary>
        protected override WebElement GetDisplay(WebPage page)
        {
            return page.ChildComponents.FirstOrDefault(c => c is CjsDisplay3DProxy) as WebElement;
        }

        /// <summary>
        /// Reads the 3D editable graphics, so the button URL comes from the 3D list.
        /// </summary>
        protected override EditGraphicInfo[] GetEditableGraphics()
        {
            return SpreadsheetContainer.GetEditableGraphics3D();
        }
    }
}
