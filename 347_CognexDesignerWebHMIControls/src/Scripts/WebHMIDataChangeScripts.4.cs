/*
 * Script container component for the Web zone that accepts only WebHMIDataChangeScriptItem
 * children and clears an item's tag proxy when that item is removed.
 */
namespace Cognex.Designer.WebHMI.Controls.Scripts
{
    using System;
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Scripting.Internal.Model;

    /// <summary>
    /// A component that contains instances of <see cref="WebHMIDataChangeScriptItem"/>.
    /// </summary>
    [AutoImport(ConflictResolution.KillAutoImport | ConflictResolution.KillInSameComponentZone)]
    [TypeName("WebHMIDataChangeScripts")]
    [ComponentZone("Web")]
    public class WebHMIDataChangeScripts : ScriptContainer
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRemoveChild(IProjectComponent component)
        {
            // The "as" cast yields null for any other component type, so those components skip the
            // proxy step and go straight to base removal.
            WebHMIDataChangeScriptItem scriptItem = component as WebHMIDataChangeScriptItem;
            if (scriptItem != null)
            {
                // The proxy is cleared before base removal runs, so the removed item no longer
                // holds its tag proxy.
                scriptItem.TagProxy = null;
            }
            base.OnRemoveChild(component);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanContain(Type childType)
        {
            if (base.CanContain(childType))
            {
                // The base check must pass first; this exact type comparison then rejects every
                // other type, including subclasses of WebHMIDataChangeScriptItem.
                return childType == typeof(WebHMIDataChangeScriptItem);
            }
            return false;
        }
    }
}
