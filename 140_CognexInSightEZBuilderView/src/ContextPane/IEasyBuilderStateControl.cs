using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    // Defines the state control interface for the EasyBuilder
    [DesignTimeVisible(false)]
    public interface IEasyBuilderStateControl : IDisposable
    {
        // Reference to the easy builder system
        EasyBuilderSystem EZSystem { get; set; }
        // Reference to the Vision Explorer
        ISolmetorExplorer Explorer { get; set; }
        // Reference to the Filmstrip
        FilmstripControl FilmstripControl { get; set; }
        // Is the control active?
        bool Active { get; set; }
        // Should changes be committed.
        bool Commit { get; set; }
        // Is the control visible?
        bool Visible { get; set; }

        // Gets / sets the selected tool
        EasyBuilderTool SelectedTool { get; set; }                                  // Gets / sets the selected tool
        event EventHandler SelectedToolChanged;                                     // Raised when the selected tool changes
        bool SelectedToolGraphicsOnly { get; set; }                                 // True if manager should show selected tool
        bool ShowImmediateFeedback { get; set; }                                    // True if showing immediate feedback
        /// <summary>
        /// Action used to start editing the selected tool.
        /// </summary>
        SolmetorAction EditToolAction { get; set; }
        event EventHandler ToolChanged;                                             // Raised when the selected edit tool changes
        bool ResultsEnabled { get; }

        /// <summary>
        /// Raised through FireModeChanged so other controls can lock or unlock.
        /// </summary>
        event EasyBuilderModeChange ModeChanged;
        void FireModeChanged(EasyBuilderMode mode);

        /// <summary>
        /// The help topic follows the current context.
        /// </summary>
        string DynamicHelpTopic { get; set; }
        bool Enabled { get; set; }
    }

    // Defines the state control factory interface for the EasyBuilder
    [DesignTimeVisible(false)]
    public interface IEasyBuilderStateControlFactory
    {
        /// <summary>
        /// Check this before GetStateEditControl for a given state.
        /// </summary>
        bool SupportsStateEditControl(EasyBuilderState state);
        IEasyBuilderStateControl GetStateEditControl(EasyBuilderState state);
    }

}
