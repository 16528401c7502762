/*
 * Supplies the File menu entry as an exported IMenuAction whose execution does nothing and which
 * is always available. Unlike the other top-level entries here, it sets no DisplayName, Path or
 * Position, so those keep whatever MenuActionBase assigns.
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
using System.ComponentModel;

#endregion

namespace Cognex.Designer.IDE.Actions.Internal.File
{
    [Export(typeof(IMenuAction))]
    class FileMenuAction : MenuActionBase
    {
        #region Methods


        #region [ void OnExecute(object obj) ]
        protected override void OnExecute(object obj)
        {
            // This action does nothing.
        }
        #endregion

        #region [ bool CanExecute(object obj) ]

        /// <summary>
        /// Returns true unconditionally, so the entry stays enabled in every IDE mode.
        /// </summary>
        protected override bool CanExecute(object obj)
        {
            return true;
        }
        #endregion
        #endregion
    }
}
