/*
 * Records elements that have already been placed in the editor so that a drop can be undone and
 * redone. The constructor snapshots each referenced element's parent name, serialized content and
 * z-index. The first Execute only marks the command as run, Undo deletes the elements from the
 * editor and the model, and each later Execute rebuilds them from the snapshots. Elements are
 * looked up by name through the component register.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class DropObjectToWebElementsCommand : CommandBase<IWebEditor>
    {
        private readonly IRegister _register;
        /// <summary>
        /// Keyed by reference name and filled only in the constructor, so a redo restores the state
        /// captured at construction, not the state at undo time.
        /// </summary>
        private Dictionary<string, SavedElement> _savedElements = new Dictionary<string, SavedElement>();
        private bool _alreadyExecuted;

        public DropObjectToWebElementsCommand(IWebEditor webEditor, IWebElement[] elements)
            : base(WebHMIActions.ToComponents(elements), webEditor)
        {
            _register = Locator.Current.GetInstance<IRegister>();
            SaveStateLocally();
        }


        protected override string GetCommandType()
        {
            return "Drop Item";
        }

        protected override bool InternalExecute()
        {
            // On the first run the dropped elements already exist; recreating them then would
            // duplicate them.
            if (_alreadyExecuted)
            {
                foreach (string guid in References)
                {
                    var savedElement = _savedElements[guid];
                    RestoreLocalState(guid, savedElement);
                }
            }

            _alreadyExecuted = true;
            return true;
        }

        protected override void InternalUndo()
        {
            foreach (string name in References)
            {
                var element = _register.GetComponent(name) as IWebElement;
                Args.DeleteControl(element);
                element.Parent.RemoveChild(element);
            }
        }

        //Save the change in the WebElement collection.
        private void SaveStateLocally()
        {
            // Names that do not resolve to an IWebElement get no snapshot.
            foreach (string name in References)
            {
                IWebElement item = _register.GetComponent(name) as IWebElement;

                if (item != null)
                {
                    //Save the current parent
                    string parent = null;

                    if (item.Parent != null)
                    {
                        // The parent is stored by its handle name and resolved again through the
                        // register on redo; it stays null when the element has no parent.
                        parent = ((IApplicationComponent)item.Parent).Handle.Name;
                    }

                    int zindex = Args.GetZIndex(item.GUID);

                    // Content is serialized now, so the element can be rebuilt after Undo has
                    // deleted it.
                    SavedElement savedElement = new SavedElement(parent, ProjectContentFactories.ToContent(item), zindex);
                    _savedElements.Add(name, savedElement);
                }
            }
        }

        private void RestoreLocalState(string name, SavedElement recordedState)
        {
            Logger.Trace($"Re-Adding Item '{name}'");

            IProjectComponentContainer parentControl;

            // When the parent lookup throws, that element is skipped without being restored.
            try
            {
                parentControl = (IProjectComponentContainer)_register.GetComponent(recordedState.Parent);
            }
            catch (Exception)
            {
                return;
            }

            var element = ProjectContentFactories.CreateInstance(recordedState.Content) as IWebElement;
            parentControl.AddChild(element);
            // The z-index is applied to the model element and again to the loaded editor control.
            element.SetZIndex(recordedState.ZIndex);
            Args.LoadControl(element as WebElement);
            Args.SetZIndex(element.GUID, recordedState.ZIndex);
        }

        private static readonly ILogger Logger = LogManager.GetLogger(typeof(DeleteCommand));
    }
}
