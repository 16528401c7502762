using Cognex.Designer.Editor.Modes;
using System;

namespace Cognex.Designer.Editor.Modes
{
    /// <summary>
    /// Numeric values are explicit, so keep them fixed if modes are stored or compared as integers;
    /// zero is Unknown, the default for an unset field.
    /// </summary>
    public enum DevEnvMode
    {
        Unknown = 0,
        Program = 1,
        Run = 2,
        Disconnected = 3,
        Playback = 4,

        // value not in the sources: the next free one
        Runtime = 5,

        // the IDE's test mode (the project runs as at runtime inside the IDE); value not in the sources: the next free one
        Test = 6,

        // the VisionPro IDE's name of the test mode, which its test mode controller gives
        VpTest = Test,

        // the later versions' name of Program (the design mode), which their callers name
        Edit = Program,

        // the earlier versions' names: the design mode, and the mode without a device
        Design = Program,
        Offline = Disconnected,

        // part 042's names: no mode yet (the previous mode at start), the mode without a device,
        // the IDE's test mode, and online (the device runs its job: Run)
        None = Unknown,
        NotConnected = Disconnected,
        IDETest = Test,
        Online = Run,

        // part 045's names: Play is the playback mode; Editing is the design mode (Program); Help
        // and Preview have no value in the sources: the next free ones
        Play = Playback,
        Editing = Program,
        Help = 7,
        Preview = 8,

        // part 189's file actions of another version: the design mode (the built ones give Design)
        Project = Program,

        // part 045's export action's name of the design mode (the development environment's editing mode)
        DevEnv = Program,

        // part 039's name: the IDE is connected to a device; value not in the sources: the next free one
        Connected = 9,

        // part 039's names of the filmstrip's modes: Simulating is the test mode (the project runs on recorded
        // images, as the built playback windows replay in Test), Executing runs on the device (Run); Paused has
        // no value in the sources: the next free one
        Simulating = Test,
        Executing = Run,
        Paused = 10,

        // part 405's alarm editor's name of the design mode (Program), in which it lets alarms be added and edited
        Create = Program,

        // part 133's IDE host's names of the two modes whose layouts it restores and saves, as the IDE's view
        // manager saves Program and Run: Automation is the design mode (Program), HMI the test mode's run (Run)
        Automation = Program,
        HMI = Run,

        // part 042's save action's name of the design mode (Program), the only mode in which it saves the project
        Home = Program,

        // part 303's script browser tool window's mode in which it is disabled; value not in the sources: the next free one
        OfflineEdit = 11,

        // part 133's communications monitor's name of the mode in which it is disabled (its other copy gives Runtime)
        RunningOnline = Runtime,

        // part 051's modes in which tags are edited as in Edit (a dry run, a coaching preview); values not in the
        // sources: the next free ones
        DryRun = 12,
        CoachingPreview = 13,

        // part 042's remote sequence results provider's mode in which, as in Run and Runtime, results come from the
        // device (a debug run); value not in the sources: the next free one
        Debug = 14,
    }

    /// <summary>
    /// Callers read Mode and subscribe to ModeChanged instead of tracking transitions themselves.
    /// </summary>
    public interface IDevEnvModeProvider
    {
        // Events

        /// <summary>
        /// This event is fired in all modes when a mode changes. 
        /// </summary>
        event EventHandler<DevEnvModeChangedEventArgs> ModeChanged;

        // Properties

        /// <summary>
        /// Gets the current mode of the development environment.
        /// </summary>
        DevEnvMode Mode { get; }

        // Functions

        /// <summary>
        /// Turn the development environment mode to the desired mode.
        ///
        /// This should have the same effect as the user clicking the desired mode in the UI.
        /// </summary>
        void ChangeMode(DevEnvMode newMode);
    }
}
