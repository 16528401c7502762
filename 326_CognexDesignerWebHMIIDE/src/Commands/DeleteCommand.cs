/*
 * Deletes web elements as an undoable editor command, working on element names. RecordState
 * snapshots an element as its parent's name, its serialized project content and the z-index the
 * editor reports. SetState removes the element from the editor and from its parent. RestoreState
 * rebuilds the element from a snapshot. The only state kept between calls is the list of elements
 * restored during the current undo, which SetState empties.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    class DeleteCommand : UndoableCommand<IWebEditor, SavedElement>
    {
        static readonly ILogger m_logger = LogManager.GetLogger(typeof(DeleteCommand));

        /// <summary>
        /// Each entry pairs an element restored since the last SetState with its saved z-index. The
        /// list grows with every RestoreState call so that each restore can reapply the whole set.
        /// </summary>
        private readonly List<KeyValuePair<IWebElement, int>> m_restored = new List<KeyValuePair<IWebElement, int>>();

        protected override string GetCommandType()
        {
            return Resources.DeleteCommandName;
        }

        protected override SavedElement RecordState(string name)
        {
            IWebElement component = Host.Register.GetComponent(name) as IWebElement;

            // A name that no longer resolves, or that resolves to something other than an
            // IWebElement, gives a null snapshot.
            if (component == null)
                return null;

            // An element with no parent records a null parent name.
            string str = component.Parent != null ? ((IApplicationComponent)component.Parent).Handle.Name : (string)null;
            int zIndex = this.Args.GetZIndex(((IWebComponent)component).GUID);
            return new SavedElement(str, ProjectContentFactories.ToContent((IProjectComponent)component, (ILargeObjectTable)null, true), zIndex);
        }

        /// <summary>
        /// Rebuilds the element from its snapshot, attaches it to the parent before loading it into
        /// the editor, and then reapplies the z-index of every element restored so far, lowest first.
        /// </summary>
        protected override void RestoreState(string name, SavedElement recordedState)
        {
            m_logger.Trace(string.Format(Resources.DeleteCommand_RestoreState_Log, (object)name));

            IProjectComponentContainer projectComponentContainer;
            try
            {
                projectComponentContainer = (IProjectComponentContainer)Host.Register.GetComponent(recordedState.Parent);
            }
            catch (Exception ex)
            {
                // A lookup exception, or a parent that is not an IProjectComponentContainer,
                // aborts the restore silently. The cast sits inside the try, and m_restored stays
                // unchanged.
                return;
            }

            IWebElement webElement = ProjectContentFactories.CreateInstance(recordedState.Content) as IWebElement;
            projectComponentContainer.AddChild((IProjectComponent)webElement);
            webElement.SetZIndex(recordedState.ZIndex);
            this.Args.LoadControl(webElement as WebElement);
            m_restored.Add(new KeyValuePair<IWebElement, int>(webElement, recordedState.ZIndex));
            // For example, restoring z-indexes 5 and then 2 leaves the list as [2, 5]. The element
            // at 2 is set first and the element at 5 last.
            m_restored.Sort((a, b) => a.Value.CompareTo(b.Value));
            foreach (KeyValuePair<IWebElement, int> entry in m_restored)
            {
                entry.Key.SetZIndex(entry.Value);
                this.Args.SetZIndex(((IWebComponent)entry.Key).GUID, entry.Value);
            }
        }

        protected override void SetState(string name, IWebEditor arg)
        {
            IWebElement webElement = Host.Register.GetComponent(name) as IWebElement;
            // Cleared so that the next undo reorders only the elements it restores itself, not
            // elements this call is deleting.
            m_restored.Clear();
            // The element is removed from the editor first and then detached from its parent. The
            // name must still resolve to an element that has a parent.
            this.Args.DeleteControl(webElement);
            ((IProjectComponent)webElement).Parent.RemoveChild((IProjectComponent)webElement);
        }
    }
}
