#region Using directives

using System;

#endregion

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Marks a tool class that is to be ignored while the application is in Demo mode.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CogIgnoreToolInDemoModeAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CogIgnoreToolInDemoModeAttribute" /> class.
        /// </summary>
        public CogIgnoreToolInDemoModeAttribute()
        {
        }
    }
}
