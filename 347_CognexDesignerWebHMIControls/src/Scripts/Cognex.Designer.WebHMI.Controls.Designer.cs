namespace Cognex.Designer.WebHMI.Controls.Scripts
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Scripting.Internal.Model;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using System.Runtime.CompilerServices;
    
    
    [TypeName("WebHMIDataChangeScriptItem")]
    public class WebHMIDataChangeScriptItem : DataChangeScriptItem
    {
    }
    
    [TypeName("WebHMIDataChangeScripts"), ComponentZone("Web"), AutoImport(ConflictResolution.Replace)]
    public class WebHMIDataChangeScripts : ScriptContainer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRemoveChild(IProjectComponent component)
        {
            WebHMIDataChangeScriptItem dataItem = component as WebHMIDataChangeScriptItem;
            if (dataItem != null)
            {
                dataItem.TagProxy = null;
            }
            base.OnRemoveChild(component);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanContain(Type childType)
        {
            if (base.CanContain(childType))
            {
                return childType == typeof(WebHMIDataChangeScriptItem);
            }
            return false;
        }
    }
}
