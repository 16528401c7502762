/*
 * An editor command for objects dropped onto web elements, tracked by reference names. The first
 * Execute only marks the command as run. Undo removes each referenced element from the editor and
 * from its parent, and each later Execute rebuilds the elements from the snapshots in m_state. A
 * snapshot holds the parent's name, the serialized content and the z-index. Every reference needs
 * a snapshot before a second Execute.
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
using System.ComponentModel;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    class DropObjectToWebElementsCommand : CommandBase<IWebEditor>
    {
        private static readonly ILogger m_logger = LogManager.GetLogger(typeof(Cognex.Designer.WebHMI.IDE.Commands.DeleteCommand));
        /// <summary>
        /// Snapshots are keyed by reference name. A reference missing from the dictionary makes the
        /// indexer throw KeyNotFoundException on redo.
        /// </summary>
        private Dictionary<string, SavedElement> m_state = new Dictionary<string, SavedElement>();
        /// <summary>
        /// False until the first Execute. That run leaves the elements as they are and only sets
        /// this flag.
        /// </summary>
        private bool m_isFirstExecute = false;
        private readonly IRegister _register;

        protected override string GetCommandType()
        {
            return Resources.DropToWebElementCommand;

        }

        protected override bool InternalExecute()
        {
            if (!this.m_isFirstExecute)
                this.m_isFirstExecute = true;
            else
                foreach (string reference in this.References)
                    this.RestoreState(reference, this.m_state[reference]);
            // Returns true in both branches, even when a restore stops early.
            return true;
        }

        protected override void InternalUndo()
        {
            foreach (string reference in this.References)
            {
                // Each reference must still resolve to an element that has a parent. Removal goes
                // through the editor first and the parent second, as in DeleteCommand.SetState.
                IWebElement webElement = _register.GetComponent(reference) as IWebElement;
                this.Args.DeleteControl(webElement);
                ((IProjectComponent)webElement).Parent.RemoveChild((IProjectComponent)webElement);
            }
        }

        private void RecordState()
        {
            foreach (string reference in this.References)
            {
                IWebElement component = _register.GetComponent(reference) as IWebElement;

                // References that do not resolve are skipped and get no snapshot.
                if (component == null)
                    continue;

                string parent = component.Parent != null ? ((IApplicationComponent)component.Parent).Handle.Name : (string)null;
                int zindex = this.Args.GetZIndex(component.GUID);

                // Dictionary.Add throws ArgumentException if the same reference is recorded twice.
                this.m_state.Add(reference, new SavedElement(parent, ProjectContentFactories.ToContent((IProjectComponent)component, (ILargeObjectTable)null, true), zindex));
            }
        }

        private void RestoreState(string name, SavedElement savedElement)
        {
            m_logger.Trace(string.Format(Resources.DeleteCommand_RestoreState_Log, (object)name));

            IProjectComponentContainer _projectComponentContainer;
            try
            {
                _projectComponentContainer = (IProjectComponentContainer)_register.GetComponent(savedElement.Parent);
            }
            catch (Exception ex)
            {
                // A failed lookup or cast abandons this element silently, and the loop in
                // InternalExecute moves on to the next reference.
                return;
            }

            IWebElement webElement = ProjectContentFactories.CreateInstance(savedElement.Content) as IWebElement;
            _projectComponentContainer.AddChild((IProjectComponent)webElement);
            webElement.SetZIndex(savedElement.ZIndex);
            this.Args.LoadControl(webElement as WebElement);
            // Only this element's z-index is sent to the editor. Unlike
            // DeleteCommand.RestoreState, elements restored earlier are not set again.
            this.Args.SetZIndex(((IWebComponent)webElement).GUID, savedElement.ZIndex);
        }
    }
}
