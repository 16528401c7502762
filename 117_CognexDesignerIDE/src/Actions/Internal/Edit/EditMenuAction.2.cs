/*
 * Supplies the top-level Edit menu entry to the IDE menu system. The class is exported through
 * System.Composition as an IMenuAction. Its constructor fills in the label, path and order.
 * Executing it has no effect, and it always reports itself as available.
 */
#region using directives

using System.IO;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Composition;

using Cognex.ServiceLocator;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.ToolWindows.Internal;
using System.Windows.Controls;
using System.Windows.Annotations;

using Cognex.Designer.Utils;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Serialization.Json;

using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Diagnostics;

#endregion

namespace Cognex.Designer.IDE.Actions.Internal.Edit
{
    [Export(typeof(IMenuAction))]
    class EditMenuAction : MenuActionBase
    {
        public EditMenuAction() : base()
        {
            DisplayName = Properties.Resources._Edit;
            ActionType = ActionType.MenuItem;
            Path = Properties.Resources._Edit;
            // Position orders this entry among the other menu actions; the values set in this
            // document are 0.2 for Edit, 0.4 for Project, 0.5 for Tools and 0.7 for Help.
            Position = 0.2;
        }
        #region Methods


        #region [ void OnExecute(object obj) ]
        protected override void OnExecute(object obj)
        {
            // This action does nothing.
        }
        #endregion

        #region [ bool CanExecute(object obj) ]

        protected override bool CanExecute(object obj)
        {
            return true;
        }
        #endregion
        #endregion
    }
}
