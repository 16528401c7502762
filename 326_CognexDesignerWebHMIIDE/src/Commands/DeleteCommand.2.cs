/*
 * Deletes web elements as one undoable step. On execute, the editor deletes their controls before
 * the base execution runs. On undo, each element is rebuilt from content recorded before deletion:
 * its parent's name, its serialized content and the editor's z-index. Undo calls the base undo
 * twice and switches a phase field in between, so every element is re-added before any z-index is
 * applied. The editor then reloads the controls and receives their z-indices.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    using Cognex.Designer.Core;
    using Host = Cognex.Designer.Core.Internal.Host;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Linq;
    using static Cognex.Designer.WebHMI.IDE.Commands.GroupingCommand;
    internal class DeleteCommand : UndoableCommand<IWebEditor, SavedElement>
    {
        /// <summary>
        /// The editor passed here becomes the base Args, which is used for z-index lookup and for
        /// deleting and loading controls.
        /// </summary>
        public DeleteCommand(IWebEditor webEditor, IWebElement[] elements)
            : base(elements.ToComponents(), webEditor)
        {
        }

        protected override string GetCommandType()
        {
            return "Delete Item";
        }

        protected override SavedElement RecordState(string name)
        {
            // Returns null when the name does not resolve to a web element. An element without a
            // parent records a null parent name.
            var comp = Host.Register.GetComponent(name) as IWebElement;
            if (comp == null)
            {
                return null;
            }

            string parentName = null;
            if (comp.Parent != null)
            {
                parentName = comp.Parent.Handle.Name;
            }
            int zOrder = Args.GetZIndex(comp.GUID);
            // Content is captured with ToContent so that RestoreState can later build a fresh
            // instance from it.
            return new SavedElement(parentName, ProjectContentFactories.ToContent(comp, null, true), zOrder);
        }

        private static readonly ILogger Logger = LogManager.GetLogger(typeof(DeleteCommand));


        /// <summary>
        /// Restores the state of the saved element
        /// </summary>
        protected override void RestoreState(string name, SavedElement recordedState)
        {
            IProjectComponentContainer parent;
            try
            {
                // If the recorded parent cannot be resolved or is not a container, the element is
                // silently left unrestored.
                parent = (IProjectComponentContainer)Host.Register.GetComponent(recordedState.Parent);
            }
            catch (Exception)
            {
                return;
            }

            if (_undoPhase == UndoPhase.Recreation)
            {
                Logger.Trace("Re-Adding Item '" + name + "'");
                var obj = ProjectContentFactories.CreateInstance(recordedState.Content) as IWebElement;
                parent.AddChild(obj);
            }
            else if (_undoPhase == UndoPhase.ZIndexSetting)
            {
                // The recreated child is matched by comparing its Name with the saved content's
                // ContentPath.
                var child = parent.ChildComponents.FirstOrDefault(comp => comp.Name == recordedState.Content.ContentPath) as IWebElement;
                if (child == null)
                {
                    return;
                }
                child.SetZIndex(recordedState.ZIndex);
            }
        }

        protected override void SetState(string name, IWebEditor arg)
        {
            var element = Host.Register.GetComponent(name) as IWebElement;
            element.Parent.RemoveChild(element);
        }

        protected override bool InternalExecute()
        {
            var elements = base.References.Select(name => (IWebElement)Host.Register.GetComponent(name)).Cast<IWebElement>().ToArray();
            // Editor controls are deleted before the base execution runs.
            Args.DeleteControls(elements);

            return base.InternalExecute();
        }

        private enum UndoPhase { Recreation, ZIndexSetting }
        private UndoPhase _undoPhase;

        protected override void InternalUndo()
        {
            // The first pass recreates every recorded element and the second sets z-indices, so
            // stacking order is applied only once all siblings are back.
            _undoPhase = UndoPhase.Recreation;
            base.InternalUndo();
            _undoPhase = UndoPhase.ZIndexSetting;
            base.InternalUndo();

            // Elements are resolved by name again because undo created new instances.
            var elements = base.References.Select(name => (WebElement)Host.Register.GetComponent(name)).Cast<WebElement>().ToArray();
            Args.LoadControls(elements);
            Args.SetZIndices(elements.Select(element => element.GUID).ToArray(), elements.Select(element => element.GetZIndex()).ToArray());
        }
    }
}
