using Cognex.CogNamer.Client;

namespace Cognex.SupportUtility.Framework
{
    /// <summary>
    /// What every action of a run may read: the device chosen for the report (null when none was chosen).
    /// </summary>
    public class ActionParameters
    {
        public ActionParameters(CogNamerDevice device)
        {
            Device = device;
        }

        public CogNamerDevice Device { get; }
    }
}
