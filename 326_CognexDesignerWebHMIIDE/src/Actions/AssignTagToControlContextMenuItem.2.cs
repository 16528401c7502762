/*
 * Context menu entry, exported through MEF as one shared instance, that shows its
 * assign-to-control item only when the subject is a memory tag. The constructor hands the mode
 * provider, the register and every imported auto-binding submenu provider to the base binding menu
 * item.
 */
namespace Cognex.Designer.WebHMI.IDE.Actions
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems;
    using Cognex.Designer.WebHMI.IDE.Properties;
    using System.Composition;

    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.AssignToControl), CategorySet = "5Existing")]
    [Shared]
    public class AssignTagToControlContextMenuItem : AssignBindingSourceToBindingTargetMenuItem
    {
        [ImportingConstructor]
        public AssignTagToControlContextMenuItem(IDevEnvModeProvider modeProvider, IRegister register,
            [ImportMany] IAutoBindingSubmenuProvider[] providers)
            : base(modeProvider, register, providers)
        {
        }

        /// <summary>
        /// Left empty, so activating the entry directly performs no action in this class.
        /// </summary>
        protected override void InternalExecuteDefault(object subject)
        {
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is IMemoryTag;
        }
    }
}
