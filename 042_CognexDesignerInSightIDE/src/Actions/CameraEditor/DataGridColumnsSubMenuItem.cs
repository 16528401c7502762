/*
 * Declares fourteen empty subclasses of DisplayAction, each published through the
 * System.Composition Export attribute under the IMenuAction contract so a composition container
 * can discover and create it. None adds members, so every behaviour comes from DisplayAction, and
 * the classes differ only by their type.
 */
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    /// <summary>
    /// Export(typeof(IMenuAction)) registers the class under the interface contract rather than its
    /// own type, so an import asking for IMenuAction receives it alongside the others.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class FormatColumnsAutoFitAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class FormatColumnsWidthAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class FormatColumnsAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class FormatUnhideColumnsAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class FormatCellsAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class FormatAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class FormatUnhideRowsAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class FormatRowAutoFitAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class FormatHideRowsAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class FormatRowsHeightAction : DisplayAction
    {
    }

    /// <summary>
    /// Nothing in this file creates these classes, so removing a class's Export attribute drops
    /// that class from composition.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class FormatRowsAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class ImageAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class InsertColumnsAction : DisplayAction
    {
    }

    [Export(typeof(IMenuAction))]
    internal class InsertAction : DisplayAction
    {
    }
}
