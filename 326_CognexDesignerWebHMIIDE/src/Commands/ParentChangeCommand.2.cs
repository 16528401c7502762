/*
 * Moves web elements to another parent as an undoable command. The argument maps each element's
 * GUID to a target state holding the new parent's GUID, location, name and z-order. Recorded
 * states hold the same fields for the old placement. Both execute and undo go through
 * SetStateInternal, which re-homes a serialized copy of the element under the parent found by
 * GUID. It then applies location and z-order in both the model and the editor, and the selection
 * is refreshed afterwards.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    using Cognex.Designer.Core;
    using Host = Cognex.Designer.Core.Internal.Host;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Internal.Serialization;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.IDE.Internal.Commands;

    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.Actions;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using System.Linq;
    using System.Windows;
    internal class ParentChangeCommand : UndoableCommand<System.Collections.Generic.Dictionary<string, ParentChangeCommand.RecordedState>, ParentChangeCommand.RecordedState>
    {
        /// <summary>
        /// Target or saved placement of one element. If OriginalName is empty, the element keeps
        /// its current name.
        /// </summary>
        public class RecordedState
        {
            public string OriginalGuid { get; set; }
            public string OriginalName { get; set; }
            public string ParentGuid { get; set; }
            public Point Location { get; set; }

            public int ZOrder { get; set; }
        }

        private readonly IWebEditor _webEditor;
        private readonly WebElementSelector _selector;

        public ParentChangeCommand(IWebEditor webEditor, WebElementSelector selector, IWebElement[] elements, System.Collections.Generic.Dictionary<string, RecordedState> relativePositions)
            : base(elements.Cast<IApplicationComponent>().ToArray(), relativePositions)
        {
            _webEditor = webEditor;
            _selector = selector;
        }
        protected override string GetCommandType()
        {
            return "ParentChange";
        }

        protected override RecordedState RecordState(string name)
        {
            var webElement = (IWebElement)Host.Register.GetComponent(name);
            // Z-order is the element's index among its siblings; for children [A, B, C], element C
            // records 2.
            var zOrder = webElement.Parent.ChildComponents.TakeWhile(e => e != webElement).Count();

            var parent = webElement.Parent as WebPage;
            // The parent GUID comes from a page parent, or otherwise from a parent web element.
            var parentGuid = parent != null ? parent.GUID : ((IWebElement)webElement.Parent).GUID;
            return new RecordedState
            {
                Location = new Point(webElement.X, webElement.Y),
                OriginalGuid = webElement.GUID,
                OriginalName = webElement.Name,
                ZOrder = zOrder,
                ParentGuid = parentGuid
            };
        }

        protected override void RestoreState(string name, RecordedState recordedState)
        {
            // The element is found by GUID rather than by name, because moving may have renamed
            // it.
            var element = Host.Register.FindComponents<WebElement>().FirstOrDefault(wc => wc.GUID == recordedState.OriginalGuid);
            SetStateInternal(element, recordedState);
        }

        protected override void SetState(string name, System.Collections.Generic.Dictionary<string, RecordedState> arg)
        {
            WebElement webElement = (WebElement)Host.Register.GetComponent(name);
            RecordedState recordedState;
            // Elements absent from the argument map are not moved.
            if (!arg.TryGetValue(webElement.GUID, out recordedState))
            {
                return;
            }
            SetStateInternal(webElement, recordedState);
        }

        protected void SetStateInternal(WebElement webElement, RecordedState state)
        {
            // Locked elements are left in place in both directions.
            if (webElement.IsLocked)
            {
                return;
            }

            IWebComponent newParent = Host.Register.FindComponents<IWebComponent>().FirstOrDefault(wc => wc.GUID == state.ParentGuid);
            // The registry path changes before the copy is made, and the old instance loses its
            // event handlers before it leaves its old parent.
            Host.Register.ChangeComponentPath(webElement.Handle, newParent);
            IWebElement newElement = webElement;
            newElement = (IWebElement)ProjectContentFactories.CreateInstance(ObjectSerialization.Deserialize<ProjectContent>(ObjectSerialization.Serialize(ProjectContentFactories.ToContent(webElement, null, true))));
            _webEditor.RemoveEventHandlers(webElement);
            webElement.Parent.RemoveChild(webElement);
            if(!string.IsNullOrEmpty(state.OriginalName))
            {
                newElement.Name = state.OriginalName;
            }
            // If the name clashes, ignoring case, with a child of the new parent, a unique name is
            // generated from the old element's name.
            if (newParent.ChildComponents.Any(c => string.Equals(c.Name, newElement.Name, System.StringComparison.OrdinalIgnoreCase)))
            {
                newElement.Name = ObjectRegister.GenerateUniqueName(webElement.Name, newParent.ChildComponents.Select(c => c.Name).ToList(), true);
            }

            newParent.AddChild(newElement);
            _webEditor.ChangeControlParent(newElement.GUID, newParent.GUID);
            _webEditor.AddEventHandlers(newElement);
            // Location and z-order are applied after the element joins its new parent, in both the
            // model and the editor, so the two agree.
            newElement.X = state.Location.X;
            newElement.Y = state.Location.Y;
            newElement.SetZIndex(state.ZOrder);
            _webEditor.SetZIndex(newElement.GUID, state.ZOrder);
        }
        protected override bool InternalExecute()
        {
            var result = base.InternalExecute();
            _selector.RefreshSelection();
            return result;
        }
        protected override void InternalUndo()
        {
            base.InternalUndo();
            _selector.RefreshSelection();
        }
    }
}
