namespace Cognex.Designer.WebHMI.IDE.Commands
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.WebHMI.IDE.WebEditors;

    /// <summary>
    /// The editor and the move of a z-order change. No file of the sources holds it; written from its callers (WebHMIActions).
    /// </summary>
    internal class ZOrderCommandArgs
    {
        public ZOrderCommandArgs(IWebEditor editor, ZOrderCommand command)
        {
            Editor = editor;
            Command = command;
        }

        public IWebEditor Editor { get; }

        public ZOrderCommand Command { get; }
    }

    /// <summary>
    /// Undoable change of the z-order of web elements: each element's z-index is recorded before the move and set back
    /// on undo. No file of the sources holds it; written from its callers (WebHMIActions).
    /// </summary>
    internal class SetZOrderCommand : UndoableCommand<ZOrderCommandArgs, int>
    {
        public SetZOrderCommand(IWebElement[] elements, ZOrderCommandArgs args)
            : base(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<Cognex.Designer.Core.IApplicationComponent>(elements)), args)
        {
        }

        protected override string GetCommandType()
        {
            return "Set Z Order";
        }

        protected override int RecordState(string name)
        {
            return Args.Editor.GetZIndex(((IWebElement)Host.Register.GetComponent(name)).GUID);
        }

        protected override void RestoreState(string name, int zIndex)
        {
            Args.Editor.SetZIndex(((IWebElement)Host.Register.GetComponent(name)).GUID, zIndex);
        }

        protected override void SetState(string name, ZOrderCommandArgs args)
        {
            var guid = ((IWebElement)Host.Register.GetComponent(name)).GUID;
            switch (args.Command)
            {
                case ZOrderCommand.BringForward: args.Editor.BringForward(guid); break;
                case ZOrderCommand.SendBackward: args.Editor.SendBackward(guid); break;
                case ZOrderCommand.BringToTop: args.Editor.BringToTop(guid); break;
                case ZOrderCommand.SendToBottom: args.Editor.SendToBottom(guid); break;
            }
        }
    }
}
