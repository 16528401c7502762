using Cognex.Telvaren.ComponentModel;

namespace Cognex.InSight.Controls.Display.Async.Internal
{
    /// <summary>
    /// The asynchronous requests of a sensor resource, called on the resource as the scripting
    /// services call them (the sensor's resources implement ITelvarenAsyncResource).
    /// </summary>
    internal static class TelvarenResourceAsyncExtensions
    {
        public static IWaitableTelvarenAsyncMethod PutAsync(this ITelvarenResource resource, string name, object value)
        {
            return ((ITelvarenAsyncResource)resource).PutAsync(name, value);
        }

        public static IWaitableTelvarenAsyncMethod PostAsync(this ITelvarenResource resource, string name, object value)
        {
            return ((ITelvarenAsyncResource)resource).PostAsync(name, value);
        }
    }
}
