using Cognex.Explorer;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// The values start at 0 and follow the order of the guided steps.
    /// </summary>
    public enum EasyBuilderState
    {
        // Get Started State
        GetStarted = 0,
        // Setup Image State
        SetUpImage,
        // Find My Part State
        FindMyPart,
        // Inspect
        InspectMyPart,
        // IO State
        SetUpDiscreteIO,
        // Communication State
        SetUpCommunication,
        // EasyView State
        DisplayAndRecord,
        // Save My Job State
        SaveMyJob,
        // Run my Job State
        RunMyJob
    }
}
