using Cognex.Designer.Core;
using System;

namespace Cognex.Designer.InSight.Multicam
{
    /// <summary>
    /// Defines the polarity for strobe output.
    /// </summary>
    [TypeName("StrobePolarity")]
    [TypeAlias("Cognex.Designer.InSight.StrobePolarity, Cognex.Designer.InSight, Version=1.0.0.0, Culture=neutral, PublicKeyToken=8435c339e4fd2557")]
    public enum StrobePolarity
    {
        /// <summary>
        /// High.
        /// </summary>
        [DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "High")]
        High,

        /// <summary>
        /// Low.
        /// </summary>
        [DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Low")]
        Low
    }

    /// <summary>
    /// Defines the strobe start event.
    /// </summary>
    [TypeName("StrobeStart")]
    [TypeAlias("Cognex.Designer.InSight.StrobeStart, Cognex.Designer.InSight, Version=1.0.0.0, Culture=neutral, PublicKeyToken=8435c339e4fd2557")]
    public enum StrobeStart
    {
        /// <summary>
        /// Acquisition start pulse.
        /// </summary>
        [DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "AcquisitionStart")]
        AcquisitionStart,

        /// <summary>
        /// Imager shutter end pulse.
        /// </summary>
        [DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "CameraTrigger")]
        CameraTrigger,

        /// <summary>
        /// Illumination enable start time.
        /// </summary>
        [DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "AllRowsExposed")]
        AllRowsExposed
    }

    /// <summary>
    /// General sync mode.
    /// </summary>
    public enum SynchronizationMode : int
    {
       /// <summary>
       /// Timed mode.
       /// </summary>
       [DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "TimedSynchronization")]
       Timed = 0,
       /// <summary>
       /// Syncronized mode.
       /// </summary>
       [DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Synchronous")]
       Synchronous = 1,
    }
}
