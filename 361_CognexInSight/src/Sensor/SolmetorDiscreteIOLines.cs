/*
 * Holds a fixed array of discrete I/O line objects and exposes them through input and output
 * collections whose membership is rebuilt from two bit masks. Changes to an input type pass
 * through a check that rejects duplicate exclusive roles. A second acquisition trigger is allowed
 * only for one host subtype and module pairing, and the host subtype is known only after
 * Initialize copies it from the parent settings. Settings move to and from a binary stream in two
 * forms: as parallel arrays for all lines (WriteBinary/ReadBinary), or as one fixed-layout record
 * per line (WriteBinaryParam/ReadBinaryParam). Each reader must consume fields in exactly the
 * order its writer emits them, and the derived classes shown supply the line counts and implement
 * Clone through the copy constructor.
 */
using System.Collections.ObjectModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Sensor
{
	/// <summary>
	/// Configurable discrete I/O lines.
	/// </summary>
	[Serializable,
    System.Runtime.InteropServices.Guid("1D4F7BA6-E972-4b53-A734-83E9AD9DFD9A")]
	public abstract class SolmetorDiscreteIOLines : ICloneable
	{
		/// <summary>
		/// One line per index up to the larger of the input and output counts; a line can be both
		/// input and output, and the collections hold references to these same objects.
		/// </summary>
		private readonly SolmetorDiscreteIOLine[] mLines;
		/// <summary>
		/// Bit i set means line i is an input; it is changed only through the InputMask setter,
		/// which keeps the input collection in step with it.
		/// </summary>
		private int mInputMask;
		private int mOutputMask;
		/// <summary>
		/// Carried through ReadBinary/WriteBinary and the copy constructor. Equality ignores it.
		/// </summary>
		private int mDelayType;       // expansion wiring scheme
		/// <summary>
		/// Fixed at construction; bounds the mask scans and the scan of existing inputs in
		/// IsValidInputType.
		/// </summary>
		private readonly int mMaxInputs;
		private readonly int mMaxOutputs;
		/// <summary>
		/// Stays Unknown until Initialize runs, so until then SupportsSynchronizer returns false
		/// and a second acquisition trigger is refused.
		/// </summary>
		private SolmetorHostSubtype mHostSubtype = SolmetorHostSubtype.Unknown;
		private readonly SolmetorIOModule mModule = SolmetorIOModule.CIO_None;
		private bool mInitialized;
		private string mModelNumber;											// Used to know if valid

		internal const int DelayTypeAcq = 0;
		internal const int DelayTypeTrack = 1;
		private const int MaxIONameLength = 16;
		internal const int MaxCamerasInMask = 32;

		/// <summary>
		/// Placeholder lines for indexes outside mLines, created on demand by GetOrAddDefaultLine;
		/// the copy constructor does not copy them.
		/// </summary>
		private readonly Dictionary<int, SolmetorDiscreteIOLine> mDefaultLines = new Dictionary<int,SolmetorDiscreteIOLine>();
		private readonly SolmetorInputCollection mInputCollection = new SolmetorInputCollection();
		private readonly SolmetorOutputCollection mOutputCollection = new SolmetorOutputCollection();

        internal SolmetorDiscreteIOLines(int maxInputs, int maxOutputs, SolmetorIOModule module)
        {
            mMaxInputs = maxInputs;
            mMaxOutputs = maxOutputs;
            mModule = module;
            // Sizing by the larger count means an index below both counts uses one object for both
            // input and output roles.
            mLines = new SolmetorDiscreteIOLine[Math.Max(mMaxInputs, mMaxOutputs)];
            for (int i = 0; i < mLines.Length; i++)
            {
                mLines[i] = new SolmetorDiscreteIOLine(i, module);
            }

            InputMask = IO_ALL;
            OutputMask = IO_ALL;
        }

		/// <summary>
		/// Every line is copied through its own copy constructor, so the copy never shares line
		/// objects with the original.
		/// </summary>
		internal SolmetorDiscreteIOLines(SolmetorDiscreteIOLines ioLines)
		{
            if(ioLines == null)
                throw new ArgumentNullException("ioLines");

			mInitialized = ioLines.mInitialized;
            mDelayType = ioLines.mDelayType;
            mModelNumber = ioLines.mModelNumber;
            mMaxInputs = ioLines.mMaxInputs;
            mMaxOutputs = ioLines.mMaxOutputs;
            mModule = ioLines.mModule;
            mHostSubtype = ioLines.mHostSubtype;

            mLines = new SolmetorDiscreteIOLine[Math.Max(mMaxInputs, mMaxOutputs)];
            for (int i = 0; i < mLines.Length; i++)
            {
				mLines[i] = new SolmetorDiscreteIOLine(ioLines.mLines[i]);
            }

			// The masks are applied last because the setters read mMaxInputs, mMaxOutputs and the
			// new mLines; this rebuilds the copy's collections around its own lines rather than
			// the original's.
			InputMask = ioLines.InputMask;
			OutputMask = ioLines.mOutputMask;
        }

		#region ICloneable Members
		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		public abstract object Clone();
		#endregion

		/// <summary>
		/// Collection of all this SolmetorDiscreteIOLines input lines.
		/// </summary>
		public SolmetorInputCollection Inputs
		{
			get
			{
				return mInputCollection;
			}
		}

		/// <summary>
		/// Collection of all this SolmetorDiscreteIOLines output lines.
		/// </summary>
		public SolmetorOutputCollection Outputs
		{
			get
			{
				return mOutputCollection;
			}
		}

		/// <summary>
		/// Returns a value indicating whether the specified input line
		/// configured to be the specified type can be connected to the 
		/// legacy band trigger.
		/// </summary>
		/// <param name="line">Line number of input.</param>
		/// <param name="type">Line input type.</param>
		/// <returns>true if the band trigger can be connected.</returns>
		public bool IsValidInputType(int line, SolmetorInputType type)
		{
			// A null result from GetSettings is treated as an out-of-range line number.
			var setting = Inputs.GetSettings(line);
			if(setting == null)
				throw new ArgumentOutOfRangeException("line");
			SolmetorInputType thisType = setting.Type;
			if(thisType == type)
				return true;

			// The line's current type is accepted at once; otherwise TrackingPulse is always
			// refused, while Init, EventTrigger and JobIdNumber are always accepted without
			// looking at other lines.
			bool result = false;
			bool exitFor = false;

			// Do some initial checking to see if we're trying to assign the tracking pulse
			// to an input that is not an expansion discrete input
			if(!exitFor && (type == SolmetorInputType.TrackingPulse))
				result = false;
            else if (type == SolmetorInputType.Init || type == SolmetorInputType.EventTrigger || 
                            type == SolmetorInputType.JobIdNumber)
                result = true;
			else
			{
				// Now check each I/O line
				int i = 0;
				bool exitloop = true;
				result = true;
				while(exitloop && (i < mMaxInputs))			// Check inputs
				{
					var settings = Inputs.GetSettings(i);
					if(settings != null)
					{
						var inputType = settings.Type;
						switch(inputType)
						{
							case SolmetorInputType.OnlineOffline:
								if(type == inputType)
								{
									result = false;
									exitloop = false;
								}
								break;
							case SolmetorInputType.AcquisitionTrigger:
								if(type == inputType)
								{
									result = SupportsSynchronizer(mHostSubtype, mModule);
									exitloop = false;
								}
								break;
							case SolmetorInputType.JobLoadSwitch:
								if(type == inputType)
								{
									result = false;
									exitloop = false;
								}
								break;

							case SolmetorInputType.TrackingPulse:
								if(type == inputType)
								{
									result = false;
									exitloop = false;
								}
								break;
						} // end switch
					}
					i++;
				}
			}
			return result;
		}

		/// <summary>
		/// IsValidInputType uses this to decide whether a second acquisition trigger is allowed.
		/// </summary>
		internal static bool SupportsSynchronizer(SolmetorHostSubtype hostSubtype, SolmetorIOModule module)
		{
			return (hostSubtype == SolmetorHostSubtype.InSightVCSeries) && (module == SolmetorIOModule.CIO_Standard);
		}

		/// <summary>
		/// Sets the specified input line's settings.
		/// </summary>
		/// <param name="line">Input I/O line</param>
		/// <param name="value">A <see cref="SolmetorInputType"/> that determines the input line type.</param>
		public void SetInputType(int line, SolmetorInputType value)
		{
			var setting = Inputs.GetSettings(line);
			if(setting == null)
				throw new ArgumentOutOfRangeException("line");
			SolmetorInputType thisType = setting.Type;
			// Setting the type a line already has returns early and skips validation.
			if(thisType == value)
				return;
			// IsValidInputType repeats the range check, so an invalid line never reaches the
			// assignment.
			if(IsValidInputType(line, value))
				setting.Type = value;
			else
                throw new ArgumentException(Resources.InSight.InvalidIOType);
		}

		/// <summary>
		/// Sets the specified output line's settings.
		/// </summary>
		/// <param name="line">Output I/O line</param>
		/// <param name="value">A <see cref="SolmetorOutputType"/> that determines the output line type.</param>
		public void SetOutputType(int line, SolmetorOutputType value)
		{
			var setting = Outputs.GetSettings(line);
			if(setting == null)
				throw new ArgumentOutOfRangeException("line");
			// Unlike inputs, output types are assigned without any check against other lines.
			setting.Type = value;
		}

		internal int Count
		{
			get
			{
				// Equals the larger of the input and output counts, not the number of lines
				// currently marked as inputs or outputs.
				return mLines.Length;
			}
		}

		/// <summary>
		/// Returns the I/O object at a specified index.
		/// </summary>
		internal SolmetorDiscreteIOLine this[int index]
		{
			get
			{
				return mLines[index];
			}
		}

		internal void UpdateModule(SolmetorSettings settings)
		{
			for(int i = 0; i < mLines.Length; i++) 
			{
				mLines[i].SetModule(settings);
			}
		}

		internal int InputMask
		{
			get
			{
				return mInputMask;
			}

			set
			{
				mInputMask = value;
				mInputCollection.Clear();
				for(int i = 0; i < mLines.Length; i++)
				{
					mLines[i].IsInput = false;
				}
				for(int i = 0; i < mMaxInputs; i++)
				{
					SolmetorDiscreteIOLine io_line = mLines[i];
					if((mInputMask & (1 << i)) != 0)
					{
						io_line.IsInput = true;
						mInputCollection.Add(mLines[i]);
					}
				}
			}
		}

		internal int OutputMask
		{
			get
			{
				return mOutputMask;
			}

			set
			{
				mOutputMask = value;
				// Rebuilt the same way as InputMask, but bounded by mMaxOutputs.
				mOutputCollection.Clear();
				for(int i = 0; i < mLines.Length; i++)
				{
					mLines[i].IsOutput = false;
				}
				for(int i = 0; i < mMaxOutputs; i++)
				{
					SolmetorDiscreteIOLine io_line = mLines[i];
					if((mOutputMask & (1 << i)) != 0)
					{
						io_line.IsOutput = true;
						mOutputCollection.Add(io_line);
					}
				}
			}
		}

		/// <summary>
		/// Indicates if this object is equal to another provided object.
		/// </summary>
		public bool IsEqual(SolmetorDiscreteIOLines ioLines)
		{
			// mDelayType and mHostSubtype take no part in the comparison; ioLines must not be
			// null, since its fields are read directly.
			if(mInitialized != ioLines.mInitialized ||
				mModelNumber != ioLines.mModelNumber ||
				mMaxInputs != ioLines.mMaxInputs ||
				mMaxOutputs != ioLines.mMaxOutputs ||
				mModule != ioLines.mModule ||
				mInputMask != ioLines.mInputMask ||
				mOutputMask != ioLines.mOutputMask)
				return false;

			if(mLines.Length != ioLines.mLines.Length)
				return false;

			for(int i = 0; i < mLines.Length; i++)
			{
				if(!mLines[i].IsEqual(ioLines.mLines[i]))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Caches one placeholder per out-of-range index, so repeated writes reuse the same line
		/// with empty names, UserData and Programmed types, and zero delay and pulse length.
		/// </summary>
		private SolmetorDiscreteIOLine GetOrAddDefaultLine(int i)
		{
			SolmetorDiscreteIOLine line;
			if (!mDefaultLines.TryGetValue(i, out line))
			{
				line = new SolmetorDiscreteIOLine(i, mModule);
				line.SetInputParameters("", SolmetorInputType.UserData, SolmetorInputSignal.BothEdges);
				line.SetOutputParameters("", SolmetorOutputType.Programmed,
					0, false, 0);
				mDefaultLines[i] = line;
			}
			return line;
		}

		private SolmetorDiscreteIOLine GetLineOrDefault(int i)
		{
			if (i >= 0 && i < mLines.Length)
				return mLines[i];
			// Any out-of-range index, including a negative one, gets a placeholder, so a record is
			// still written with its full layout.
			return GetOrAddDefaultLine(i);
		}

		internal void WriteBinary(IspWriter bw, int numInputs, int numOutputs)
		{
			// numInputs and numOutputs must not exceed mLines.Length, because each loop indexes
			// mLines directly.
			int[] sigs = new int[numInputs];
			int[] intypes = new int[numInputs];
			string[] innames = new string[numInputs];
			int[] outtypes = new int[numOutputs];
			int[] delays = new int[numOutputs];
			bool[] modes = new bool[numOutputs];
			int[] lengths = new int[numOutputs];
			string[] outnames = new string[numOutputs];
			ISolmetorDiscreteInputLine input;
			ISolmetorDiscreteOutputLine output;

			for (int i = 0 ; i < numInputs ; i++)
			{
				input = mLines[i];
				innames[i] = input.Name;
				intypes[i] = (int)input.Type;
				sigs[i] = (int)input.Signal;
			}
			for (int i = 0 ; i < numOutputs ; i++)
			{
				SolmetorDiscreteIOLine line = mLines[i];
				output = line;
				outnames[i] = output.Name;
				outtypes[i] = (int)output.Type;
				delays[i] = line.InternalDelayNumber;
				modes[i] = output.PulseEnabledOrStrobedEdge;
				lengths[i] = output.PulseLength;
			}
			// Field order here is the stream order: input signals, input types, input names,
			// output types, the delay type, delays, modes, pulse lengths, output names; ReadBinary
			// reads in the same order.
			bw.Write(sigs, false);
			bw.Write(intypes, false);
			bw.Write(innames, MaxIONameLength);
			bw.Write(outtypes, false);
			bw.Write((int)mDelayType);
			bw.Write(delays, false);
			bw.Write(modes, false);
			bw.Write(lengths, false);
			bw.Write(outnames, MaxIONameLength);
		}

		internal void WriteBinaryParam(IspWriter bw, int i)
		{
			SolmetorDiscreteIOLine line = GetLineOrDefault(i);
			// Record layout: direction byte, tri-color byte, two reserved bytes, then signal,
			// input type, input name, output type, delay, mode, pulse length and output name.
			bw.Write((byte) line.Direction);
			bw.Write((byte) line.TriColorType);
			bw.Write((short) 0);					// reserved

			ISolmetorDiscreteInputLine input = line;
			bw.Write((int) input.Signal);
			bw.Write((int) input.Type);
			bw.Write(input.Name, MaxIONameLength);
			ISolmetorDiscreteOutputLine output = line;
			bw.Write((int) output.Type);
			bw.Write((int) line.InternalDelayNumber);
			// Written as 1 or 0; ReadBinaryParam tests only the low bit.
			bw.Write((int) (output.PulseEnabledOrStrobedEdge ? 1 : 0));
			bw.Write((int) ((uint) output.PulseLength));
			bw.Write(output.Name, MaxIONameLength);
		}

		internal void WriteCameraMask(IspWriter bw, int i)
		{
            // Two zero integers are written whatever the index; ReadCameraMask reads and discards
            // two integers, which keeps the stream in step.
            bw.Write(0);
            bw.Write(0);
		}

		internal void ReadBinary(IspReader br, int numInputs, int numOutputs)
		{
			int[] sigs = new int[numInputs];
			int[] intypes = new int[numInputs];
			string[] innames = new string[numInputs];
			br.FillIntBuff(sigs, false);
			br.FillIntBuff(intypes, false);
			br.FillStringBuff(innames, MaxIONameLength);

			int[] outtypes = new int[numOutputs];
			int[] delays = new int[numOutputs];
			bool[] modes = new bool[numOutputs];
			int[] lengths = new int[numOutputs];
			string[] outnames = new string[numOutputs];
			br.FillIntBuff(outtypes, false);
			// The delay type sits between output types and delays, matching WriteBinary.
			mDelayType = br.ReadInt32();
			br.FillIntBuff(delays, false);
			br.FillBoolBuff(modes);
			br.FillIntBuff(lengths, false);
			br.FillStringBuff(outnames, MaxIONameLength);
			// Lines at or above numInputs, or at or above numOutputs in the next loop, keep their
			// current settings.
			for (int i = 0 ; i < numInputs ; i++)
			{
				mLines[i].SetInputParameters(innames[i], (SolmetorInputType) intypes[i],
					(SolmetorInputSignal) sigs[i]);
			}
			for (int i = 0 ; i < numOutputs ; i++)
			{
				mLines[i].SetOutputParameters(outnames[i], (SolmetorOutputType) outtypes[i],
					(uint) delays[i], modes[i], lengths[i]);
			}
		}

		internal void ReadBinaryParam(IspReader br, int i)
		{
			// The whole record is read before the range check, so an index outside mLines still
			// moves the stream past its record and the next record reads correctly.
			byte dir = br.ReadByte();
			byte flags = br.ReadByte();
			br.ReadInt16();	// reserved
			int sig = br.ReadInt32();
			int intype = br.ReadInt32();
			string inname = br.ReadString(MaxIONameLength);
			int outtype = br.ReadInt32();
			int delay = br.ReadInt32();
			bool mode = (br.ReadInt32() & 1) == 0 ? false : true;
			int length = br.ReadInt32();
			string outname = br.ReadString(MaxIONameLength);
			if (i < 0 || i >= mLines.Length)							// Extra IO in camera file not in sensor
				return;
			SolmetorDiscreteIOLine line = mLines[i];
			line.SetHeader((SolmetorDioLineDirection) dir,
				(SolmetorDioTriColorType) flags);
			line.SetInputParameters(inname, (SolmetorInputType) intype,
				(SolmetorInputSignal) sig);
			line.SetOutputParameters(outname, (SolmetorOutputType) outtype,
				(uint) delay, mode, length);
		}

		internal void ReadCameraMask(IspReader br, int i)
		{
			// Both values are read only to advance the stream and are then discarded.
			var imagers = br.ReadInt32();
			var notUsed = br.ReadInt32();
		}

		internal void Initialize(SolmetorSettings parentSettings)
        {
			// The host subtype stored here is what later allows the synchronizer case in
			// IsValidInputType.
			mInitialized = true;
        	mModelNumber = parentSettings.ModelNumber;
			mHostSubtype = parentSettings.SystemSubtype;

            for(int i = 0; i < mLines.Length; i++) 
            {
				mLines[i].Initialize(parentSettings.HardwareStrobeSupported, mModelNumber, parentSettings);
            } 
		}

        internal void SetIOFlags(SolmetorDioFlags[] flags, SolmetorDioFlags mask, SolmetorSettings settings)
        {            
            for(int i = 0; i < flags.Length; i++)
            {
                // Flags beyond the line count are ignored rather than raising an error.
                if(i < mLines.Length)
                {
                    mLines[i].SetFlags(flags[i], mask, settings);
                }
            }
        }

		// Constants for I/O parameter limits
		private const int IO_ALL = 0xff;
	}
}
