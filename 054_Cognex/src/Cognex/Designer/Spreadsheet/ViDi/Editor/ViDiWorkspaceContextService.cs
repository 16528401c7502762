/*
 * Keeps one IViDiWorkspaceContext per workspace in a ConditionalWeakTable and answers editor-mode,
 * fixture-location and refixture requests from it. SetContext registers or replaces a context and
 * ClearContext drops it. Lookups on a workspace with no context return null or do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using ViDi2;
using ViDi2.Training;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    public class ViDiWorkspaceContextService
    {
        /// <summary>
        /// Keys match by reference, and an entry keeps its context alive only while the workspace
        /// itself is reachable.
        /// </summary>
        private readonly ConditionalWeakTable<ViDi2.IWorkspace, IViDiWorkspaceContext> contextMap = new ConditionalWeakTable<ViDi2.IWorkspace, IViDiWorkspaceContext>();

        public EditorMode? GetEditorMode(ViDi2.IWorkspace commonObject)
        {
            if((object) commonObject == null)
            {
                throw new ArgumentNullException(nameof(commonObject));
            }
            if(this.contextMap.TryGetValue(commonObject, out IViDiWorkspaceContext context))
            {
                return context.Mode;
            }
            return null;
        }

        public void StartRefixture(ViDi2.IWorkspace commonObject)
        {
            if((object) commonObject == null)
            {
                throw new ArgumentNullException(nameof(commonObject));
            }
            if(!this.contextMap.TryGetValue(commonObject, out IViDiWorkspaceContext context))
            {
                return;
            }
            context.StartRefixturing();
        }

        public string GetFixtureCellLocation(ViDi2.IWorkspace commonObject)
        {
            if((object) commonObject == null)
            {
                throw new ArgumentNullException(nameof(commonObject));
            }
            if(this.contextMap.TryGetValue(commonObject, out IViDiWorkspaceContext context))
            {
                return context.FixtureCellLocation;
            }
            return null;
        }

        public void SetContext(ViDi2.IWorkspace commonObject, IViDiWorkspaceContext editorModeProvider)
        {
            // ConditionalWeakTable.Add throws if the key already exists, so the old entry is
            // removed first; Remove on a missing key just returns false. A null workspace isn't
            // checked here, so Remove throws ArgumentNullException.
            this.contextMap.Remove(commonObject);
            this.contextMap.Add(commonObject, editorModeProvider);
        }

        public void ClearContext(ViDi2.IWorkspace commonObject)
        {
            this.contextMap.Remove(commonObject);
        }
    }
}
