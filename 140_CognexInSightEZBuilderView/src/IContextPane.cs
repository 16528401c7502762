using System;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.ContextPane;

namespace Cognex.InSight.EZBuilderView
{
    /// <summary>
    /// This interface is for a context pane for the EasyBuilder.
    /// </summary>
  
    public interface IContextPane
    {
        /// <summary>
        /// The state of the EasyBuilder.
        /// </summary>
        EasyBuilderState State { get; set; }
        /// <summary>
        /// Event raised when State is changed.
        /// </summary>
        event EventHandler StateChanging;
        /// <summary>
        /// Raised after State has changed. StateChanging is the notice raised before.
        /// </summary>
        event EventHandler StateChanged;
        /// <summary>
        /// The EasyBuilder tool instance referenced by this context pane.
        /// </summary>
        EasyBuilderTool SelectedTool { get; set; }
        /// <summary>
        /// Event raised when the selected tool changes.
        /// </summary>
        event EventHandler SelectedToolChanged;
        /// <summary>
        /// Event for when changed to the available EasyBuilderTools.
        /// </summary>
        event EventHandler ActionsChanged;
        /// <summary>
        /// Gets whether the Easy builder results are enabled.
        /// </summary>
        bool ResultsEnabled { get; }
        /// <summary>
        /// The EasyBuilderSystem this ContextPane manages.
        /// </summary>
        EasyBuilderSystem EZSystem { get; set; }
        /// <summary>
        /// The FilmStrip control this ContextPane references.
        /// </summary>
        FilmstripControl FilmstripControl { get; set; }
        /// <summary>
        /// The Explorer that this context pane references.
        /// </summary>
        ISolmetorExplorer Explorer { get; set; }
        /// <summary>
        /// Raised when Sensor changes.
        /// </summary>
        event EventHandler SensorChanged;
        /// <summary>
        /// The Explorer Device that this control references.
        /// </summary>
        ISolmetorDevice Sensor { get; set; }
        /// <summary>
        /// Event for when the context pane is closing.
        /// </summary>
        event EventHandler Close;
        /// <summary>
        /// The help topic for easy builder, changes with the context of state.
        /// </summary>
        string HelpTopic { get; }
        /// <summary>
        /// Actions for each guided step, in the same order as EasyBuilderState.
        /// </summary>
        SolmetorAction GetConnectedAppStep { get;  }
        SolmetorAction SetUpImageAppStep { get;  }
        SolmetorAction LocatePartAppStep { get;  }
        SolmetorAction InspectPartAppStep { get;  }
        SolmetorAction IOAppStep { get;  }
        SolmetorAction CommunicationAppStep { get; }
        SolmetorAction FilmstripAppStep { get;  }
        SolmetorAction SaveJobAppStep { get;  }
        SolmetorAction RunJobAppStep { get;  }
        /// <summary>
        /// Job file, print and editing commands exposed to the host's menus.
        /// </summary>
        SolmetorAction NewJob { get; }
        SolmetorAction OpenJob { get;  }
        SolmetorAction SaveJob { get;  }
        SolmetorAction SaveJobAs { get;  }
        SolmetorAction OpenPageSetupDialog { get;  }
        SolmetorAction OpenPrintPreviewDialog { get; }
        SolmetorAction OpenPrintDialog { get; }
        SolmetorAction Copy { get; }
        SolmetorAction Paste { get; }
        SolmetorAction Delete { get; }
        SolmetorAction MaximizeCellRegion { get;  }
        SolmetorAction EditJobSizeSettings { get; }
        SolmetorAction ShowSpreadsheet { get; }
        SolmetorAction EditTool { get;  }
        /// <summary>
        /// Toggles keep on/off state. LiveAcquire and SoftOnline reflect the modes of the device.
        /// </summary>
        SolmetorActionToggle LiveAcquire { get;  }
        SolmetorActionToggle SoftOnline { get;  }
        SolmetorActionToggle ShowSelectedToolGraphicsOnly { get;  }
        SolmetorActionToggle ShowImmediateFeedback { get;  }
        SolmetorAction EditToolPermissions { get;  }
        // Help controls
        SolmetorAction OpenEasyBuilderHelp { get; }
        /// <summary>
        /// An option to disable English Only mode for Tag names
        /// In order to ensure a job created with non-English tag names doesn't have
        /// tags whose names are defined in a different language which are carried
        /// over to another job, such as sample job, we can turn this option back 
        /// to previous a usable state.
        /// </summary>
        bool EnglishOnlyTags { get; set; }

        /// <summary>
        /// Disposes the context pane.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Allows us to check if the context pane currently has focus.
        /// </summary>
        bool ContainsFocus { get; }

        /// <summary>
        /// The control of the current state.
        /// </summary>
        IEasyBuilderStateControl CurrentStateControl { get; }
        /// <summary>
        /// Switches the pane to tool editing.
        /// </summary>
        void SetToEditToolState();
        /// <summary>
        /// Whether the pane moves to the inspect step.
        /// </summary>
        bool SwitchToInspect { get; set; }
    }
}
