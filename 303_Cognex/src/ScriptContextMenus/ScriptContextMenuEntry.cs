/*
 * Context menu entry that offers one submenu entry per script point. It applies to a single
 * explorer node whose subject is a scriptable object with script points. Each sub-entry opens that
 * point's script through Scripts.Edit, and points that already have a definition show the verify
 * icon. The parent entry does nothing when executed and returns no internal metadata. IsVisible
 * hides it for multi-selections, for nodes implementing INodeWithScripts and for subjects without
 * script points.
 */
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry;
using System;
using System.Composition;
using System.Linq;
using System.Collections.Generic;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;

namespace ScriptContextMenus
{
    [Shared]
    [ExportContextMenuEntryAttribute(typeof(Resources), "_Scripts", CategorySet = "5Scripts", OrderSet = 1.0 )]
    class ScriptContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor] public ScriptContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        /// <summary>
        /// Only the first node is read, relying on IsVisible having limited the selection to one.
        /// An empty list comes back when the subject is not scriptable or its ScriptPoints
        /// collection is null.
        /// </summary>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems( IBaseNode[] nodes )
        {
            IScriptableObject scriptableObject = nodes.First( ).Subject as IScriptableObject;

            List<IBaseNodeContextMenuEntry> chiledMenuItems = new List<IBaseNodeContextMenuEntry>( );

            if( scriptableObject == null || scriptableObject.ScriptPoints == null )
            {
                return chiledMenuItems;
            }

            foreach( Cognex.Designer.Scripting.ScriptablePoint scriptablePoint in scriptableObject.ScriptPoints )
            {
                // A non-null definition for the point's Id means a script already exists. This
                // choice affects only the icon, not whether the entry appears.
                bool hasScriptDefinition = scriptableObject.GetDefinition( scriptablePoint.Id ) != null;

                ContextMenuEntryMetadata metaData = new SimpleContextMenuEntryMetadata(scriptablePoint.DisplayName);

                if( hasScriptDefinition )
                {
                    Uri uri = new System.Uri(Images.Verify);
                    metaData.Icon = uri.ToString();
                }

                // The local copy fixes the point for this iteration's lambda. The action ignores
                // its node argument and edits the captured object and point Id.
                ScriptablePoint currentScriptP = scriptablePoint;

                Action<IBaseNode[]> action = node => Scripts.Edit(scriptableObject, currentScriptP.Id);

                // Each sub-entry receives ModeProvider, passed on to
                // DynamicBaseNodeContextMenuEntry.
                var dynamicMenuItem = new DynamicBaseNodeContextMenuEntry(action, metaData, ModeProvider);

                chiledMenuItems.Add(dynamicMenuItem);
            }

            return chiledMenuItems;
        }

        public ContextMenuEntryMetadata GetInternalMetaData( IBaseNode[] nodes )
        {
            return null;
        }

        public bool IsVisible( IBaseNode[] nodes )
        {
            // If we have more than one node selected then return false
            if( nodes.Count( ) != 1 )
            {
                return false;
            }

            // don't show for nodes with scripts
            if( nodes.Any( n => n is INodeWithScripts ) ) {
                return false;
            }

            // only show if all nodes are scriptable
            return nodes.All(n => n.Subject is IScriptableObject && ((IScriptableObject) n.Subject).ScriptPoints != null && ((IScriptableObject)n.Subject).ScriptPoints.Any());
        }

        /// <summary>
        /// The entry acts only through its sub-items, so executing it directly has no effect.
        /// </summary>
        public void Execute( IBaseNode[] nodes )
        {
            // Do nothing
        }
    }
}
