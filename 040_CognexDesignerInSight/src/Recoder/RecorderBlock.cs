/*
 * A Designer sequence block for recording images, whose saved properties hold the output file
 * format, the local and remote directories, the record mode, the target, the device and the
 * overwrite flag. The format and directory setters copy their value into the matching string pin.
 * The mode and target setters call UpdatePinTypes, which adds or removes input and output pins to
 * suit the current pair of settings.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.InSight.Properties;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.InSight.Recoder
{
	[DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "ImageRecorder")]
	[DescriptionAttribute(typeof(Cognex.Designer.InSight.Properties.Resources), "DataSaveBlockWhichEnablesTheUserToSaveImagesInto")]
	[Category(typeof(Cognex.Designer.InSight.Properties.Resources), "DataStorage")]
	[TypeName("ImageRecorderBlock")]
	public class RecorderBlock : Block
	{
		private readonly Cognex.Designer.Sequences.GenericPin<string> stringColName;
		private readonly Cognex.Designer.Sequences.Pin imCol;
		private readonly Cognex.Designer.Sequences.Pin imLast;
		private readonly Cognex.Designer.Sequences.GenericPin<string> stringRoot;
		private readonly Cognex.Designer.Sequences.GenericPin<string> stringRemote;
		private string fileFormat;
		private string rootDir;
		private string remoteDir;
		private BlockRecordMode recordMode;
		private RecorderBlockTarget recorderTarget;
		private string recorderName;

		public const string EditorType = "DataRecorder";

		private RecorderBlockImageResolution resolution;
		private string device;
		private bool localOverwrite;

		[Saved]
		public string FileFormat
		{
			get
			{
				return fileFormat;
			}
			set
			{
				fileFormat = value;
				// The pin always holds the same text as the saved property, so whatever reads the
				// pin sees the configured format.
				stringColName.Value = fileFormat;
			}
		}

		[Saved]
		public BlockRecordMode RecordMode
		{
			get
			{
				return recordMode;
			}
			set
			{
				recordMode = value;
				// UpdatePinTypes reads both RecordMode and RecorderTarget, so after both are set
				// the pins match the final pair, whichever was assigned first.
				UpdatePinTypes();
			}
		}

		[Saved]
		public RecorderBlockImageResolution Resolution
		{
			get
			{
				return resolution;
			}
			set
			{
				resolution = value;
			}
		}

		[Saved]
		public string RecorderName
		{
			get
			{
				return recorderName;
			}
			set
			{
				string name = value;

				// Every underscore is stripped, so "cam_1_rec" is stored as "cam1rec"; a null
				// value throws at Replace.
				name = name.Replace("_", "");

				recorderName = name;
			}
		}

		[Saved]
		public string RootDirectory
		{
			get
			{
				return rootDir;
			}
			set
			{
				rootDir = value;
				stringRoot.Value = value;
			}
		}

		[Saved]
		public string RemoteDirectory
		{
			get
			{
				return remoteDir;
			}

			set
			{
				remoteDir = value;
				stringRemote.Value = value;
			}
		}

		[Saved]
		public RecorderBlockTarget RecorderTarget
		{
			get
			{
				return recorderTarget;
			}

			set
			{
				recorderTarget = value;
				UpdatePinTypes();
			}
		}

		[Saved]
		public string SelectedDevice
		{
			get
			{
				return device;
			}
			set
			{
				device = value;
			}
		}

		[Saved]
		public bool LocalOverwrite
		{
			get
			{
				return localOverwrite;
			}
			set
			{
				localOverwrite = value;
			}
		}

		protected override void ExecuteSequence()
		{
		}

		/// <summary>
		/// Rebuilds the pin set from the current target and mode. Each add or remove is guarded by
		/// ContainsKey, so repeated calls leave the pins unchanged and never create duplicates.
		/// </summary>
		private void UpdatePinTypes()
		{
			RecorderBlockTarget target = RecorderTarget;

			switch (target)
			{
				// The Local target keeps only the directory input, and the Remote target keeps
				// only the remote input.
				case RecorderBlockTarget.Local:

					if (Inputs.ContainsKey(PinIDs.In_Remote))
					{
						Inputs.Remove(PinIDs.In_Remote);
					}

					if (!Inputs.ContainsKey(PinIDs.In_Directory))
					{
						CreateInputPin<string>(PinIDs.In_Directory);
					}

					break;

				case RecorderBlockTarget.Remote:

					if (Inputs.ContainsKey(PinIDs.In_Directory))
					{
						Inputs.Remove(PinIDs.In_Directory);
					}

					if (!Inputs.ContainsKey(PinIDs.In_Remote))
					{
						CreateInputPin<string>(PinIDs.In_Remote);
					}

					break;

				// Any target other than Local or Remote exposes both directory inputs.
				default:
					if (!Inputs.ContainsKey(PinIDs.In_Directory))
					{
						CreateInputPin<string>(PinIDs.In_Directory);
					}

					if (!Inputs.ContainsKey(PinIDs.In_Remote))
					{
						CreateInputPin<string>(PinIDs.In_Remote);
					}

					break;
			}

			// The Asynchronous mode exposes neither output pin, whatever the target.
			if (RecordMode == BlockRecordMode.Asynchronous)
			{
				if (Outputs.ContainsKey(PinIDs.Out_FullPathName))
				{
					Outputs.Remove(PinIDs.Out_FullPathName);
				}

				if (Outputs.ContainsKey(PinIDs.Out_Last))
				{
					Outputs.Remove(PinIDs.Out_Last);
				}
			}
			else
			{
				// In any other mode, the Local target yields only the full-path output, the Remote
				// target only the last output, and any other target both outputs.
				switch (target)
				{
					case RecorderBlockTarget.Local:

						if (!Outputs.ContainsKey(PinIDs.Out_FullPathName))
						{
							CreateOutputPin<string>(PinIDs.Out_FullPathName);
						}

						if (Outputs.ContainsKey(PinIDs.Out_Last))
						{
							Outputs.Remove(PinIDs.Out_Last);
						}

						break;

					case RecorderBlockTarget.Remote:

						if (Outputs.ContainsKey(PinIDs.Out_FullPathName))
						{
							Outputs.Remove(PinIDs.Out_FullPathName);
						}

						if (!Outputs.ContainsKey(PinIDs.Out_Last))
						{
							CreateOutputPin<string>(PinIDs.Out_Last);
						}

						break;

					default:
						if (!Outputs.ContainsKey(PinIDs.Out_FullPathName))
						{
							CreateOutputPin<string>(PinIDs.Out_FullPathName);
						}

						if (!Outputs.ContainsKey(PinIDs.Out_Last))
						{
							CreateOutputPin<string>(PinIDs.Out_Last);
						}

						break;
				}
			}

			// Signals that the set of input pins may have changed after the removals and additions
			// above.
			Inputs.NotifyPinOrderChanged();
		}
	}
}
