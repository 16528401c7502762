/*
 * Moves web elements to a different parent container in the web editor as an undoable command.
 * RecordState captures each element's GUID, name, parent GUID, location and index among its
 * siblings. SetState finds the target state by the element's GUID, and RestoreState finds the
 * element by its recorded GUID; both then hand off to SetStateInternal. That method re-registers
 * the element under the new parent and rebuilds it as a new instance from a serialized copy. It
 * then swaps the new instance into the model and the editor, and reapplies location and z-order.
 * Both execute and undo refresh the selection afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class ParentChangeCommand : UndoableCommand<Dictionary<string, ParentChangeCommand.RecordedState>, ParentChangeCommand.RecordedState>
    {
        private readonly IWebEditor _webEditor;
        private readonly WebElementSelector _webElementSelector;

        /// <summary>
        /// Describes the placement of one element. SetState arguments use the same shape, keyed by
        /// element GUID.
        /// </summary>
        public class RecordedState
        {
            public string OriginalGuid
            {
                get;
                set;
            }

            public string OriginalName
            {
                get;
                set;
            }

            public string ParentGuid
            {
                get;
                set;
            }

            public Point Location
            {
                get;
                set;
            }

            public Int32 ZOrder
            {
                get;
                set;
            }
        }

        #region Overridden members.

        protected override string GetCommandType()
        {
            return WebHmiIdeResources.ParentChangeCommandType;
        }

        protected override RecordedState RecordState(string name)
        {
            var webElement = (IWebElement)Host.Register.GetComponent(name);

            // Counts the siblings that come before the element, so the third child gives 2. This
            // count is later used as its z-index.
            var count = webElement.Parent.ChildComponents.TakeWhile(e => e != webElement).Count();

            var webPage = webElement.Parent as WebPage;

            // A parent that is not a WebPage is cast to IWebElement to read its GUID.
            var parentGuid = webPage != null ?
                webPage.GUID :
                ((IWebElement)webElement.Parent).GUID;

            return new RecordedState
            {
                Location = new Point(webElement.X, webElement.Y),
                OriginalGuid = webElement.GUID,
                OriginalName = webElement.Name,
                ZOrder = count,
                ParentGuid = parentGuid
            };
        }

        protected override void RestoreState(string name, RecordedState recordedState)
        {
            // Looks up the element by GUID rather than by name, because SetStateInternal may
            // rename it when its name clashes in the new parent.
            WebElement webElement = Host.Register.FindComponents<WebElement>().FirstOrDefault(wc => wc.GUID == recordedState.OriginalGuid);

            SetStateInternal(webElement, recordedState);
        }

        protected override void SetState(string name, Dictionary<string, RecordedState> arg)
        {
            var webElement = (WebElement)Host.Register.GetComponent(name);

            RecordedState recordedState;

            if (!arg.TryGetValue(webElement.GUID, out recordedState))
            {
                return;
            }
            
            SetStateInternal(webElement, recordedState);
        }

        protected void SetStateInternal(WebElement webElement, RecordedState state)
        {
            // A locked element keeps its current parent, name and position.
            if (webElement.IsLocked)
            {
                return;
            }

            IWebComponent webComponent = Host.Register.FindComponents<IWebComponent>().FirstOrDefault(wc => wc.GUID == state.ParentGuid);

            // The register path is changed before the element is copied, so the copy is made from
            // the element as registered under its new parent.
            Host.Register.ChangeComponentPath(webElement.Handle, webComponent);

            // Serializing and then deserializing the content gives an independent copy. The next
            // line builds a new element instance from that copy.
            var content = ObjectSerialization.Deserialize<ProjectContent>(ObjectSerialization.Serialize(ProjectContentFactories.ToContent(webElement, null, true)));

            IWebElement newWebElement = (IWebElement)ProjectContentFactories.CreateInstance(content);

            // Editor event handlers are detached from the old instance before it is removed, and
            // are attached to the new one after it is added.
            _webEditor.RemoveEventHandlers(webElement);

            webElement.Parent.RemoveChild(webElement);

            if (!string.IsNullOrEmpty(state.OriginalName))
            {
                newWebElement.Name = state.OriginalName;
            }

            // Names are compared case-insensitively against the new siblings. On a clash, a unique
            // name is generated from the old element's name.
            if (webComponent.ChildComponents.Any(e => string.Equals(e.Name, newWebElement.Name, StringComparison.OrdinalIgnoreCase)))
            {
                newWebElement.Name = ObjectRegister.GenerateUniqueName(webElement.Name, webComponent.ChildComponents.Select(c => c.Name).ToList(), true);
            }

            webComponent.AddChild(newWebElement);

            _webEditor.ChangeControlParent(newWebElement.GUID, webComponent.GUID);

            _webEditor.AddEventHandlers(newWebElement);

            newWebElement.X = state.Location.X;
            newWebElement.Y = state.Location.Y;

            // The z-order is set in both the model and the editor so the two stay in step.
            newWebElement.SetZIndex(state.ZOrder);
            _webEditor.SetZIndex(newWebElement.GUID, state.ZOrder);
        }

        protected override bool InternalExecute()
        {
            var result = base.InternalExecute();
            // Refreshes the selection after the base execute has applied every state.
            _webElementSelector.RefreshSelection();
            return result;
        }

        protected override void InternalUndo()
        {
            base.InternalUndo();
            _webElementSelector.RefreshSelection();
        }

        #endregion

    }
}
