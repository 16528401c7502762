// Stands in for the commercial WinForms control suite Telerik.WinControls: the grid's visual element base, the
// animation timer switch, the command bar's customize dialog hook and the grid columns' design-time editor.
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Telerik.WinControls.UI
{
    /// <summary>The base of the grid's row and cell elements.</summary>
    public class GridVisualElement : LightVisualElement { }

    /// <summary>Opens the command bar's customize dialog. The stand-in's command bar has no customize dialog, so the event is not raised.</summary>
    public static class CommandBarCustomizeDialogProvider
    {
        public static event CancelEventHandler CustomizeDialogOpening;
    }

    /// <summary>The designer's editor of a grid's columns; at run time it is never asked.</summary>
    public class GridViewColumnCollectionEditor : UITypeEditor { }
}

namespace Telerik.WinControls
{
    /// <summary>The timer behind the suite's animations. The stand-in's controls do not animate, so the setting is kept.</summary>
    public static class RadTimerController
    {
        public static bool ContinuouslyTick { get; set; }
    }
}
