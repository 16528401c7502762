/*
 * Holds the Web zone's data-change scripts: the container accepts only WebHMIDataChangeScriptItem
 * children, and when one is removed it clears that item's TagProxy before the base removal runs.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.WebHMI.Controls.Scripts
{
    [AutoImport(ConflictResolution.Overwrite)]
    [ComponentZone("Web")]
    [TypeName("WebHMIDataChangeScripts")]
    public class WebHMIDataChangeScripts : ScriptContainer
    {
        #region Method Overrides

        protected override void OnRemoveChild(IProjectComponent component)
        {
            WebHMIDataChangeScriptItem dataChangeScriptItem = component as WebHMIDataChangeScriptItem;
            if (dataChangeScriptItem != null)
            {
                // Only data-change items have their TagProxy cleared; any other component goes
                // straight to the base removal.
                dataChangeScriptItem.TagProxy = null;
            }

            base.OnRemoveChild(component);
        }

        public override bool CanContain(Type childType, ProjectContent childContent = null)
        {
            // Both the base rule and an exact type match must hold, so a subclass of
            // WebHMIDataChangeScriptItem is rejected too.
            return base.CanContain(childType, childContent) && childType == typeof(WebHMIDataChangeScriptItem);
        }

        #endregion Method Overrides
    }
}
