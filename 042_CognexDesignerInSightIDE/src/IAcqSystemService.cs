using System.Collections.Generic;
using System.Threading.Tasks;
using Cognex.Designer.Sequences.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls.ViewModels.PropertySheet;
using Cognex.InSight.Remoting.Serialization;
using Task = System.Threading.Tasks.Task;

namespace Cognex.Designer.InSight.IDE;

/// <summary>
/// Provides services that allow code to interact with the VisionPro Inspection Explorer camera configuration and execution environment.
/// </summary>
public interface IAcqSystemService : ICogSocketAcqProperties
{
    /// <summary>
    /// Gets a value indicating whether trigger enumerated field values
    /// returned by the functions TriggerModeValues and GetEventItemValues are supported by the camera.
    /// Discrete input triggers do not start with TriggerIn, but they may return "No Change"
    /// or the item name that corresponds to the trigger.
    /// </summary>
    bool AreDiscreteInputTriggersSupported { get; }

    /// <summary>
    /// Gets or sets the task start generator.
    /// </summary>
    TaskStartGenerator TaskStartGenerator { get; set; }

    /// <summary>
    /// Gets or sets the trigger mode. This is the event name that will begin a task start.
    /// </summary>
    string TriggerMode { get; set; }

    /// <summary>
    /// Returns the device's illumination object.
    /// </summary>
    /// <returns>Returns the the CogIllumObject, a collection of CogIllum objects
    /// representing each active strobe component in the form of:
    /// "CogIllum".</returns>
    SolmetorCogIlluminationObject GetIlluminationObject();

    /// <summary>
    /// Gets the event source.
    /// </summary>
    string EventSource { get; }

    /// <summary>
    /// Executes the task by executing the current vision sequence.
    /// </summary>
    /// <param name="forceDownload">Forces a download of the device context before task execution when true.</param>
    Task RunSequence(bool forceDownload);

    /// <summary>
    /// Commits the specified sensor override expression.
    /// </summary>
    /// <param name="location">Location of the evaluator that is being overriden.</param>
    /// <param name="oldFakeExpression">The old expression.</param>
    /// <param name="newFakeExpression">The new expression.</param>
    /// <param name="args">Mocked Sensor Algorithm Argument collection.</param>
    Task CommitAsync(SolmetorCellLocation location, string oldFakeExpression, string newFakeExpression, IMockedPropertySheetArgument[] args);

    /// <summary>
    /// Commands the sensor to autofocus.
    /// </summary>
    void Autofocus();

    /// <summary>
    /// Commands the sensor to autowhitebalance.
    /// </summary>
    void Autowhitebalance();

    /// <summary>
    /// Edits the region.
    /// </summary>
    /// <param name="region">The region.</param>
    /// <param name="bounds">The bounds.</param>
    /// <param name="editView">The edit view.</param>
    /// <returns>The edited region.</returns>
    Task<SolmetorCogRegion> EditRegion(SolmetorCogRegion region, SolmetorCogRegion bounds, SolmetorCogView editView);

    /// <summary>
    /// Get a list of cell locations and applyable settings from the 'Apply All' context menu,
    /// or an empty list if no apply-able cells exist.
    /// </summary>
    /// <returns>An uncached enumerable of the apply-able cell locations and settings in a tuple of (<see cref="SolmetorCellLocation"/>, <see cref="IEnumerable{T}"/> of <see cref="string"/>)</returns>
    Task<IEnumerable<(SolmetorCellLocation, IEnumerable<string>)>> FindApplyAcqSettingCells();
}
