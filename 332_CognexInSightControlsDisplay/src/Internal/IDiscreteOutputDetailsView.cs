/*
 * Describes the details dialog for one discrete output. It covers pulse length, acquisition delay,
 * encoder delay, time after trigger, strobe start position and tri-color type. Most settings pair
 * a value property with write-only Enabled or Visible flags, so a presenter can hide or gray out
 * options a line lacks without reading the view's state back. Choice lists for strobe and
 * tri-color come as display items.
 */
using System.Collections.Generic;
using Cognex.Common;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Common;


namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IDiscreteOutputDetailsView
    {
        bool UsePulseLength
        { get; set; }

        int PulseLength
        { get; set; }

        int AcquisitionDelay
        { get; set; }

        int EncoderDelay
        { get; set; }

        bool UsingFallingEdge
        { get; set; }

        /// <summary>
        /// The visibility and enable flags are write-only. Code that needs their current state must
        /// track it itself.
        /// </summary>
        bool PulseLengthEnabled
        { set; }

        bool PulseLengthCheckboxVisible
        { set; }

        bool PulseLengthUpDownVisible
        { set; }

        string PulseLengthError
        { get; set; }

        bool AcquisitionDelayEnabled
        { set; }

        bool AcquisitionDelayVisible
        { set; }

        bool EncoderDelayVisible
        { set; }

        bool StrobeTriggerGroupBoxVisible
        { set; }

        int TimeAfterTrigger
        { get; set; }

        bool TimeAfterTriggerEnabled
        { set; }

        /// <summary>
        /// DelayIsTimeAfterTrigger is typed as SolmetorOutputDelayTypeFlags rather than bool.
        /// UseAcquisitionDelay and UseTimeAfterTrigger below are get-only, while UseEncoderDelay
        /// can also be set.
        /// </summary>
        SolmetorOutputDelayTypeFlags DelayIsTimeAfterTrigger
        { get; set; }

        bool TimeAfterTriggerVisible
        { set; }

        bool UseAcquisitionDelay
        { get; }

        bool UseTimeAfterTrigger
        { get; }

        bool UseEncoderDelay
        { get; set; }

        void UpdateAcquisitionDelayTimeAfterTriggerAndEncoder();

        SolmetorStrobeStartPositionType StrobeStartPosition
        { get; set; }

        bool StrobeStartPositionVisible
        { set; }

        /// <summary>
        /// The minimum and maximum arrive in one call, so the pulse length range is set as a pair.
        /// </summary>
        void SetPulseLengthLimits(int minimum, int maximum);

        void SetStrobeItems(IEnumerable<SolmetorStrobeStartPositionTypeDisplayItem> items);

        SolmetorDioTriColorType TriColorType
        { get; set; }

        bool TriColorTypeVisible
        { set; }

        void SetTriColorItems(IEnumerable<SolmetorDioTriColorTypeDisplayItem> items);
    }
}
