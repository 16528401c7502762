using System;

namespace Cognex.Designer.InSight.Multicam.Device
{
    /// <summary>
    /// Marks a device method that scripts may call as an action of the device.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public sealed class ScriptableActionAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a device method that the designer offers as an action, under a friendly name with a
    /// description.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public sealed class DesignerActionMethodAttribute : Attribute
    {
        public string FriendlyName { get; set; }

        public string Description { get; set; }
    }
}
