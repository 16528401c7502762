/*
 * Presents a locally stored frame to the view, reading name and counter from its model; a counter
 * change is written back, announced and followed by a burst update, and the tooltip shows file and
 * recording time.
 */
using System.Collections.Generic;
using Cognex.Filmstrip.Frame;
using Cognex.InSight.Filmstrip.Models;
using Cognex.InSight.Filmstrip.ViewModels.Properties;

namespace Cognex.InSight.Filmstrip.ViewModels
{
	public class LocalPathFrameViewModel : ViewModel
	{
		internal LocalPathFrameModel FrameModel { get; }

		/// <inheritdoc />
		public override string FrameName
		{
			get => ((Model) FrameModel).Name;
			set
			{
			}
		}

		/// <inheritdoc />
		public override uint? FrameCounter
		{
			get => ((Model) FrameModel).Counter;
			set
			{
				uint? counter = ((Model) FrameModel).Counter;
				uint? num = value;
				// Treats null and 0 as different, since HasValue is compared too; equal values
				// skip the write, notifications and burst update.
				if (!(counter.GetValueOrDefault() == num.GetValueOrDefault() & counter.HasValue == num.HasValue))
				{
					((Model) FrameModel).Counter = value;
					OnPropertyChanged("Burst");
					OnPropertyChanged("FrameCounter");
					OnPropertyChanged("FrameIdentifier");
					UpdateBursts();
				}
			}
		}

		/// <inheritdoc />
		public override string ToolTip
		{
			get
			{
				if (FrameModel != null)
				{
					List<string> list = new List<string> { Resources.File + ": " + FrameModel.RecordFileName };
					if (FrameModel.RecordingTimeStamp != null)
					{
						list.Add(Resources.RecordedDate + ": " + (string) (object) FrameModel.RecordingTimeStamp);
					}
					return string.Join(System.Environment.NewLine, list);
				}
				// Without a frame model, the base tooltip is used.
				return base.ToolTip;
			}
		}
	}
}
