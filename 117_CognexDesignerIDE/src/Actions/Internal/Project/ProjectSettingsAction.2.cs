/*
 * Provides the Project menu and two actions under it, one for editing project settings and one for
 * running project verification. Each class is exported as an IMenuAction so the menu system can
 * discover it. The settings and verification actions are enabled only while the mode provider
 * reports DevEnvMode.Program. The Project entry itself does nothing when executed and is always
 * enabled.
 */
#region using directives

using System;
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

namespace Cognex.Designer.IDE.Actions.Internal.Project
{
    [Export(typeof(IMenuAction))]
    class ProjectSettingsAction : MenuActionBase
    {
        #region Constructors

        #region [ Constructor ]

        /// <summary>
        /// The mode provider is injected so that CanExecute can check the current IDE mode each
        /// time it is asked.
        /// </summary>
        [ImportingConstructor]
        public ProjectSettingsAction(IDevEnvModeProvider modeProvider)
        {
            DisplayName = Properties.Resources.Settings;
            ToolTip = Properties.Resources.EditProjectOptions;
            // The gear icon is loaded from a relative pack URI inside the GenericDesigner_IDE
            // assembly.
            Image = AssemblyResourceLoader.GetImage(new System.Uri("/GenericDesigner_IDE;component/Images/Gear_h.ico", System.UriKind.Relative));
            ActionType = ActionType.MenuItem;
            Path = Properties.Resources._Project;
            Position = 3;

            this._modeProvider = modeProvider;
        }

        #endregion


        #endregion

        #region Methods

        #region [ void OnExecute(object obj) ]

        protected override void OnExecute(object obj)
        {
            // Each execution creates a fresh ProjectSettingsWindow and shows it centred through
            // WindowManager.
            WindowManager.ShowCenteredDialog(new ProjectSettingsWindow());
        }

        #endregion

        #region [ bool CanExecute(object obj) ]

        protected override bool CanExecute(object obj)
        {
            return (this._modeProvider.Mode == DevEnvMode.Program);
        }

        #endregion

        #endregion

        #region Fields

        private readonly IDevEnvModeProvider _modeProvider;

        #endregion
    }

    /// <summary>
    /// Verification entry; it derives from IconAndTextMenuAction and sets no label, path or
    /// position of its own.
    /// </summary>
    [Export(typeof(IMenuAction))]
    class ProjectVerifyAction : IconAndTextMenuAction
    {
        #region Methods

        #region [ void OnExecute(object obj) ]

        protected override void OnExecute(object obj)
        {
            // Requests the verification tool window by its id, with the flag set to true. The as
            // cast yields null if nothing comes back or the result is not a ProjectVerification,
            // and in that case no verification runs.
            ProjectVerification p = this._documentManager.GetToolWindow(ProjectVerification.PROJECT_VERIFY_TOOLWINDOW_ID, true) as ProjectVerification;
            if (p != null)
            {
                p.RunVerification();
            }
        }

        #endregion

        #region [ bool CanExecute(object obj) ]

        protected override bool CanExecute(object obj)
        {
            return (this._modeProvider.Mode == DevEnvMode.Program);
        }
        #endregion
        #endregion

        #region Fields

        private readonly IDevEnvModeProvider _modeProvider;
        private readonly IDocumentManager _documentManager;

        #endregion
    }

    [Export(typeof(IMenuAction))]
    class ProjectMenuAction : MenuActionBase
    {

        #region Constructors

        #region [ Constructor: ProjectMenuAction() ]

        public ProjectMenuAction()
            : base()
        {
            DisplayName = Properties.Resources._Project;
            ActionType = ActionType.MenuItem;
            // The Project entry uses an empty Path, whereas the Edit and Help entries set Path to
            // their own label.
            Path = "";
            Position = 0.4;
        }
        #endregion

        #endregion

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
