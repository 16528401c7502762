/*
 * Declares the application-steps view contracts. The main view has an EasyBuilder state and mode,
 * a toolbar, a menu and step buttons. The step buttons are a read-only button set. The tool copy,
 * paste, delete and navigation actions each return an ISolmetorActionObject.
 */
using System.Collections.ObjectModel;
using TD.SandBar;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.ContextPane;

namespace Cognex.InSight.EZBuilderView {
    /// <summary>
    /// Passes both the previous and the new SolmetorInSight, so a single handler sees both sides of
    /// the switch.
    /// </summary>
    public delegate void ChangedInSight(object sender, SolmetorInSight oldSight, SolmetorInSight newInSight);
    public delegate void EasyBuilderModeChange(object sender, EasyBuilderMode mode);

    public  interface IApplicationStepsView {
        event ChangedInSight InSightChanged; // change sights event
        event EasyBuilderModeChange ModeChanged;
        EasyBuilderState State { get; }
        EasyBuilderMode Mode { get; set; }
        /// <summary>
        /// Returns a bool, whereas SetAppState returns nothing, so this is the member to use when
        /// the caller needs an answer about the state change.
        /// </summary>
        bool AppStateChangeRequest( EasyBuilderState state );
        void SetAppState( EasyBuilderState state );
        bool AppStateActive { get; set; }
        ToolBar ToolBar { get; }
        MenuButtonItem MenuRoot { get; }
        IApplicationStepButtons Main { get; }
        void ShowResults();
        void ShowIO();
        void EnableToolEdit( bool enable );
    }

    public interface IApplicationStepButtons{
        System.Collections.ObjectModel.ReadOnlyCollection<ISolmetorActionObject> Buttons { get; }
        bool Visible { get; }
    }


    public interface IUIToolManage {
        // called when clip copied
        ISolmetorActionObject ActivateCopy();
        // called when clip pasted
        ISolmetorActionObject ActivatePaste();
        // called when clip deleted
        ISolmetorActionObject ActivateDelete();
        ISolmetorActionObject ActivateGotoEdit();
        ISolmetorActionObject ActivateGotoSpreadSheet();
    }
}
