using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.ServiceLocator;

namespace Cognex.Designer.InSight.IDE.Actions {
    /// <summary>
    /// Toolbar and main-menu command that forwards to a display edit action and is shown only while
    /// the current document accepts its visibility flags.
    /// </summary>
    public class DisplayAction : MenuActionBase {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DisplayAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) {
            ActionVisibility = ActionVisibility.SheetEditor;
            ActionType = ActionType.MenuAndToolbar; // ToolBoxAndMainMenu in the first commit: the toolbar and main menu are MenuAndToolbar here
            m_documentManager = documentManager;
            m_documentManager.CurrentDocumentChanged += m_documentManager_CurrentDocumentChanged;
            modeProvider.ModeChanged += modeProvider_ModeChanged;
            // Runs the document-changed handler once so visibility and the wrapped action match a
            // document that was already open before subscribing.
            m_documentManager_CurrentDocumentChanged(null, EventArgs.Empty);
        }

        // The subclasses that name no constructor take the display action manager from the locator,
        // then set their caption and place in Initialize.
        protected DisplayAction() : this(Locator.Current.GetInstance<IDisplayActionManager>()) {
            Initialize();
        }

        protected DisplayAction(IDisplayActionManager actionManager) {
            ActionVisibility = ActionVisibility.SheetEditor;
            ActionType = ActionType.MenuAndToolbar; // ToolBoxAndMainMenu in the first commit: the toolbar and main menu are MenuAndToolbar here
            m_actionManager = actionManager;
            m_actionManager.CurrentDocumentChanged += m_documentManager_CurrentDocumentChanged;
            m_documentManager_CurrentDocumentChanged(null, EventArgs.Empty);
        }

        protected virtual void Initialize() {
        }

        public virtual object Icon => null;

        // The sheet editor's display actions that set their Path from here share the main menu's Edit menu,
        // ordered there by Position.
        protected string MenuPath => "Edit";

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnExecute(object obj) {
            m_solmetorAction.Execute();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool CanExecute(object obj) {
            // With no wrapped action the command is disabled.
            return m_solmetorAction != null && m_solmetorAction.Enabled;
        }

        protected string SolmetorActionPath {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        protected ActionVisibility ActionVisibility {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_documentManager_CurrentDocumentChanged(object sender, EventArgs e) {
            var target = m_actionManager != null ? m_actionManager.CurrentDocument : m_documentManager.CurrentDocument as IDisplayActionTarget;
            try {
                // HasFlag passes when every flag of the document's visibility is also set on this
                // action.
                if (target != null && ActionVisibility.HasFlag(target.ActionVisibility)) {
                    // Any exception here, including a failed cast of the reflected property, hides
                    // the command and clears the wrapped action.
                    m_solmetorAction = GetSolmetorAction(target);
                    UpdateAction(m_solmetorAction);
                    IsVisible = true;
                } else {
                    IsVisible = false;
                }
            } catch (Exception) {
                m_solmetorAction = null;
                IsVisible = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual SolmetorAction GetSolmetorAction(IDisplayActionTarget target) {
            if (string.IsNullOrEmpty(SolmetorActionPath)) {
                return null;
            }

            // Looks up a public property of that name on the display edit object by reflection; an
            // unknown name gives null instead of throwing.
            return (SolmetorAction)typeof(SolmetorInSightDisplayEdit).GetProperty(SolmetorActionPath)?.GetValue(target.Display.Edit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateAction(SolmetorAction solmetorAction) {
            // A null action keeps the previous image, tooltip and key gesture.
            if (solmetorAction != null) {
                // This version's SolmetorAction (WinForms) has a hint text, but no small image or key gesture.
                ToolTip = solmetorAction.HintText;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void modeProvider_ModeChanged(object sender, DevEnvModeChangedEventArgs e) {
        }

        SolmetorAction m_solmetorAction;
        readonly IDocumentManager m_documentManager;
        readonly IDisplayActionManager m_actionManager;
    }
}
