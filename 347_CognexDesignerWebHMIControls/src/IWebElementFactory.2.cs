using System.Composition;
using System.Windows;
using Cognex.Designer.WebHMI.Core;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Commands;
using Cognex.Designer.Core.Infrastructure;
using Cognex.Designer.Utils;
using Page = Cognex.Designer.WebHMI.Core.Page;
using Cognex.Designer.ServiceLocator;
using Cognex.Designer.WebHMI.Controls.Widgets.Button;
using Cognex.Designer.WebHMI.Controls.Widgets.Label;
using Cognex.Designer.WebHMI.Controls.Widgets.Checkbox;
using Cognex.Designer.WebHMI.Controls.Widgets.Checkpad;
using Cognex.Designer.WebHMI.Controls.Widgets.Textbox;
using Cognex.Designer.WebHMI.Controls.Widgets.Line;
using Cognex.Designer.WebHMI.Controls.Widgets.DigitEig;
using Cognex.Designer.WebHMI.Controls.Widgets.Rectangle;
using Cognex.Designer.WebHMI.Controls.Widgets.Ellipse;
using Cognex.Designer.WebHMI.Controls.Widgets.Entry;
using Cognex.Designer.WebHMI.Controls.Widgets.Image;
using Cognex.Designer.WebHMI.Controls.Widgets.TabControl;
using Cognex.Designer.WebHMI.Controls.Widgets.ListView;
using Cognex.Designer.WebHMI.Controls.Widgets.GridView;
using Cognex.Designer.WebHMI.Controls.Widgets.DetailView;
using Cognex.Designer.WebHMI.Controls.Widgets.Card;
using Cognex.Designer.WebHMI.Controls.Widgets.Keypad;
using Cognex.Designer.WebHMI.Controls.Widgets.RecipeTable;
using Cognex.Designer.WebHMI.Controls.Widgets.RecipeTableLibrary;
using Cognex.Designer.WebHMI.Controls.Widgets.EditTable;
using Cognex.Designer.WebHMI.Controls.Widgets.EditTableLibrary;
using Cognex.Designer.WebHMI.Controls.Widgets.ListSelector;
using Cognex.Designer.WebHMI.Controls.Widgets.Dropdown;
using Cognex.Designer.WebHMI.Controls.Widgets.Polygon;
using Cognex.Designer.WebHMI.Controls.Widgets.Triggerpad;
using Cognex.Designer.WebHMI.Controls.Widgets.Scale;
using Cognex.Designer.WebHMI.Controls.Widgets.ScaleBar;
using Cognex.Designer.WebHmi.Controls.Widgets.Search;
using Cognex.Designer.WebHmi.Controls.Widgets.File;
using Cognex.Designer.WebHmi.Controls.Widgets.RichText;
using Cognex.Designer.WebHmi.Controls.Widgets.Sidebar;
using Cognex.Designer.WebHMI.Controls.Widgets.Color_picker;
using Cognex.Designer.WebHMI.Controls.Widgets.Barcode;
using Cognex.Designer.WebHMI.Controls.Widgets.Chart;
using Cognex.Designer.WebHMI.Controls.Widgets.RobotView;
using Cognex.Designer.Utils.Logging;
using Cognex.Designer.WebHmi.Controls.Widgets.Tank;
using Cognex.Designer.Implementation.Services;
using Cognex.Designer.WebHMI.Core.Commands;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Contract for building page elements in the designer. Callers depend only on this interface,
    /// so the element types and how each is built can change without touching them.
    /// </summary>
    public interface IWebElementFactory
    {
        /// <summary>
        /// Creates an element of type T at the given position inside the element whose id is
        /// parentGuid. T must derive from WebElement, so one generic call covers every element
        /// type. The position is a WPF Point, so it uses double coordinates in the designer's
        /// coordinate space. The parent is given by id rather than by reference, so a caller needs
        /// only the id.
        /// </summary>
        T Create<T>(Point position, string parentGuid) where T : WebElement;
    }
}
