/*
 * Lets the designer's type resolution find this assembly's IO blocks and helper types by full
 * name. The constructor builds a map from each full type name to its assembly-qualified name.
 * Initialize calls RunPrequisites, which adds a lookup delegate over that map to the shared
 * SystemTypeResolver list and reports success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Devices.IO.Internal.Init
{
    public class Initialization : IInitialization
    {
        private Dictionary<string, string> typeMap;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Initialization()
        {
            // The values come from typeof, so they carry the identity of the assembly actually
            // loaded. The map is not changed after construction.
            this.typeMap = new Dictionary<string, string>()
            {
                { "Cognex.Designer.Devices.IO.Blocks.ReadIOBlock", typeof (Cognex.Designer.Devices.IO.Blocks.ReadIOBlock).AssemblyQualifiedName },
                { "Cognex.Designer.Devices.IO.Blocks.WriteIOBlock", typeof (Cognex.Designer.Devices.IO.Blocks.WriteIOBlock).AssemblyQualifiedName },
                { "Cognex.Designer.Devices.IO.Blocks.ReadPlcUserDataBlock", typeof (Cognex.Designer.Devices.IO.Blocks.ReadPlcUserDataBlock).AssemblyQualifiedName },
                { "Cognex.Designer.Devices.IO.Blocks.NotifyPlcBlock", typeof (Cognex.Designer.Devices.IO.Blocks.NotifyPlcBlock).AssemblyQualifiedName },
                { "Cognex.Designer.Devices.IO.Blocks.CancelEventBlock", typeof (Cognex.Designer.Devices.IO.Blocks.CancelEventBlock).AssemblyQualifiedName },
                { "Cognex.Designer.Devices.IO.Blocks.ScheduleEventBlock", typeof (Cognex.Designer.Devices.IO.Blocks.ScheduleEventBlock).AssemblyQualifiedName },
                { "Cognex.Designer.Devices.IO.Helpers.NotificationMethodTypeConstants", typeof (Cognex.Designer.Devices.IO.Helpers.NotificationMethodTypeConstants).AssemblyQualifiedName },
                { "Cognex.Designer.Devices.IO.Helpers.NotificationSettings", typeof (Cognex.Designer.Devices.IO.Helpers.NotificationSettings).AssemblyQualifiedName },
                { "Cognex.Designer.Devices.IO.Helpers.PinCollectionVisibility", typeof (Cognex.Designer.Devices.IO.Helpers.PinCollectionVisibility).AssemblyQualifiedName },
                { "Cognex.Designer.Devices.IO.Helpers.NotificationArgumentSetup", typeof (Cognex.Designer.Devices.IO.Helpers.NotificationArgumentSetup).AssemblyQualifiedName }
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInitialization.Initialize()
        {
            // This is an explicit interface member, so it is reached only through IInitialization;
            // RunPrequisites exposes the same step publicly.
            return this.RunPrequisites();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RunPrequisites()
        {
            // The list holds the delegate, which keeps this instance and its map reachable for
            // later lookups.
            SystemTypeResolver.TypeResolvers.Add(new SystemTypeResolver.ResolveType(this.TypeResolver));
            // Nothing here can fail, so success is reported unconditionally.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TypeResolver(string elementName, ref string typeName)
        {
            // For an unknown name, TryGetValue returns false and overwrites typeName with null.
            // Keys match case-sensitively, so a lowercase spelling of
            // "Cognex.Designer.Devices.IO.Blocks.ReadIOBlock" is not found.
            return this.typeMap.TryGetValue(elementName, out typeName);
        }
    }
}
