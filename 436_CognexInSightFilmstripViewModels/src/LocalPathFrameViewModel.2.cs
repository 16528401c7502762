/*
 * Presents a local-path frame model to the filmstrip UI: the name and counter are read from the
 * model, and the counter setter writes back and raises change notifications for the properties
 * that depend on it. The tooltip is built from the record file name plus an optional recording
 * timestamp.
 */
namespace Cognex.InSight.Filmstrip.ViewModels
{
    using System;
    using System.Collections.Generic;
    using Cognex.Filmstrip.Frame;
    using Cognex.InSight.Filmstrip.Models;

    /// <summary>
    /// View model for frames.
    /// </summary>
    public class LocalPathFrameViewModel : ViewModel
    {
        /// <summary>
        /// Gets the local path frame model.
        /// </summary>
        internal LocalPathFrameModel LocalPathFrameModel { get; }

        /// <inheritdoc/>
        public override string FrameName
        {
            get => this.LocalPathFrameModel.Name;
            // The setter ignores assigned values, so the frame name always reflects the model's
            // name.
            set { }
        }

        /// <inheritdoc/>
        public override uint? FrameCounter
        {
            get => this.LocalPathFrameModel.Counter;
            set
            {
                // Comparing first means assigning the same counter again, null included, raises no
                // notifications and does not update the bursts.
                if (this.LocalPathFrameModel.Counter != value)
                {
                    this.LocalPathFrameModel.Counter = value;

                    this.OnPropertyChanged(nameof(this.ToolTip));
                    this.OnPropertyChanged(nameof(this.DisplayName));
                    this.OnPropertyChanged(nameof(this.ImageToken));

                    // Notify the UI (ex. subtitle) the content of this frame has changed.
                    this.UpdateBursts();
                }
            }
        }

        /// <inheritdoc/>
        public override string ToolTip
        {
            get
            {
                List<string> toolTip;

                // Falls back to the base tooltip when no model is set.
                if (this.LocalPathFrameModel is null)
                {
                    return base.ToolTip;
                }

                toolTip = new List<string>
                {
                    $"{Properties.Resources.File}: {this.LocalPathFrameModel.RecordFileName}",
                };

                if (this.LocalPathFrameModel.RecordingTimeStamp != null)
                {
                    toolTip.Add($"{Properties.Resources.RecordedDate}: {this.LocalPathFrameModel.RecordingTimeStamp}");
                }

                // A file line and a date line become two lines joined by the platform newline.
                return string.Join(Environment.NewLine, toolTip);
            }
        }
    }
}
