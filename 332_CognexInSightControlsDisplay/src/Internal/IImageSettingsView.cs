/*
 * Describes an image settings view with parallel live and online groups. Each group has a
 * rate-limit toggle, a float maximum rate, a resolution chosen from a filled list and a color bit
 * depth. It also exposes windowed resolution choices, focus distance override settings and an
 * event raised to ask for a distance override.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IImageSettingsView
    {
        bool LiveLimitMaximumRateEnabled
        { get; set; }

        bool LiveLimitMaximumRate
        { get; set; }

        /// <summary>
        /// LiveMaxRate and OnlineMaxRate are floats. Their enabled flags are write-only, while the
        /// LimitMaximumRateEnabled flags can be read.
        /// </summary>
        float LiveMaxRate
        { get; set; }

        bool LiveMaxRateEnabled
        { set; }

        SolmetorImageResolution LiveResolution
        { get; set; }

        SolmetorColorBitDepth LiveBitDepth
        {
            get;
            set;
        }

        bool OnlineLimitMaximumRateEnabled
        { get; set; }

        bool OnlineLimitMaximumRate
        { get; set; }

        float OnlineMaxRate
        { get; set; }

        bool OnlineMaxRateEnabled
        { set; }

        /// <summary>
        /// The Populate methods supply the resolution choices for each group from any IEnumerable.
        /// </summary>
        void PopulateOnlineResolutions(IEnumerable<SolmetorImageResolution> resolutions);

        void PopulateLiveResolutions(IEnumerable<SolmetorImageResolution> resolutions);

        SolmetorImageResolution OnlineResolution
        { get; set; }

        SolmetorColorBitDepth OnlineBitDepth
        {
            get; set;
        }

        /// <summary>
        /// A single write-only BitDepthEnabled flag covers both the live and online bit depth.
        /// </summary>
        bool BitDepthEnabled
        { set; }

        bool WindowedResolutionSupported
        { get; set; }

        /// <summary>
        /// SupportedResolutions is write-only, while WindowedResolution reads and writes one
        /// SolmetorModelConfigItem of the same type.
        /// </summary>
        IEnumerable<SolmetorModelConfigItem> SupportedResolutions
        { set; }

        SolmetorModelConfigItem WindowedResolution
        {
            get; set;
        }

        bool FocusDistanceSupported
        { get; set; }

        bool OverrideFocusOnJobLoad
        {
            get; set;
        }

        event EventHandler SetOverrideDistanceEvent;

        /// <summary>
        /// CurrentDistanceOverride and CurrentDistance are strings, so any number parsing happens
        /// outside this contract.
        /// </summary>
        string CurrentDistanceOverride
        {
            get; set;
        }

        string CurrentDistance
        { get; set; }
    }
}
