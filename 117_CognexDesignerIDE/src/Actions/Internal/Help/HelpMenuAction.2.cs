/*
 * Adds the Help menu entry, which opens the help system when chosen. The composition container
 * builds it through the importing constructor and supplies the IHelpSystem that OnExecute later
 * calls. The action is enabled at all times.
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
using Cognex.Documentation;

#endregion

namespace Cognex.Designer.IDE.Actions.Internal.Help
{
    [Export(typeof(IMenuAction))]
    class HelpMenuAction : MenuActionBase
    {
        #region Constructors

        #region [ Constructor ]

        /// <summary>
        /// The container resolves IHelpSystem when it creates this export, and the instance is kept
        /// for every later execution.
        /// </summary>
        [ImportingConstructor]
        public HelpMenuAction(IHelpSystem helpSystem)
        {
            DisplayName = Properties.Resources._Help;
            ActionType = ActionType.MenuItem;
            Path = Properties.Resources._Help;
            Position = 0.7;

            this.helpSystem = helpSystem;
        }

        #endregion

        #endregion

        #region Methods

        #region [ void OnExecute(object obj) ]
        protected override void OnExecute(object obj)
        {
            // Opens help without looking at the command parameter.
            this.helpSystem.ShowHelp();
        }
        #endregion

        #region [ bool CanExecute(object obj) ]
        protected override bool CanExecute(object obj)
        {
            return true;
        }
        #endregion
        #endregion

        /// <summary>
        /// Set once in the constructor and read by each call to OnExecute.
        /// </summary>
        private readonly IHelpSystem helpSystem;
    }

}
