/*
 * Defines the menu items that editable graphics offer: a command tied to its graphic, with a
 * label, an undo label and a delegate-backed command, and a named group of such items. Both types
 * carry a settable UniqueIdentifier that they never read themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Cognex.Controls.Commands;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class SolmetorEditableGraphicMenuCommand : ISolmetorEditableGraphicMenuCommand
    {
        private string mUndoText;
        private readonly string mDisplayText;
        private readonly DelegateCommand mCommand;
        private readonly ISolmetorEditableDisplayGraphic mGraphic;

        /// <summary>
        /// Leaves the undo text null, so UndoText falls back to the display text.
        /// </summary>
        public SolmetorEditableGraphicMenuCommand(ISolmetorEditableDisplayGraphic graphic, string displayText,
            System.Action<object> execute, System.Func<object, bool> canExecute = null)
            : this(graphic, displayText, null, execute, canExecute)
        {
        }

        public SolmetorEditableGraphicMenuCommand(ISolmetorEditableDisplayGraphic graphic, string displayText, string undoText,
            System.Action<object> execute, System.Func<object, bool> canExecute = null)
        {
            mGraphic = graphic;
            mCommand = new DelegateCommand(execute, canExecute);
            mDisplayText = displayText;
            mUndoText = undoText;
        }

        public string DisplayText
        {
            get { return mDisplayText; }
        }

        public object UniqueIdentifier { get; set; }

        public ISolmetorEditableDisplayGraphic Graphic
        {
            get { return mGraphic; }
        }

        public string UndoText
        {
            // Falls back to the display text whenever no undo text was given or null was set, so
            // setting null restores the default.
            get { return mUndoText ?? mDisplayText; }
            set { mUndoText = value; }
        }

        public ICommand Command
        {
            get { return mCommand; }
        }
    }

    public class SolmetorEditableGraphicMenuItemCollection : ISolmetorEditableGraphicMenuItemCollection
    {
        private readonly string mDisplayText;
        private readonly ISolmetorEditableGraphicMenuItem[] mItems;

        /// <summary>
        /// Wraps the single item in a one-element array with an empty group name.
        /// </summary>
        public SolmetorEditableGraphicMenuItemCollection(ISolmetorEditableGraphicMenuItem command)
            : this(string.Empty, new[] {command})
        {
        }

        public SolmetorEditableGraphicMenuItemCollection(IEnumerable<ISolmetorEditableGraphicMenuItem> commands)
            : this(string.Empty, commands)
        {
        }

        public SolmetorEditableGraphicMenuItemCollection(string displayText, IEnumerable<ISolmetorEditableGraphicMenuItem> commands)
        {
            // A null name becomes empty, so DisplayText is never null.
            mDisplayText = displayText ?? string.Empty;
            // Copies the items at construction, so later changes to the source sequence are not
            // seen; a null sequence throws here.
            mItems = commands.ToArray();
        }

        public string DisplayText
        {
            get { return mDisplayText; }
        }

        public object UniqueIdentifier { get; set; }

        public IEnumerable<ISolmetorEditableGraphicMenuItem> Items
        {
            get { return mItems; }
        }
    }
}
