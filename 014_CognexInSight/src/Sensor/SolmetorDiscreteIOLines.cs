using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// This object represents a discrete input line.
    /// </summary>
    // <Snippet0>
    [Serializable, Guid("CEDA5B93-7170-495c-864C-6C830B406237")]
    public sealed class SolmetorDiscreteInputLine
    {
        /// <summary>
        /// The line number is fixed at construction, and collections look lines up by this number
        /// rather than by position.
        /// </summary>
        private readonly int mLine;
        private string mName = string.Empty;
        private SolmetorInputType mType;
        private SolmetorInputSignal mSignal;

        internal SolmetorDiscreteInputLine(int line)
        {
            mLine = line;
        }

        internal SolmetorDiscreteInputLine(SolmetorDiscreteInputLine inputSettings)
        {
            mLine = inputSettings.mLine;
            mName = inputSettings.mName;
            mType = inputSettings.mType;
            mSignal = inputSettings.mSignal;
        }
        #region Properties

        /// <summary>
        /// This property represents the number of the input line.
        /// </summary>
        public int Line
        {
            get { return mLine; }
        }

        /// <summary>
        /// This property represents the label of the input line.
        /// </summary>
        public string Name
        {
            get { return mName; }
            set
            {
                Encoding encoding = IspEncoding.GetEncoding();

                // The limit counts encoded bytes rather than characters. A name of 15 single-byte
                // characters is accepted, but 8 characters that each take two bytes are rejected.
                if (encoding.GetByteCount(value) <= 15)
                    mName = value;
                else
                    throw new ArgumentException(Strings.ParameterLengthExceeded());
            }
        }

        /// <summary>
        /// This property represents the type of the input.
        /// </summary>
        public SolmetorInputType Type
        {
            get { return mType; }
        }

        /// <summary>
        /// Internal setter that does no exclusivity check; SetInputType on SolmetorDiscreteIOLines
        /// applies those rules before calling this.
        /// </summary>
        internal void SetInputType(SolmetorInputType value)
        {
            mType = value;

            // Types other than event triggers that support a signal setting
            // are reset to the rising edge.
            if (mType != SolmetorInputType.EventTrigger
                && SupportsSignalSetting(mType))
            {
                // Goes through the Signal setter. RisingEdge is allowed for every type that
                // reaches this line, so the setter does not throw here.
                Signal = SolmetorInputSignal.RisingEdge;
            }
        }

        /// <summary>
        /// This property represents the signal that triggers jobs and events.
        /// </summary>
        public SolmetorInputSignal Signal
        {
            get { return mSignal; }
            set
            {
                // Types without a signal setting reject every value, and BothEdges is accepted
                // only for EventTrigger.
                if (SupportsSignalSetting(mType))
                {
                    if (value == SolmetorInputSignal.BothEdges 
                        && mType != SolmetorInputType.EventTrigger)
                    {
                        throw new ArgumentException(Strings.IOParameterNotSupported());
                    }

                    mSignal = value;
                }
                else
                    throw new ArgumentException(Strings.IOParameterNotSupported());
            }
        }
        #endregion // Properties

        /// <summary>
        /// This method allows this class to be updated onto an existing instance,
        /// rather than copied from a copy of an instance.
        /// </summary>
        /// <param name="name">Line name.</param>
        /// <param name="type">Type of input.</param>
        /// <param name="signal">Transition signal.</param>
        internal void SetAll(string name,
                            SolmetorInputType type,
                            SolmetorInputSignal signal)
        {
            // Assigns raw values without the Name length or Signal checks, so values read from the
            // sensor are stored as they were received.
            mName = name;
            mType = type;

            mSignal = signal;
        }

        /// <summary>
        /// Compares all four fields by value. A null argument throws NullReferenceException.
        /// </summary>
        internal bool IsEqual(SolmetorDiscreteInputLine inputSettings)
        {
            return (mLine == inputSettings.mLine
                    && mName == inputSettings.mName
                    && mType == inputSettings.mType
                    && mSignal == inputSettings.mSignal);
        }

        /// <summary>
        /// Encoder input is only possible when the settings flag is set. It is then limited to
        /// lines 10 and 11 on the WAGO and CIO_Micro modules, and lines 2 and 3 on CIO_Standard.
        /// </summary>
        internal static bool SupportsEncoder(SolmetorSettings settings,
                                             SolmetorIOModule module,
                                             int line)
        {
            if (!settings.EncoderSupportOnIO_2and3)
            {
                return false;
            }
            switch (module)
            {
                case SolmetorIOModule.WAGO_750_341:
                case SolmetorIOModule.CIO_Micro:
                case SolmetorIOModule.CIO_Micro_CC:
                    return line == 10 || line == 11;

                case SolmetorIOModule.CIO_Standard:
                    return line == 2 || line == 3;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Serial input follows the same pattern: line 9 on the WAGO and CIO_Micro modules, and
        /// line 1 on CIO_Standard.
        /// </summary>
        internal static bool SupportsSerial(SolmetorSettings settings,
                                            SolmetorIOModule module,
                                            int line)
        {
            if (!settings.SerialSupportOnIO_1)
            {
                return false;
            }

            switch (module)
            {
                case SolmetorIOModule.WAGO_750_341:
                case SolmetorIOModule.CIO_Micro:
                case SolmetorIOModule.CIO_Micro_CC:
                    return line == 9;

                case SolmetorIOModule.CIO_Standard:
                    return line == 1;

                default:
                    return false;
            }
        }

        public static bool SupportsSignalSetting(SolmetorInputType type)
        {
            bool supported = false;
            switch (type)
            {
                case SolmetorInputType.EventTrigger:
                case SolmetorInputType.AcquisitionTrigger:
                case SolmetorInputType.JobLoadSwitch:
                case SolmetorInputType.TrackingPulse:
                    supported = true;
                    break;
            }

            return supported;
        }
    }
    // </Snippet0>

    #region SolmetorDiscreteIOLines definition

    // <Snippet1>
    /// <summary>
    /// The settings to handle discrete I/O lines.
    /// </summary>
    [Serializable, Guid("1D4F7BA6-E972-4b53-A734-83E9AD9DFD9A")]
    public abstract class SolmetorDiscreteIOLines : ICloneable
    {
        internal const int DelayTypeAcq = 0;
        internal const int DelayTypeTrack = 1;

        private const int MaxIONameLength = 16;

        private readonly SolmetorInputCollection mInputCollection = new SolmetorInputCollection();
        private readonly SolmetorDiscreteInputLine[] mInputs;
        private int mInputMask;
        private readonly SolmetorOutputCollection mOutputCollection = new SolmetorOutputCollection();
        private readonly SolmetorDiscreteOutputLine[] mOutputs;
        private int mOutputMask;
        private int mDelayType;

        private readonly int mMaxInputs;
        private readonly int mMaxOutputs;
        private readonly SolmetorIOModule mModule;
        private bool mInitialized;
        private string mModelNumber;

        /// <summary>
        /// Every line from 0 to max-1 is created, but a mask of 0xFF exposes only lines 0 to 7
        /// through Inputs and Outputs until the mask is changed.
        /// </summary>
        internal SolmetorDiscreteIOLines(int maxInputs, int maxOutputs, SolmetorIOModule module)
        {
            mMaxInputs = maxInputs;
            mMaxOutputs = maxOutputs;
            mModule = module;

            mInputs = new SolmetorDiscreteInputLine[maxInputs];
            for (int i = 0; i < mInputs.Length; i++)
            {
                mInputs[i] = new SolmetorDiscreteInputLine(i);
            }

            mOutputs = new SolmetorDiscreteOutputLine[maxOutputs];
            for (int i = 0; i < mOutputs.Length; i++)
            {
                mOutputs[i] = new SolmetorDiscreteOutputLine(i, module);
            }

            InputMask = 0xFF;
            OutputMask = 0xFF;
        }

        /// <summary>
        /// Deep copy: the line objects are duplicated, and the masks are reassigned so the
        /// collections are rebuilt from the new arrays instead of sharing the source's lines.
        /// </summary>
        internal SolmetorDiscreteIOLines(SolmetorDiscreteIOLines ioLines)
        {
            if(ioLines == null)
            {
                throw new ArgumentNullException(Strings.NL("ioLines"));
            }
            mInitialized = ioLines.mInitialized;
            mDelayType = ioLines.mDelayType;
            mModelNumber = ioLines.mModelNumber;
            mMaxInputs = ioLines.mMaxInputs;
            mMaxOutputs = ioLines.mMaxOutputs;
            mModule = ioLines.mModule;

            mInputs = new SolmetorDiscreteInputLine[mMaxInputs];
            for (int i = 0; i < mInputs.Length; i++)
            {
                mInputs[i] = new SolmetorDiscreteInputLine(ioLines.mInputs[i]);
            }

            mOutputs = new SolmetorDiscreteOutputLine[mMaxOutputs];
            for (int i = 0; i < mOutputs.Length; i++)
            {
                mOutputs[i] = (SolmetorDiscreteOutputLine) ioLines.mOutputs[i].Clone();
            }

            InputMask = ioLines.InputMask;
            OutputMask = ioLines.mOutputMask;
        }

        #region IO settings
        /// <summary>
        /// The collection of input lines.
        /// </summary>
        public SolmetorInputCollection Inputs
        {
            get { return mInputCollection; }
        }

        /// <summary>
        /// The collection of output lines.
        /// </summary>
        public SolmetorOutputCollection Outputs
        {
            get { return mOutputCollection; }
        }

        /// <summary>
        /// Determine if the parameter type can be set for the input line given.
        /// OnlineOffline, AcquisitionTrigger and JobLoadSwitch may only be used
        /// on a single input line; TrackingPulse cannot be assigned.
        /// </summary>
        /// <param name="line">Line number of input line to check.</param>
        /// <param name="type">The parameter type to check.</param>
        public bool IsValidInputType(int line, SolmetorInputType type)
        {
            // The lookup is by line number within the enabled collection, so a line that the mask
            // leaves out is reported as out of range.
            SolmetorDiscreteInputLine inputLine = Inputs.GetInputSettings(line);
            if (inputLine == null)
            {
                throw new ArgumentOutOfRangeException(Strings.NL("line"));
            }

            SolmetorInputType currentType = inputLine.Type;

            // Keeping the current type is always valid, even for the single-use types.
            if (currentType == type)
            {
                return true;
            }

            bool isValid = true;

            /* The striping of support for Encoder inputs is being put off until the combinations
             * of triggers and IO input types are changed. UserData, EventTrigger, TrackingPulse
             * OnlineOffline are all typically only going to be supported on a single input line.
             * This means that an encoder input will be unable to be supported along with these
             * currently.
             */
            bool ignoreSpecial = false;

            if (!ignoreSpecial)
            {
                // TrackingPulse can never be assigned through this method.
                if (type == SolmetorInputType.TrackingPulse)
                {
                    isValid = false;
                }
                else if (type == SolmetorInputType.UserData
                  || type == SolmetorInputType.EventTrigger
                  || type == SolmetorInputType.JobIdNumber)
                {
                    isValid = true;
                }
                else
                {
                    // Scans the enabled lines and stops at the first one that already holds the
                    // requested single-use type (OnlineOffline, AcquisitionTrigger, JobLoadSwitch
                    // or TrackingPulse). Lines the mask leaves out are not counted.
                    int iIndex = 0;
                    bool validCondition = true;
                    isValid = true;
                    while (validCondition && iIndex < mMaxInputs)
                    {
                        SolmetorDiscreteInputLine curInputLine = Inputs.GetInputSettings(iIndex);
                        if (curInputLine != null)
                        {
                            var inputType = curInputLine.Type;
                            switch (inputType)
                            {
                                case (SolmetorInputType.OnlineOffline):
                                    // This type can only exist once
                                    {
                                        if (type == inputType)
                                        {
                                            isValid = false;
                                            validCondition = false;
                                        }
                                        break;
                                    }
                                case (SolmetorInputType.AcquisitionTrigger):
                                    {
                                        if (type == inputType)
                                        {
                                            isValid = false;
                                            validCondition = false;
                                        }
                                        break;
                                    }
                                case (SolmetorInputType.JobLoadSwitch):
                                    //JobLoadSwitch (can only be defined 1 per job)
                                    {
                                        if (type == inputType)
                                        {
                                            isValid = false;
                                            validCondition = false;
                                        }
                                        break;
                                    }
                                case (SolmetorInputType.TrackingPulse):
                                    {
                                        if (type == inputType)
                                        {
                                            isValid = false;
                                            validCondition = false;
                                        }
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }

                        }
                        iIndex++;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Set the input line's data type. If the type was set to a value
        /// that cannot simultaneously exist with the rest of the type
        /// values in the I/O, then an exception will be thrown.
        /// </summary>
        /// <param name="line">The input line number.</param>
        /// <param name="value">The input line data type.</param>
        public void SetInputType(int line, SolmetorInputType value)
        {
            SolmetorDiscreteInputLine inputLine = Inputs.GetInputSettings(line);
            if (inputLine == null)
            {
                throw new ArgumentOutOfRangeException(Strings.NL("line"));
            }

            SolmetorInputType oldValue = inputLine.Type;
            if (oldValue == value)
            {
                return;
            }

            // The line being changed has a different current type, so its own entry cannot block
            // the new type.
            bool valid = IsValidInputType(line, value);
            if (!valid)
            {
                throw new ArgumentException(Strings.InvalidIOType());
            }

            inputLine.SetInputType(value);
        }

        /// <summary>
        /// Sets the output line data type.
        /// </summary>
        /// <param name="line">Line number of the output line.</param>
        /// <param name="value">Data type of the output line.</param>
        public void SetOutputType(int line, SolmetorOutputType value)
        {
            SolmetorDiscreteOutputLine outputLine = Outputs.GetOutputSettings(line);
            if (outputLine == null)
            {
                throw new ArgumentOutOfRangeException(Strings.NL("line"));
            }

            outputLine.Type = value;
        }

        /// <summary>
        /// Bit i enables input line i, and the collection is rebuilt in line order. For example,
        /// 0x06 exposes lines 1 and 2 as collection items 0 and 1. Bits at or above the array
        /// length are ignored.
        /// </summary>
        internal int InputMask
        {
            get { return mInputMask; }
            set
            {
                mInputMask = value;

                mInputCollection.Clear();
                for (int i = 0; i < mInputs.Length; ++i)
                {
                    if ((mInputMask & (1 << i)) != 0)
                        mInputCollection.Add(mInputs[i]);
                }
            }
        }

        internal int OutputMask
        {
            get { return mOutputMask; }
            set
            {
                mOutputMask = value;

                mOutputCollection.Clear();
                for (int i = 0; i < mOutputs.Length; ++i)
                {
                    if ((mOutputMask & (1 << i)) != 0)
                        mOutputCollection.Add(mOutputs[i]);
                }
            }
        }
        #endregion //IO settings

        /// <summary>
        /// Compares configuration fields, masks and every line, including lines that are masked
        /// out. A null argument throws.
        /// </summary>
        public bool IsEqual(SolmetorDiscreteIOLines ioLines)
        {
            bool retVal = true;

            if (mInitialized != ioLines.mInitialized
                || mModelNumber != ioLines.mModelNumber
                || mMaxInputs != ioLines.mMaxInputs
                || mMaxOutputs != ioLines.mMaxOutputs
                || mModule != ioLines.mModule
                || mInputMask != ioLines.mInputMask
                || mOutputMask != ioLines.mOutputMask)
            {
                return false;
            }

            for (int i = 0; i < mInputs.Length; ++i)
            {
                if (!mInputs[i].IsEqual(ioLines.mInputs[i]))
                {
                    return false;
                }
            }

            for (int i = 0; i < mOutputs.Length; ++i)
            {
                if (!mOutputs[i].IsEqual(ioLines.mOutputs[i]))
                {
                    return false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Always writes exactly 10 entries per array, so both arrays must hold at least 10 lines
        /// or indexing throws. The trailing numbers are running totals carried across fields, and
        /// the field order must match ReadBinary.
        /// </summary>
        internal void WriteBinary(IspWriter bw)
        {
            int i;

            int[] inputSignal = new int[10];      // 10
            int[] inputType = new int[10];      // 20
            string[] inputName = new string[10];    // 36
            int[] outputType = new int[10];     // 56
            int[] outputInternalDelayNumber = new int[10];    // 76
            bool[] outputPulseEnabledOrStrobedEdge = new bool[10];// 96
            int[] outputPulseLength = new int[10];         // 116
            string[] outputName = new string[10];   // 136

            SolmetorDiscreteInputLine ilSettings;
            for (i = 0; i < 10; i++)
            {
                ilSettings = mInputs[i];
                inputName[i] = ilSettings.Name;
                inputType[i] = (int)ilSettings.Type;
                inputSignal[i] = (int)ilSettings.Signal;
            }

            SolmetorDiscreteOutputLine olSettings;
            for (i = 0; i < 10; i++)
            {
                olSettings = mOutputs[i];
                outputName[i] = olSettings.Name;
                outputType[i] = (int)olSettings.Type;
                outputInternalDelayNumber[i] = olSettings.InternalDelayNumber;
                outputPulseEnabledOrStrobedEdge[i] = olSettings.PulseEnabledOrStrobedEdge;
                outputPulseLength[i] = olSettings.PulseLength;
            }

            bw.Write(inputSignal, false);                        // 10
            bw.Write(inputType, false);                          // 20
            bw.Write(inputName, MaxIONameLength);                // 36
            bw.Write(outputType, false);                         // 56
            bw.Write(mDelayType);                                // 60
            bw.Write(outputInternalDelayNumber, false);          // 80
            bw.Write(outputPulseEnabledOrStrobedEdge, false);    // 100
            bw.Write(outputPulseLength, false);                  // 120
            bw.Write(outputName, MaxIONameLength);               // 136
        }
        /// <summary>
        /// Writes one line's input and output record. An out-of-range index still writes a full
        /// record with default placeholder values, so the record size stays fixed.
        /// </summary>
        internal void WriteBinaryParam(IspWriter bw, int i)
        {
            SolmetorDiscreteInputLine inputLine = null;
            if (i < 0 || i >= mInputs.Length)
            {
                if (inputLine == null)
                {
                    inputLine = new SolmetorDiscreteInputLine(i);
                    inputLine.SetAll("", SolmetorInputType.UserData, SolmetorInputSignal.BothEdges);
                }
            }
            else
            {
                inputLine = mInputs[i];
            }
            // Leading 32-bit zero; ReadBinaryParam reads and discards the matching field.
            bw.Write((Int32)0);
            bw.Write((int)inputLine.Signal);
            bw.Write((int)inputLine.Type);
            bw.Write(inputLine.Name, MaxIONameLength);

            SolmetorDiscreteOutputLine outputLine = null;
            if (i < 0 || i >= mOutputs.Length)
            {
                if (outputLine == null)
                {
                    outputLine = new SolmetorDiscreteOutputLine(i, mModule);
                    outputLine.SetAll("", SolmetorOutputType.Programmed, 0, false, 0);
                }
            }
            else
            {
                outputLine = mOutputs[i];
            }

            bw.Write((Int32)outputLine.Type);
            bw.Write(outputLine.InternalDelayNumber);
            // The flag is written as an int of 1 or 0. The reader tests only bit 0.
            bw.Write(outputLine.PulseEnabledOrStrobedEdge == true ? 1 : 0);
            bw.Write(outputLine.PulseLength);
            bw.Write(outputLine.Name, MaxIONameLength);
        }

        /// <summary>
        /// Reads the fields in the same order WriteBinary writes them. mDelayType sits between the
        /// output types and the delay numbers.
        /// </summary>
        internal void ReadBinary(IspReader br)
        {
            int i;
            int[] signal = new int[10];                   // 10
            int[] type = new int[10];                   // 20
            string[] name = new string[10];                 // 36
            br.FillIntBuff(signal, false);
            br.FillIntBuff(type, false);
            br.FillStringBuff(name, MaxIONameLength);

            int[] outputMethod = new int[10];           // 56
            int[] outputInternalDelayNumber = new int[10];  // 76
            bool[] outputPulseEnabledOrStrobedEdge = new bool[10]; // 96
            int[] outputPulseLength = new int[10];      // 116
            string[] outputName = new string[10];           // 136
            br.FillIntBuff(outputMethod, false);
            mDelayType = br.ReadInt32();                    // 60
            br.FillIntBuff(outputInternalDelayNumber, false);
            br.FillBoolBuff(outputPulseEnabledOrStrobedEdge);
            br.FillIntBuff(outputPulseLength, false);
            br.FillStringBuff(outputName, MaxIONameLength);

            // Ten entries were read, but only as many as the arrays hold are applied. The enums
            // are cast from raw ints without range checks.
            for (i = 0; i < mInputs.Length; i++)
            {
                mInputs[i].SetAll(name[i], (SolmetorInputType)type[i],
                    (SolmetorInputSignal)signal[i]);
            }

            for (i = 0; i < mOutputs.Length; i++)
            {
                mOutputs[i].SetAll(outputName[i], (SolmetorOutputType)outputMethod[i],
                    (uint)outputInternalDelayNumber[i],
                    outputPulseEnabledOrStrobedEdge[i],
                    outputPulseLength[i]);
            }
        }
        /// <summary>
        /// Always consumes a full record. When the index is out of range for either array, that
        /// part is read and discarded.
        /// </summary>
        internal void ReadBinaryParam(IspReader br, int i)
        {
            br.ReadInt32();
            int signal = br.ReadInt32();
            int type = br.ReadInt32();
            string name = br.ReadString(MaxIONameLength);
            int method = br.ReadInt32();
            int internalDelayNumber = br.ReadInt32();
            int bitField = br.ReadInt32();
            bool pulseEnabledOrStrobedEdge = ((bitField & 1) == 0) ? false : true;
            int pulseLength = br.ReadInt32();
            string outputName = br.ReadString(MaxIONameLength);

            if (i >= 0 && i < mInputs.Length)
            {
                mInputs[i].SetAll(name, (SolmetorInputType)type, (SolmetorInputSignal)signal);
            }

            if (i >= 0 && i < mOutputs.Length)
            {
                mOutputs[i].SetAll(outputName, (SolmetorOutputType)method,
                    (uint)internalDelayNumber,
                    pulseEnabledOrStrobedEdge,
                    pulseLength);
            }
        }

        internal void Initialize(SolmetorSettings parentSettings)
        {
            mInitialized = true;
            mModelNumber = parentSettings.ModelNumber;
            // Only the outputs depend on hardware strobe support and the model number.
            for (int i = 0; i < mOutputs.Length; i++)
            {
                mOutputs[i].Initialize(parentSettings.HardwareStrobeSupported, mModelNumber, parentSettings);
            }
        }

        /// <summary>
        /// Entries beyond the number of outputs are ignored, and the same mask is applied to every
        /// line.
        /// </summary>
        internal void SetIOFlags(int[] flags, int mask, SolmetorSettings settings)
        {
            for (int i = 0; i < flags.Length; i++)
            {
                if (i < mOutputs.Length)
                    mOutputs[i].SetFlags((SolmetorDioFlags)flags[i], (SolmetorDioFlags)mask, settings);
            }
        }

        public abstract object Clone();
    }
    // </Snippet1>

    #endregion SolmetorDiscreteIOLines definition

    #region IO Lines Collections

    /// <summary>
    /// This class represents a collection of discrete input lines.
    /// </summary>
    // <Snippet2>
    [Serializable, Guid("EEBF77A8-995E-4a24-B662-B873997F7B60")]
    public sealed class SolmetorInputCollection : System.Collections.IEnumerable
    {
        private readonly System.Collections.ArrayList mInputs;

        internal SolmetorInputCollection()
        {
            mInputs = new System.Collections.ArrayList();
        }

        /// <summary>
        /// This property gets the size of this collection.
        /// </summary>
        public int Count
        {
            get { return mInputs.Count; }
        }

        /// <summary>
        /// This gets an <see cref="SolmetorDiscreteInputLine"/>.
        /// </summary>
        public SolmetorDiscreteInputLine this[int index]
        {
            get { return (SolmetorDiscreteInputLine)mInputs[index]; }
        }

        /// <summary>
        /// This method returns the input line associated with a real line number.
        /// For instance, if the user has an I/O module with only line
        /// 2 enabled, then parameter <i>indexInputLine</i>
        /// would return the discrete input line associated with
        /// line 2, even though it is index is 0 in the collection.
        /// </summary>
        /// <param name="indexInputLine">Index of the input line.</param>
        /// <returns>The discrete input line. Returns null if the line number
        /// is not present in the collection. </returns>
        public SolmetorDiscreteInputLine GetInputSettings(int indexInputLine)
        {
            // Linear search by Line number, not by position in the collection.
            foreach (SolmetorDiscreteInputLine i in mInputs)
            {
                if (i.Line == indexInputLine)
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// A developer facing api to get an array of the input lines in this collection.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorDiscreteInputLine[] Items
        {
            get
            {
                // Returns a snapshot copy, so later mask changes do not alter an array already
                // returned.
                SolmetorDiscreteInputLine[] retVal = new SolmetorDiscreteInputLine[Count];
                ((ICollection)mInputs).CopyTo(retVal, 0);
                return retVal;
            }
        }

        /// <summary>
        /// This method returns the enumerator of this collection.
        /// </summary>
        /// <returns>The enumerator of the input lines.</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return mInputs.GetEnumerator();
        }

        internal void Add(SolmetorDiscreteInputLine input)
        {
            if (input != null)
                mInputs.Add(input);
        }

        internal void Clear()
        {
            mInputs.Clear();
        }
    }
    // </Snippet2>

    /// <summary>
    /// This class represents a collection of discrete output lines.
    /// </summary>
    // <Snippet3>
    [Serializable, Guid("E716FF67-0722-42bc-AB5D-B837FCBEB06E")]
    public sealed class SolmetorOutputCollection : System.Collections.IEnumerable
    {
        private readonly System.Collections.ArrayList mOutputs;

        internal SolmetorOutputCollection()
        {
            mOutputs = new System.Collections.ArrayList();
        }

        /// <summary>
        /// This property gets the size of this collection.
        /// </summary>
        public int Count
        {
            get { return mOutputs.Count; }
        }

        /// <summary>
        /// This gets an <see cref="SolmetorDiscreteOutputLine"/>.
        /// </summary>
        public SolmetorDiscreteOutputLine this[int index]
        {
            get { return (SolmetorDiscreteOutputLine)mOutputs[index]; }
        }

        /// <summary>
        /// This method returns the output line associated with a real line number.
        /// For instance, if the user has an I/O module with only line 2 enabled,
        /// then parameter <i>indexOutputLine</i>
        /// would return the discrete output line associated with line 2, 
        /// even though its index is 0 in the collection.
        /// </summary>
        /// <param name="indexOutputLine">Index of the output line.</param>
        /// <returns> The discrete output line. Returns null if the line number
        /// is not present in the collection. </returns>
        public SolmetorDiscreteOutputLine GetOutputSettings(int indexOutputLine)
        {
            foreach (SolmetorDiscreteOutputLine i in mOutputs)
            {
                if (i.Line == indexOutputLine)
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// A developer facing api to get an array of the output lines in this collection.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorDiscreteOutputLine[] Items
        {
            get
            {
                SolmetorDiscreteOutputLine[] retVal = new SolmetorDiscreteOutputLine[Count];
                ((ICollection)mOutputs).CopyTo(retVal, 0);
                return retVal;
            }
        }

        /// <summary>
        /// This method returns the enumerator of this collection.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return mOutputs.GetEnumerator();
        }

        internal void Add(SolmetorDiscreteOutputLine output)
        {
            if (output != null)
                mOutputs.Add(output);
        }

        internal void Clear()
        {
            mOutputs.Clear();
        }
    }
    // </Snippet3>

    #endregion IO Lines Collections
}
