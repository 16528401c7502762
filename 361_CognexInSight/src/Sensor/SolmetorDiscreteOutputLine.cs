using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// Types of Discrete Output Lists
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "These do not represent flags")]
    public enum SolmetorOutputListType
    {
        /// <summary>
        /// Output type list for a CIO-PG sensor
        /// </summary>
        GroupA = 0,

        /// <summary>
        /// Output type list for main module of a standard I/O system
        /// </summary>
        GroupBIncludingLightControl = 1,

        /// <summary>
        /// Output type list for I/O modules 1430-1459
        /// </summary>
        GroupBExceptStrobe = 3,

        /// <summary>
        /// Output type list for I/O modules 1377-1397
        /// </summary>
        GroupB = 4,

        /// <summary>
        /// Output type list for main module of a micro I/O system
        /// </summary>
        GroupBIncludingLifeline = 5,
#pragma warning disable CA1707

        /// <summary>
        /// Output type list for a CIO-PG sensor
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        List1A = GroupA,

        /// <summary>
        /// Output type list for main module of a standard I/O system
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        List1B = GroupBIncludingLightControl,

        /// <summary>
        /// Output type list for I/O modules 1430-1459
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        List1 = GroupBExceptStrobe,

        /// <summary>
        /// Output type list for I/O modules 1377-1397
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        List1BNoLightControl = GroupB,
#pragma warning restore CA1707

        /// <summary>
        /// Invalid or non-existent output module.
        /// </summary>
        Unsupported = -1,

        /// <summary>
        /// I/O module is a known type, but the sensor does not know about it.
        /// Such a condition can occur if a device has not yet been identified.
        /// </summary>
        Unknown = -2,
    }

    /// <summary>The Discrete Output Line class represents objects for configuring and controlling
    /// the outputs on In-Sight hardware modules.
    /// </summary>
    [GuidAttribute("63621090-B568-43cf-8B22-649FB61D5287")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [SuppressMessage("Microsoft.Usage", "CA2231:OverloadOperatorEqualsOnOverridingValueTypeEquals")]
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This is a configuration element and does not imply equality.")]
    [SerializableAttribute]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This class is instantiated by other means.")]
    public sealed class SolmetorDiscreteOutputLine : ICloneable
    {
        #region Constants

        /// <summary>
        /// Maximum length of an I/O line name string with null terminating character (16)
        /// </summary>
        internal const int MaxIOLineNameLengthWithNull = 16;

        /// <summary>
        /// Maximum length of an I/O line name string (15)
        /// </summary>
        public const int MaxIOLineNameLength = 15;

        /// <summary>
        /// Minimum value for acquisition occurrence delay (number of acquisitions) (0)
        /// </summary>
        public const int MinimumAcquisitionDelay = 0;

        /// <summary>
        /// Maximum value for acquisition occurrence delay (number of acquisitions) (1000)
        /// </summary>
        public const int MaximumAcquisitionDelay = 1000;

        /// <summary>
        /// Minimum value for acquisition occurrence delay (time in milliseconds) (0)
        /// </summary>
        public const int MinimumAcquisitionDelayTime = 0;

        /// <summary>
        /// Maximum value for acquisition occurrence delay (time in milliseconds) (10,000)
        /// </summary>
        public const int MaximumAcquisitionDelayTime = 10000;

        /// <summary>
        /// Minimum value for pulse length (in milliseconds) (10)
        /// </summary>
        public const int MinimumPulseLengthInMs = 10;

        /// <summary>
        /// Maximum value for pulse length (in milliseconds) (1000)
        /// </summary>
        public const int MaximumPulseLengthInMs = 1000;

        /// <summary>
        /// Masks for parsing parameter as time/acquisition delay and acquisition number
        /// </summary>
        const uint DelayNumberTypeMask = 0xF0000000;

        /// <summary>
        /// Mask used to determine the validity of the Delay parameter.
        /// </summary>
        const uint DelayNumberValueMask = 0x0FFFFFFF;

        /// <summary>
        /// High bit OR-ed into a type by SetAll when only the flagged variant is in the line's
        /// list; such a type is valid only for lists that contain it.
        /// </summary>
        internal const SolmetorOutputType AlternateOutputTypeFlag = (SolmetorOutputType)(0x40000000);
        #endregion Constants

        #region Fields

        /// <summary>
        /// The line number is fixed at construction; GetOutputList uses it to pick the allowed
        /// output types.
        /// </summary>
        int mLine;
        SolmetorIOModule mModule;
        bool mInitialized;
        bool mHardwareStrobeSupported;
        string mModelNumber;
        SolmetorOutputType mType;
        int mDelayNumber;
        bool mDelayNumberIsTimeAfterTrigger;
        bool mPulseEnabled;
        int mPulseLength;
        string mName = string.Empty;
        /// <summary>
        /// Stays Unknown until Initialize or the Module setter runs, and while Unknown every output
        /// type is rejected.
        /// </summary>
        SolmetorOutputListType mOutputListType = SolmetorOutputListType.Unknown;

        #endregion Fields

        #region Static Members

        /// <summary>
        /// Output Types in group A are used by the CIO-PG module
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public static readonly SolmetorOutputType[] GroupAOutputTypes = {
            SolmetorOutputType.Programmed,
            SolmetorOutputType.Waveform,
            SolmetorOutputType.High,
            SolmetorOutputType.Low,
            SolmetorOutputType.AcquisitionStart,
            SolmetorOutputType.AcquisitionEnd,
            SolmetorOutputType.JobCompleted,
            SolmetorOutputType.SystemBusy,
            SolmetorOutputType.JobLoadOK,
            SolmetorOutputType.JobLoadFail,
            SolmetorOutputType.MissedAcquisition,
            SolmetorOutputType.TrackingOverrun,
            SolmetorOutputType.TrackingQueueFull,
            SolmetorOutputType.OnlineOffline,
            SolmetorOutputType.IOModuleStandby,
        };

        /// <summary>
        /// Output Types in group B are used by the in-sight main module
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public static readonly SolmetorOutputType[] GroupBOutputTypes = {
            SolmetorOutputType.Programmed,
            SolmetorOutputType.Waveform,
            SolmetorOutputType.High,
            SolmetorOutputType.Low,
            SolmetorOutputType.AcquisitionStart,
            SolmetorOutputType.AcquisitionEnd,
            SolmetorOutputType.JobCompleted,
            SolmetorOutputType.SystemBusy,
            SolmetorOutputType.JobLoadOK,
            SolmetorOutputType.JobLoadFail,
            SolmetorOutputType.MissedAcquisition,
            SolmetorOutputType.TrackingOverrun,
            SolmetorOutputType.TrackingQueueFull,
            SolmetorOutputType.OnlineOffline,
            SolmetorOutputType.Strobe,
        };

        /// <summary>
        /// Output Types in group B except the strobe output type
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Needed for implementation")]
        public static readonly SolmetorOutputType[] GroupBExceptStrobeOutputTypes = {
            SolmetorOutputType.Programmed,
            SolmetorOutputType.High,
            SolmetorOutputType.Low,
            SolmetorOutputType.AcquisitionStart,
            SolmetorOutputType.AcquisitionEnd,
            SolmetorOutputType.JobCompleted,
            SolmetorOutputType.SystemBusy,
            SolmetorOutputType.JobLoadOK,
            SolmetorOutputType.JobLoadFail,
            SolmetorOutputType.MissedAcquisition,
            SolmetorOutputType.TrackingOverrun,
            SolmetorOutputType.TrackingQueueFull,
            SolmetorOutputType.OnlineOffline,
            SolmetorOutputType.Waveform,
        };

        /// <summary>
        /// Output Types in group B including the Lifeline output type
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Needed for implementation")]
        public static readonly SolmetorOutputType[] GroupBIncludingLifelineOutputTypes = {
            SolmetorOutputType.Programmed,
            SolmetorOutputType.High,
            SolmetorOutputType.Low,
            SolmetorOutputType.AcquisitionStart,
            SolmetorOutputType.AcquisitionEnd,
            SolmetorOutputType.JobCompleted,
            SolmetorOutputType.SystemBusy,
            SolmetorOutputType.JobLoadOK,
            SolmetorOutputType.JobLoadFail,
            SolmetorOutputType.MissedAcquisition,
            SolmetorOutputType.TrackingOverrun,
            SolmetorOutputType.TrackingQueueFull,
            SolmetorOutputType.OnlineOffline,
            SolmetorOutputType.Lifeline,
            SolmetorOutputType.Waveform,
        };

        /// <summary>
        /// Output Types in group B including Light Control
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Needed for implementation")]
        public static readonly SolmetorOutputType[] GroupBIncludingLightControlOutputTypes = {
            SolmetorOutputType.Programmed,
            SolmetorOutputType.High,
            SolmetorOutputType.Low,
            SolmetorOutputType.AcquisitionStart,
            SolmetorOutputType.AcquisitionEnd,
            SolmetorOutputType.JobCompleted,
            SolmetorOutputType.SystemBusy,
            SolmetorOutputType.JobLoadOK,
            SolmetorOutputType.JobLoadFail,
            SolmetorOutputType.MissedAcquisition,
            SolmetorOutputType.TrackingOverrun,
            SolmetorOutputType.TrackingQueueFull,
            SolmetorOutputType.OnlineOffline,
            SolmetorOutputType.Strobe,
            SolmetorOutputType.LightControl,
            SolmetorOutputType.Waveform,
        };

        /// <summary>
        /// Unsupported and Unknown are deliberately absent; IsValidOutputType handles them first,
        /// and any other missing key yields an empty list.
        /// </summary>
        static Dictionary<SolmetorOutputListType, SolmetorOutputType[]> OutputListTypes = new Dictionary<SolmetorOutputListType, SolmetorOutputType[]> {
            { SolmetorOutputListType.GroupA,                       GroupAOutputTypes                      },
            { SolmetorOutputListType.GroupB,                       GroupBOutputTypes                      },
            { SolmetorOutputListType.GroupBExceptStrobe,           GroupBExceptStrobeOutputTypes          },
            { SolmetorOutputListType.GroupBIncludingLifeline,      GroupBIncludingLifelineOutputTypes     },
            { SolmetorOutputListType.GroupBIncludingLightControl,  GroupBIncludingLightControlOutputTypes }
        };

        #endregion

        #region Construction

        /// <summary>
        /// Leaves the output list Unknown; Initialize must be called before a type can be
        /// validated.
        /// </summary>
        internal SolmetorDiscreteOutputLine(int line, SolmetorIOModule module)
        {
            mLine = line;
            mModule = module;
        }

        internal void Initialize(bool hardwareStrobeSupported, string modelNumber)
        {
            mHardwareStrobeSupported = hardwareStrobeSupported;
            mModelNumber = modelNumber;
            mInitialized = true;

            // The output list is computed last, after the other fields are set.
            mOutputListType = this.GetOutputList();
        }

        /// <summary>
        /// Constructs an instance of DiscreteOutputLine.
        /// </summary>
        /// <param name="outputType">type of output on this line</param>
        /// <param name="listType">output list associated with the discrete line</param>
        /// <remarks>This constructor is used when maintaining a detached SolmetorDiscreteOutputLine
        /// settings collection</remarks>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "2", Justification = "Validated in the Line property setter")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010089DC2488C4F7333AD02E9397BC1AC4A94B1064412D20A188F1DB08767C26B70F5AB7568B853EB15F1A226F2C3B73FF3AA1EF4F4990A8C396B8B7C61A655392F79DA4C7BC82B9CA14D713691896B851138910E764091F6DBB239DFF09D3989B0CF5F47E9C1729FEAC5BAF442C05063E26ED593437EE69AE197E1FECA9360456DA")]
        public SolmetorDiscreteOutputLine(SolmetorOutputType outputType, SolmetorOutputListType listType)
        {
            // Stored without validation, because the list type arrives together with it.
            mType = outputType;
            mOutputListType = listType;
        }

        /// <summary>
        /// Copy constructor for SolmetorDiscreteOutputLine
        /// </summary>
        /// <param name="outputSettings">Object to copy</param>
        SolmetorDiscreteOutputLine(SolmetorDiscreteOutputLine outputSettings)
        {
            // The null check comes before any field is read.
            if (outputSettings == null)
            {
                throw new ArgumentNullException(Strings.NL("outputSettings"));
            }
            mLine = outputSettings.mLine;
            mModule = outputSettings.mModule;
            mInitialized = outputSettings.mInitialized;
            mHardwareStrobeSupported = outputSettings.mHardwareStrobeSupported;
            mModelNumber = outputSettings.mModelNumber;
            // Every field is copied, including the list type, so a clone validates types exactly
            // like its source.
            mName = outputSettings.mName;
            mType = outputSettings.mType;
            mDelayNumber = outputSettings.mDelayNumber;
            mDelayNumberIsTimeAfterTrigger = outputSettings.mDelayNumberIsTimeAfterTrigger;
            mPulseEnabled = outputSettings.mPulseEnabled;
            mPulseLength = outputSettings.mPulseLength;
            mOutputListType = outputSettings.mOutputListType;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Returns a copy of the SolmetorDiscreteOutputLine instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            return new SolmetorDiscreteOutputLine(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the line number of the output line.
        /// </summary>
        public int Line
        {
            get { return mLine; }
        }

        /// <summary>
        /// Gets or sets the name of the output line.
        /// </summary>
        public string Name
        {
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // The limit is 15 characters, leaving room for a terminating null in a
                // 16-character buffer.
                if (value.Length <= MaxIOLineNameLength)
                {
                    mName = value;
                }
                else
                {
                    throw new ArgumentException(Strings.ParameterLengthExceeded());
                }
            }
            get { return mName; }
        }

        /// <summary>
        /// Gets or sets the type of the discrete output line.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "'value' type is enum, cannot be null.  Dialog Box requires !=null check to set PulseEnabled to using default value")]
        public SolmetorOutputType Type
        {
            get
            {
                // An invalid stored type, for example one set before the output list was known, is
                // reported as Programmed rather than as itself.
                if (!IsValidOutputType(mType))
                {
                    return SolmetorOutputType.Programmed;
                }
                else
                {
                    return mType;
                }
            }
            set
            {
                // Throws rather than storing an invalid type, so changing the module can still
                // leave a stale type, which the getter then masks.
                if (IsValidOutputType(value))
                {
                    mType = value;
                }
                else
                {
                    throw new ArgumentException(Strings.InvalidIOType());
                }
            }
        }

        /// <summary>
        /// Gets the output list assiciated with the I/O line
        /// </summary>
        public SolmetorOutputListType OutputListType
        {
            get { return mOutputListType; }
        }

        /// <summary>
        /// Set for acquisition delay (number of acquisitions) or time after trigger (ms).
        /// See <see cref="DelayNumberIsTimeAfterTrigger"/> for the type of delay specified by the value.
        /// </summary>
        public int DelayNumber
        {
            get { return mDelayNumber; }
            set
            {
                // The check uses the current mode, so set DelayNumberIsTimeAfterTrigger first;
                // switching modes later does not recheck the stored value.
                if (mDelayNumberIsTimeAfterTrigger)
                {
                    if (SupportTimeAfterTrigger(Type))
                    {
                        // Time mode accepts 0 to 10000 ms; acquisition mode accepts 0 to 1000
                        // acquisitions.
                        if (value < MinimumAcquisitionDelayTime || value > MaximumAcquisitionDelayTime)
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                        else
                        {
                            mDelayNumber = value;
                        }
                    }
                    else
                    {
                        throw new ArgumentException(Strings.IOParameterNotSupported());
                    }
                }
                else
                {
                    if (SupportsPulseAndAcquisitionDelay(Type))
                    {
                        if ((value < MinimumAcquisitionDelay) || (value > MaximumAcquisitionDelay))
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                        else
                        {
                            mDelayNumber = value;
                        }
                    }
                    else
                    {
                        throw new ArgumentException(Strings.IOParameterNotSupported());
                    }
                }
            }
        }

        /// <summary>
        /// true: <see cref="DelayNumber"/> is time after trigger (ms)
        /// false: <see cref="DelayNumber"/> is acquisition delay (number of acquisitions)
        /// </summary>
        public bool DelayNumberIsTimeAfterTrigger
        {
            get
            {
                return mDelayNumberIsTimeAfterTrigger;
            }
            set
            {
                if (SupportTimeAfterTrigger(Type))
                {
                    mDelayNumberIsTimeAfterTrigger = value;
                }
                else
                {
                    throw new ArgumentException(Strings.IOParameterNotSupported());
                }
            }
        }

        internal int InternalDelayNumber
        {
            get
            {
                int value = mDelayNumber;
                if (mDelayNumberIsTimeAfterTrigger)
                {
                    // Marks time mode in bit 28. For example, 250 ms becomes 0x100000FA, while 250
                    // acquisitions stay 0x000000FA. SetAll reverses this.
                    value |= 0x10000000;
                }
                return value;
            }
        }

        /// <summary>
        /// true: only pulse when there is something to output
        /// false: always pulse after an event
        /// </summary>
        public bool PulseEnabledOrStrobedEdge
        {
            get { return mPulseEnabled; }
            set
            {
                if (SupportsPulseAndAcquisitionDelay(Type) || SupportsStrobeTriggerSelection(Type))
                {
                    mPulseEnabled = value;
                }
                else
                {
                    throw new ArgumentException(Strings.IOParameterNotSupported());
                }
            }
        }

        /// <summary>
        /// Pulse length in milliseconds (minimum and maximum values given by
        /// <see cref="MinimumPulseLengthInMs"/> and <see cref="MaximumPulseLengthInMs"/>
        /// </summary>
        public int PulseLength
        {
            get { return mPulseLength; }
            set
            {
                if (SupportsPulseAndAcquisitionDelay(Type))
                {
                    // For Programmed lines, PulseEnabledOrStrobedEdge must be set true before
                    // PulseLength, otherwise this throws.
                    if (!PulseEnabledOrStrobedEdge)
                    {
                        throw new ArgumentException(Strings.CantSetDependentParameter());
                    }
                    else if (value < MinimumPulseLengthInMs || value > MaximumPulseLengthInMs)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    else
                    {
                        mPulseLength = value;
                    }
                }
                else if (SupportsPulseLengthSetting(Type))
                {
                    if (value < MinimumPulseLengthInMs || value > MaximumPulseLengthInMs)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    else
                    {
                        mPulseLength = value;
                    }
                }
                else
                {
                    throw new ArgumentException(Strings.IOParameterNotSupported());
                }
            }
        }

        /// <summary>
        /// Gets or sets the IO Module type
        /// </summary>
        internal SolmetorIOModule Module
        {
            get
            {
                return mModule;
            }
            set
            {
                mModule = value;
                // Changing the module changes the allowed types, so the list is recomputed; mType
                // is left as it is.
                mOutputListType = GetOutputList();
            }
        }
        #endregion

        internal SolmetorOutputListType GetOutputList()
        {
            // Initialized from the current value, but every branch below overwrites it, so the
            // result depends only on the module and the line.
            SolmetorOutputListType listType = this.mOutputListType;

            if (mModule == SolmetorIOModule.CIO_PG)
            {
                if (mLine == 1)
                {
                    listType = SolmetorOutputListType.GroupB;
                }
                else
                {
                    listType = SolmetorOutputListType.GroupBExceptStrobe;
                }
            }
            else if (mModule == SolmetorIOModule.CIO_1400)
            {
                if (mLine == 1)
                {
                    listType = SolmetorOutputListType.GroupB;
                }
                else
                {
                    listType = SolmetorOutputListType.GroupBExceptStrobe;
                }
            }
            else if (mModule == SolmetorIOModule.WAGO_750_341 || mModule == SolmetorIOModule.CIO_Micro || mModule == SolmetorIOModule.CIO_Micro_CC)
            {
                // On these modules line 9 gets strobe; on the Micro variants lines up to 7 get
                // Lifeline.
                if (mLine == 9)
                {
                    listType = SolmetorOutputListType.GroupB;
                }
                else if ((mModule == SolmetorIOModule.CIO_Micro || mModule == SolmetorIOModule.CIO_Micro_CC) && mLine <= 7)
                {
                    listType = SolmetorOutputListType.GroupBIncludingLifeline;
                }
                else
                {
                    listType = SolmetorOutputListType.GroupBExceptStrobe;
                }
            }
            else // CIO_Expansion, CIO_1375, CIO_1425, CIO_1460, CIO_1350
            {
                // Lines up to 7 use GroupA on every module that reaches this branch.
                if (mLine <= 7) //The range for GroupA does not change with the IO Module
                {
                    listType = SolmetorOutputListType.GroupA;
                }
                else if (((mModule == SolmetorIOModule.CIO_1460) || (mModule == SolmetorIOModule.CIO_Expansion)) && (mLine == 9))
                {
                    listType = SolmetorOutputListType.GroupBIncludingLightControl;
                }
				else if ((mModule == SolmetorIOModule.CIO_1450) && (mLine == 9))
				{
				    listType = SolmetorOutputListType.GroupB;
				}
                else
                {
                    listType = SolmetorOutputListType.GroupBExceptStrobe;
                }
            }

            return listType;
        }

        /// <summary>
        /// Verifies the type passed to the output list of the sensor
        /// </summary>
        /// <param name="type">Type of SolmetorDiscreteOutputLine</param>
        /// <returns>True - if the SolmetorOutputType is supported 
        /// false - if the Type is unsupported</returns>
        public bool IsValidOutputType(SolmetorOutputType type)
        {
            bool valid = false;

            // Unknown and Unsupported lists accept no type at all.
            if (this.OutputListType == SolmetorOutputListType.Unknown)
            {
                return false;
            }

            if (this.OutputListType == SolmetorOutputListType.Unsupported)
            {
                return false;
            }

            SolmetorOutputType[] supportedTypes;
            if (!OutputListTypes.TryGetValue(OutputListType, out supportedTypes))
            {
                supportedTypes = new SolmetorOutputType[] { };
            }
            for (int i = 0; !valid && i < supportedTypes.Length; ++i)
            {
                valid = (supportedTypes[i] == type);
            }

            return valid;
        }


        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2243:AttributeStringLiteralsShouldParseCorrectly")]
        internal void SetAll(string name, SolmetorOutputType type, int delayNumber, bool pulseEnabled, int pulseLength)
        {
            mName = name;
            mType = type;
            // The low 28 bits hold the delay value; the top nibble marks the mode. For example,
            // 0x100003E8 gives 1000 in time mode.
            mDelayNumber = delayNumber & (int)DelayNumberValueMask;
            // Only a top nibble of exactly 1 means time mode; any other nonzero nibble counts as
            // acquisition mode.
            mDelayNumberIsTimeAfterTrigger = (delayNumber & DelayNumberTypeMask) == 0x10000000;
            mPulseEnabled = pulseEnabled;
            mPulseLength = pulseLength;

            // The fields are written without the range checks the public setters apply. If the
            // plain type is not allowed but its alternate-flag form is, the flagged form is
            // stored.
            if (!IsValidOutputType(type) && IsValidOutputType(type | AlternateOutputTypeFlag))
            {
                mType = type | AlternateOutputTypeFlag;
            }
        }

        /// <summary>
        /// Compares every field except the output list type, and throws if the argument is null.
        /// </summary>
        internal bool IsEqual(SolmetorDiscreteOutputLine outputSettings)
        {
            return this.mLine == outputSettings.mLine &&
                this.mModule == outputSettings.mModule &&
                this.mName == outputSettings.mName &&
                this.mType == outputSettings.mType &&
                this.mDelayNumber == outputSettings.mDelayNumber &&
                this.mDelayNumberIsTimeAfterTrigger == outputSettings.mDelayNumberIsTimeAfterTrigger &&
                this.mPulseEnabled == outputSettings.mPulseEnabled &&
                this.mPulseLength == outputSettings.mPulseLength &&
                this.mHardwareStrobeSupported == outputSettings.mHardwareStrobeSupported &&
                this.mModelNumber == outputSettings.mModelNumber &&
                this.mInitialized == outputSettings.mInitialized;

        }

        /// <summary>
        /// Returns if the type supports pulse length setting
        /// </summary>
        /// <param name="type">Type of the SolmetorDiscreteOutputLine</param>
        /// <returns> True if type passed into the function supports pulse length settings
        /// false if type passed into the function doesn't support pulse length settings</returns>
        public static bool SupportsPulseLengthSetting(SolmetorOutputType type)
        {
            bool supportType = false;

            // Programmed is not in this list; PulseLength handles it separately and also requires
            // the pulse flag.
            if ((type == SolmetorOutputType.AcquisitionStart) ||
                (type == SolmetorOutputType.AcquisitionEnd) ||
                (type == SolmetorOutputType.JobCompleted) ||
                (type == SolmetorOutputType.JobLoadOK) ||
                (type == SolmetorOutputType.JobLoadFail) ||
                (type == SolmetorOutputType.MissedAcquisition) ||
                (type == SolmetorOutputType.TrackingOverrun) ||
                (type == SolmetorOutputType.TrackingQueueFull))
            {
                supportType = true;
            }
            return supportType;
        }

        /// <summary>
        /// Returns if the type supports strobe trigger selection
        /// </summary>
        /// <param name="type">Type of the SolmetorDiscreteOutputLine</param>
        /// <returns> True if type passed into the function supports strobe trigger selection
        /// false if type passed into the function doesn't support strobe trigger selection</returns>
        public static bool SupportsStrobeTriggerSelection(SolmetorOutputType type)
        {
            bool supportType = false;

            if ((type == SolmetorOutputType.Strobe) ||
                (type == SolmetorOutputType.LightControl))
            {
                supportType = true;
            }
            return supportType;
        }

        /// <summary>
        /// Returns if the type supports pulse and acquisition delay
        /// </summary>
        /// <param name="type">Type of the SolmetorDiscreteOutputLine</param>
        /// <returns> True if type passed into the function supports pulse and acquisition delay
        /// false if type passed into the function doesn't support pulse and acquisition delay</returns>
        public static bool SupportsPulseAndAcquisitionDelay(SolmetorOutputType type)
        {
            bool supportType = false;

            if (type == SolmetorOutputType.Programmed)
            {
                supportType = true;
            }
            return supportType;
        }

        /// <summary>
        /// Returns if the type supports time after trigger
        /// </summary>
        /// <param name="type">Type of the SolmetorDiscreteOutputLine</param>
        /// <returns> True if type passed into the function supports time after trigger
        /// false if type passed into the function doesn't support time after trigger</returns>
        public static bool SupportTimeAfterTrigger(SolmetorOutputType type)
        {
            bool supportType = false;

            // Only these two types can use a delay in milliseconds after the trigger.
            if ((type == SolmetorOutputType.JobCompleted) ||
                (type == SolmetorOutputType.Programmed))
            {
                supportType = true;
            }
            return supportType;
        }
    }

}
