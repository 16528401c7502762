/*
 * Context menu entry that assigns a pin to a control, built on the base class's
 * binding-source-to-target handling with the injected register and auto-binding submenu providers.
 * Its own default action does nothing, and it is shown only when the subject is a Pin.
 */
using System.Composition;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(typeof(Properties.Resources), nameof(Properties.Resources.AssignToControl), /*No icon*/ null, OrderSet = 0, CategorySet = "5Existing")]
    [Shared]
    public class AssignPinToControlContextMenuItem : AssignBindingSourceToBindingTargetMenuItem
    {
        [ImportingConstructor]
        public AssignPinToControlContextMenuItem(IDevEnvModeProvider modeProvider, IRegister register, [ImportMany]IAutoBindingSubmenuProvider[] providers)
            : base(modeProvider, register, providers)
        {
        }

        protected override void InternalExecuteDefault(object subject)
        {
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }
    }
}
