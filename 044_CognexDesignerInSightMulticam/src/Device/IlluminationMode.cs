using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.IDE;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;
using Cognex.Extensions;
using System;


namespace Cognex.Designer.InSight.Multicam.Device
{
    /// <summary>
    /// Illumination mode.
    /// </summary>
    [TypeName("IlluminationMode")]
    [TypeAlias("Cognex.Designer.InSight.IlluminationMode, Cognex.Designer.InSight, Version=1.0.0.0, Culture=neutral, PublicKeyToken=8435c339e4fd2557")]
    public enum IlluminationMode
    {
        /// <summary>
        /// Integrated illumination.
        /// </summary>
        [DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "IntegratedIllumination")]
        IntegratedIllumination,

        /// <summary>
        /// External illumination.
        /// </summary>
        [DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "ExternalIllumination")]
        ExternalIllumination
    }
}
