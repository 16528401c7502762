/*
 * Adapts the inherited edit-graphic tag to 3D, keeping base construction but swapping the data
 * type, the page display it binds to and the source of editable graphics.
 */
using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight.Tags
{
    public class InSightEditGraphic3DTag : InSightEditGraphicTag
    {
        public InSightEditGraphic3DTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string cellName, IFunctionManager functionManager)
            : base(register, creator, spreadsheetContainer, cellName, functionManager)
        {
        }

        protected override Type GetDataType()
        {
            return typeof(InSightEditGraphic3DTag);
        }

        protected override WebElement GetDisplay(WebPage page)
        {
            // Takes the first 3D display proxy on the page, or null when the page has none.
            return page.ChildComponents.FirstOrDefault(c => c is CjsDisplay3DProxy) as WebElement;
        }

        protected override EditGraphicInfo[] GetEditableGraphics()
        {
            // Reads the container's 3D graphics and casts the array to the element type the
            // inherited logic uses.
            return (EditGraphicInfo[])SpreadsheetContainer.GetEditableGraphics3D();
        }
    }
}
