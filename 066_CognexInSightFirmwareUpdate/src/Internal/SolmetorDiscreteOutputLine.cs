using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;
using Cognex.Launcher.Sdk.InSight.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
  /// <summary>
  /// <see cref="SolmetorDiscreteOutputLine"/> represents a Discrete Output line on the <see cref="SolmetorController"/>.
  /// <para />
  /// It contains properties and methods to enable remote discrete output control on that SOLMETOR.
  /// </summary>
  /// <threadsafety static="true" instance="false" />
  [Serializable()]
  internal sealed class SolmetorDiscreteOutputLine
    : ICloneable
  {
    #region Private Constants

    // *** This constant must match the value defined in Explorer.exe (explorer_util.h)
    internal const int MaxIOLineNameLengthWithNull = 16;
    // *** This constant must match the value CS_MAX_USER_DEFINED_OUTPUT_NAME_LENGTH defined in "vistaio_vcvs_interface.h"
    public const int MaxIOLineNameLength = MaxIOLineNameLengthWithNull - 1;

    // *** This constant must match the values defined in Vihw.h (IAS_DIGITAL_PUT_DELAY_TIME_MIN)
    public const int MinimumAcquisitionDelay = 0;
    // *** This constant must match the values defined in Vihw.h (IAS_DIGITAL_PUT_DELAY_TIME_MAX)
    public const int MaximumAcquisitionDelay = 1000;

    // *** These constant match the values defined in vcvs_common.h (VCVS_MIN_OUTPUT_DELAY_TIME_MS, VCVS_MAX_OUTPUT_DELAY_TIME_MS).  
    public const int MinimumAcquisitionDelayTime = 0;  // *** Minimum acquisition delay in millisec
    /// <summary>
    /// This is 2^24, so it fits inside the 28-bit value field that DelayNumberValueMask keeps.
    /// </summary>
    public const int MaximumEncoderDelay = 16777216;  // *** Maximum encoder delay pulse count number
    public const int MinimumEncoderDelay = 0;  // *** Minimum encoder delay pulse count number
    public const int MaximumAcquisitionDelayTime = 10000;  // *** Maximum acquisition delay in millisec
    
    
    // *** This constant match the values defined in Vihw.h (IAS_DIGITAL_PUT_PULSE_LENGTH_MIN)
    public const int MinimumPulseLengthInMs = 10;
    // *** This constant match the values defined in Vihw.h (IAS_DIGITAL_PUT_PULSE_LENGTH_MAX)
    public const int MaximumPulseLengthInMs = 1000;

    // *** Add OutputType as bit flag if possible for user
    internal const SolmetorOutputType AlternateOutputTypeFlag = (SolmetorOutputType)0x40000000;

    // *** Upper four bits is delay type (internal on SOLMETOR side)
    private const uint DelayNumberTypeMask = 0xF0000000;
    // *** The delay type is stored on the upper 4-bits.  The lower 28-bits is used for the delay number
    private const uint DelayNumberValueMask = 0x0FFFFFFF;
    #endregion

    #region Private members

    // High speed capability of each line, per io module
    private static readonly Dictionary<SolmetorIOModule, bool[]> mHighSpeedTable = new Dictionary<SolmetorIOModule, bool[]>();

    /// <summary>
    /// The raw line number is used as-is, both for the Supports checks and as the index into
    /// mHighSpeedTable.
    /// </summary>
    private readonly int mLine;
    private string mName = string.Empty;
    private SolmetorIOModule mModule;

    private bool mInitialized = false;
    private bool mHardwareStrobeSupported;
    private string mModelNumber;
    private SolmetorOutputType mType;
    private SolmetorOutputListType mOutputListType = SolmetorOutputListType.Unknown;

    private int mDelayNumber;
    private SolmetorOutputDelayTypeFlags mDelayNumberIsTimeAfterTrigger;
    private readonly int mEncoderDelayNumber;
    private bool mPulseEnabled;
    private int mPulseLength;
    private SolmetorDioFlags mOutputCapabilityFlags;

    #endregion

    #region Public constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SolmetorDiscreteOutputLine"/> class that is a copy 
    /// of an existing <see cref="SolmetorDiscreteOutputLine"/> instance.
    /// </summary>
    /// <param name="outputSettings">An instance of the <see cref="SolmetorDiscreteOutputLine"/> class to 
    /// copy to the new instance.</param>
    private SolmetorDiscreteOutputLine(SolmetorDiscreteOutputLine outputSettings)
    {
      // Clone always passes this, so the check only matters for other callers.
      if (outputSettings == null)
        throw new ArgumentNullException("outputSettings");

      // Copies the capability flags and the list type too. The copy then accepts the same output
      // types without needing SolmetorSettings again.
      mLine = outputSettings.mLine;
      mModule = outputSettings.mModule;
      mInitialized = outputSettings.mInitialized;
      mHardwareStrobeSupported = outputSettings.mHardwareStrobeSupported;
      mModelNumber = outputSettings.mModelNumber;

      mName = outputSettings.mName;
      mType = outputSettings.mType;
      mDelayNumber = outputSettings.mDelayNumber;
      mEncoderDelayNumber = outputSettings.mEncoderDelayNumber;
      mDelayNumberIsTimeAfterTrigger = outputSettings.mDelayNumberIsTimeAfterTrigger;
      mPulseEnabled = outputSettings.mPulseEnabled;
      mPulseLength = outputSettings.mPulseLength;
      mOutputListType = outputSettings.mOutputListType;
      mOutputCapabilityFlags = outputSettings.mOutputCapabilityFlags;
    }

    #endregion

    #region internal constructors
    internal SolmetorDiscreteOutputLine(int line, SolmetorIOModule module)
    {
      mLine = line;
      mModule = module;
      // At construction only strobe support is known. Encoder and serial support depend on
      // SolmetorSettings and are resolved later in GetOutputList.
      mOutputCapabilityFlags = GetDefaultCapabilityFlags(module, line);
    }

    // *** This is called when the io module type and model number is determined (in SolmetorSettings.UpdateControllerSettings)
    // The list of valid outputs for this line is also set based on this information.
    internal void Initialize(bool hardwareStrobeSupported, string modelNumber, SolmetorSettings settings)
    {
      mHardwareStrobeSupported = hardwareStrobeSupported;
      mModelNumber = modelNumber;
      mInitialized = true;
      // Must run after the module and flags are in place, because GetOutputList reads mModule,
      // mLine and mOutputCapabilityFlags. Until this runs the list stays Unknown and every type is
      // invalid.
      mOutputListType = GetOutputList(settings);
    }
    #endregion

    #region internal and test constructors
    /// <summary>
    /// This constructor sets no module, line or flags. Only the type and the list given are
    /// meaningful.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal SolmetorDiscreteOutputLine(SolmetorOutputType outputType, SolmetorOutputListType listType)
    {
      // *** This constructor is for unit tests
      mType = outputType;
      mOutputListType = listType;
    }

    #endregion

    #region Public Default Output types supported

    /// <summary>
    /// Contains a list of <see cref="SolmetorOutputType"/> members supported on 
    /// the first Group of digital input lines.
    /// </summary>
    public static readonly SolmetorOutputType[] GroupAOutputTypes = new[]
    {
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
    /// Contains a list of <see cref="SolmetorOutputType"/> members supported on 
    /// the second group of lines.
    /// </summary>
    public static readonly SolmetorOutputType[] GroupBOutputTypes = new[]
    {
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
    /// Contains a list of <see cref="SolmetorOutputType"/> members supported on 
    /// the GroupB OutputType continue but Strobe OutputType deleted.
    /// </summary>
    public static readonly SolmetorOutputType[] GroupBExceptStrobeOutputTypes = new[]
    {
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
    /// Contains a list of <see cref="SolmetorOutputType"/> members supported on 
    /// the ENC1A/ENC1B line.
    /// </summary>
    public static readonly SolmetorOutputType[] EncoderLineOutputTypes = new[]
    {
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
      SolmetorOutputType.Encoder,
    };

    /// <summary>
    /// Contains a list of <see cref="SolmetorOutputType"/> members supported on 
    /// the serial transmit line.
    /// </summary>
    public static readonly SolmetorOutputType[] SerialLineOutputTypes = new[]
    {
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
      SolmetorOutputType.SerialTransmit,
    };

    /// <summary>
    /// Contains a list of <see cref="SolmetorOutputType"/> members supported on 
    /// the CIO-Micro IO modules.
    /// </summary>
    public static readonly SolmetorOutputType[] GroupBIncludingLifelineOutputTypes = new[]
    {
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


    // *** Include light control output type but deleted serial transmit output type.
    /// <summary>
    /// Contains a list of <see cref="SolmetorOutputType"/> members supported on 
    /// the CIO-1460 and expansion IO modules.
    /// </summary>
    public static readonly SolmetorOutputType[] GroupBIncludingLightControlOutputTypes = new[]
    {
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
    /// Has no entries for Unknown or Unsupported. IsValidOutputType rejects both before it looks
    /// anything up here.
    /// </summary>
    private static readonly Dictionary<SolmetorOutputListType, SolmetorOutputType[]> OutputListTypes =
      new Dictionary<SolmetorOutputListType, SolmetorOutputType[]>
      {
        { SolmetorOutputListType.GroupA, GroupAOutputTypes },
        { SolmetorOutputListType.GroupB, GroupBOutputTypes },
        { SolmetorOutputListType.GroupBExceptStrobe, GroupBExceptStrobeOutputTypes },
        { SolmetorOutputListType.GroupBIncludingLifeline, GroupBIncludingLifelineOutputTypes },
        { SolmetorOutputListType.GroupBIncludingLightControl, GroupBIncludingLightControlOutputTypes },
        { SolmetorOutputListType.EncoderSupport, EncoderLineOutputTypes },
        { SolmetorOutputListType.SerialSupport, SerialLineOutputTypes },
      };

    #endregion // Public Default Output types supported

    #region Implementation of ICloneable

    /// <summary>
    /// Creates a copy of the <see cref="SolmetorDiscreteOutputLine"/> instance.
    /// </summary>
    /// <returns>A copy of the <see cref="SolmetorDiscreteOutputLine"/> instance.</returns>
    public object Clone()
    {
      return new SolmetorDiscreteOutputLine(this);
    }

    #endregion Implementation of ICloneable

    #region Public Properties

    /// <summary>
    /// Retrieves the index of the output line on the SOLMETOR controller that this object represents.
    /// </summary>
    /// <remarks>
    /// For the SOLMETOR-DMx with built-in digital I/O, this value has a range of 1 to 4.  For 
    /// the SOLMETOR-PMx series with optional Digital I/O module, this value has a range of 1 to 8.
    /// <para>
    /// The Line parameter is immutable. It is a read-only parameter.
    /// </para>
    /// </remarks>
    public int Line
    {
      get { return mLine; }
    }

    /// <summary>
    /// Retrieves the name of the Discrete Output line on the SOLMETOR controller.
    /// </summary>
    /// <remarks>
    /// This value is user settable in the range of 0 to 15 characters (inclusive).
    /// <para>
    /// The Name parameter is immutable. It is a read-only parameter.
    /// </para> 
    /// </remarks>
    public string Name
    {
      get { return mName; }
    }

    /// <summary>
    /// Gets or sets the output condition of the Discrete Output line on the SOLMETOR controller.
    /// </summary>
    /// <remarks>
    /// The Type parameter is mutable.  It designates the event that triggers the discrete 
    /// output pulse on the line.
    /// </remarks>
    public SolmetorOutputType Type
    {
      get
      {
        // A stored type that is not in the current list reads back as Programmed. Before
        // Initialize, for example, the getter always returns Programmed.
        if (!IsValidOutputType(mType))
        {
          return SolmetorOutputType.Programmed;
        }
        return mType;
      }
      set
      {
        // Setting a type outside the current list throws, and mType is left unchanged.
        if (!IsValidOutputType(value))
          throw new ArgumentException("InvalidIOType");

        mType = value;
      }
    }

    /// <summary>
    /// List of <see cref="SolmetorOutputType"/> supported on this Discrete Output line.
    /// </summary>
    /// <remarks>
    /// The OutputListType parameter is not mutable.
    /// It designates the list of available output conditions for the line.
    /// </remarks>
    public SolmetorOutputListType OutputListType
    {
      get { return mOutputListType; }
    }


    /// <summary>
    /// Gets the delay number after acquisition start before output pulse generated. Used only when Type is <see cref="SolmetorOutputType.AcquisitionDelay"/>.
    /// </summary>
    public int DelayNumber
    {
      get { return mDelayNumber; }
    }


    /// <summary>
    /// Gets the number of encoder counts to wait after acquisition start before output pulse generated. Used only when Type is <see cref="SolmetorOutputType.AcquisitionDelay"/>.
    /// </summary>
    public int EncoderDelayNumber
    {
      get { return mDelayNumber; }
    }


    /// <summary>
    /// Gets whether to delay by number of milliseconds after the job completes when Type is <see cref="SolmetorOutputType.AcquisitionDelay"/>.
    /// </summary>
    public SolmetorOutputDelayTypeFlags DelayNumberIsTimeAfterTrigger
    {
      get { return mDelayNumberIsTimeAfterTrigger; }
    }

    /// <summary>
    /// Rebuilds the packed device value: the delay in the low 28 bits, OR'd with the type bits. For
    /// example, a delay of 500 (0x1F4) with type bits 0x10000000 gives 0x100001F4.
    /// </summary>
    internal int InternalDelayNumber
    {
      get
      {
        return mDelayNumber
               | (int)mDelayNumberIsTimeAfterTrigger;
      }
    }


    /// <summary>
    /// Gets whether the output is pulsed, or for strobe outputs, the strobed edge.
    /// </summary>
    public bool PulseEnabledOrStrobedEdge
    {
      get { return mPulseEnabled; }
    }

    /// <summary>
    /// Gets the length of the pulse to generate on the output in milliseconds.
    /// </summary>
    public int PulseLength
    {
      get { return mPulseLength; }
    }

    /// <summary>
    /// Contains property to check availability of low latency output line
    /// </summary>
    public bool IsHighSpeed
    {
      // The result depends on Module and on Line being a valid index into that module's table.
      get { return IsHighSpeedLine(Module, Line); }
    }

    #endregion Public Properties

    #region internal Properties

    internal SolmetorIOModule Module
    {
      get { return mModule; }
    }

    internal void SetModule(SolmetorIOModule module, SolmetorSettings settings)
    {
      mModule = module;
      // Recomputes the type list for the new module, but mOutputCapabilityFlags still hold the old
      // strobe bit. SetFlags or the constructor sets that bit.
      mOutputListType = GetOutputList(settings);
    }

    
    #endregion internal Properties

    #region Internal Supports Methods

    /// <summary>
    /// CIO_Standard and CIO_1400 strobe on line 1; the other listed modules strobe on line 9.
    /// </summary>
    internal static bool SupportsStrobe(SolmetorIOModule module, int line)
    {
      switch (module)
      {
        case SolmetorIOModule.CIO_Standard:
        case SolmetorIOModule.CIO_1400:
          return (line == 1);
        case SolmetorIOModule.CIO_Expansion:
        case SolmetorIOModule.CIO_1450:
        case SolmetorIOModule.CIO_1460:
        case SolmetorIOModule.WAGO_750_341:
        case SolmetorIOModule.CIO_Micro:
        case SolmetorIOModule.CIO_Micro_CC:
          return (line == 9);
        default:
          return false;
      }
    }

    internal static bool SupportsLifeline(SolmetorIOModule module, int line)
    {
      // Lifeline applies to every line up to 7 on CIO_Micro and CIO_Micro_CC.
      return ((module == SolmetorIOModule.CIO_Micro || module == SolmetorIOModule.CIO_Micro_CC) && line <= 7);
    }

    // This function will only return true for those lines that support MODULE_STANDBY type.
    internal static bool SupportsModuleStandby(SolmetorIOModule module, int line)
    {
      switch (module)
      {
        case SolmetorIOModule.CIO_Expansion:
        case SolmetorIOModule.CIO_1450:
        case SolmetorIOModule.CIO_1460:
          // *** Only the lines below 8 support Standby
          return (line < 8);
        default:
          return false;
      }
    }

    internal static bool SupportsEncoder(SolmetorSettings settings, SolmetorIOModule module, int line)
    {
      // Returns false whenever the settings flag is clear. settings must not be null.
      if (settings.EncoderSupportOnIO_2and3)
      {
        switch (module)
        {
          case SolmetorIOModule.WAGO_750_341:
          case SolmetorIOModule.CIO_Micro:
          case SolmetorIOModule.CIO_Micro_CC:
            return (line == 10 || line == 11);

          case SolmetorIOModule.CIO_Standard:
            return (line == 2 || line == 3);

          default:
            return false;
        }
      }
      return false;
    }

    internal static bool SupportsSerial(SolmetorSettings settings, SolmetorIOModule module, int line)
    {
      if (settings.SerialSupportOnIO_1)
      {
        // Output serial exists only on CIO_Standard line 1.
        return module == SolmetorIOModule.CIO_Standard && line == 1;
      }
      return false;
    }

    internal static bool SupportsLightControl(SolmetorIOModule module, int line)
    {
      // Light control applies to line 9 on CIO_1460 and CIO_Expansion, which is also their strobe
      // line.
      return (module == SolmetorIOModule.CIO_1460 || module == SolmetorIOModule.CIO_Expansion) && line == 9;
    }
    #endregion Internal Supports Methods

    #region Internal Default DO properties

    internal static SolmetorDioFlags GetDefaultCapabilityFlags(SolmetorIOModule module, int line)
    {
      var flags = SolmetorDioFlags.None;

      if (SupportsStrobe(module, line))
      {
        flags |= SolmetorDioFlags.SupportsStrobe;
      }

      return flags;
    }

    #endregion Internal Default DO properties

    /// <summary>
    /// The first rule that matches wins, so the order matters. Light control is tested before
    /// strobe, so line 9 of CIO_1460 gets the list with both Strobe and LightControl. Strobe is
    /// read from the capability flags, not from SupportsStrobe. Lines that match no rule fall back
    /// to GroupBExceptStrobe.
    /// </summary>
    internal SolmetorOutputListType GetOutputList(SolmetorSettings settings)
    {
      var list = mOutputListType;
      if (SupportsLightControl(mModule, mLine))
      {
        list = SolmetorOutputListType.GroupBIncludingLightControl;
      }
      else if ((mOutputCapabilityFlags & SolmetorDioFlags.SupportsStrobe) != 0)
      {
        list = SolmetorOutputListType.GroupB;
      }
      else if (SupportsModuleStandby(mModule, mLine))
      {
        list = SolmetorOutputListType.GroupA;
      }
      else if (SupportsLifeline(mModule, mLine))
      {
        list = SolmetorOutputListType.GroupBIncludingLifeline;
      }
      else if (SupportsEncoder(settings, mModule, mLine))
      {
        list = SolmetorOutputListType.EncoderSupport;
      }
      else if (SupportsSerial(settings, mModule, mLine))
      {
        list = SolmetorOutputListType.SerialSupport;
      }
      else
      {
        list = SolmetorOutputListType.GroupBExceptStrobe;
      }
      return list;
    }


    /// <summary>
    /// Checks whether the specified output type is valid for the remote Output line 
    /// on the connected SOLMETOR controller.
    /// </summary>
    /// <param name="type">The type to check for validity.</param>
    /// <returns>true if the type is valid for the Output line; otherwise false.</returns>
    public bool IsValidOutputType(SolmetorOutputType type)
    {
      var supported = false;


      if (OutputListType == SolmetorOutputListType.Unknown)
        return false;
      if (OutputListType == SolmetorOutputListType.Unsupported)
        return false;

      SolmetorOutputType[] list;
      // A list type with no entry in the map makes every type invalid.
      if (!OutputListTypes.TryGetValue(OutputListType, out list))
      {
        list = new SolmetorOutputType[0];
      }

      // Stops at the first match; an empty list returns false.
      for (var i = 0; !supported && i < list.Length; ++i)
      {
        supported = (list[i] == type);
      }
      return supported;
    }

    internal void SetAll(string name, SolmetorOutputType type, uint delayNumber, bool pulseEnabled, int pulseLength)
    {
      mName = name;
      mType = type;
      // Keeps the low 28 bits as the delay count. For example, 0x100001F4 gives 500.
      mDelayNumber = (int)(delayNumber & DelayNumberValueMask);
      // Keeps the upper 4 bits as the delay type flags. For example, 0x100001F4 gives 0x10000000.
      mDelayNumberIsTimeAfterTrigger = (SolmetorOutputDelayTypeFlags)(int)(delayNumber & DelayNumberTypeMask);
      mPulseEnabled = pulseEnabled;
      mPulseLength = pulseLength;
      // The stored type may arrive without the alternate flag. If only the flagged form is in the
      // list, the flagged form is stored so that Type reads it back instead of falling back to
      // Programmed.
      if (!IsValidOutputType(type) && IsValidOutputType(type | AlternateOutputTypeFlag))
        mType = type | AlternateOutputTypeFlag;
    }


    internal void SetFlags(SolmetorDioFlags flags, SolmetorDioFlags mask, SolmetorSettings settings)
    {
      // Only the bits in mask change. For example, old 0b10, flags 0b01 and mask 0b11 give 0b01;
      // with mask 0b01 the result is 0b11.
      mOutputCapabilityFlags = (mOutputCapabilityFlags & ~mask) | (flags & mask);
      // The strobe flag can change the list, so the list is recomputed.
      mOutputListType = GetOutputList(settings);
    }




    /// <summary>
    /// Does not compare the list type, the capability flags or mEncoderDelayNumber. Passing null
    /// throws NullReferenceException.
    /// </summary>
    internal bool IsEqual(SolmetorDiscreteOutputLine outputSettings)
    {
      return (mLine == outputSettings.mLine)
         && (mModule == outputSettings.mModule)
         && (mName == outputSettings.mName)
         && (mType == outputSettings.mType)
         && (mDelayNumber == outputSettings.mDelayNumber)
         && (mDelayNumberIsTimeAfterTrigger == outputSettings.mDelayNumberIsTimeAfterTrigger)
         && (mPulseEnabled == outputSettings.mPulseEnabled)
         && (mPulseLength == outputSettings.mPulseLength)
         && (mHardwareStrobeSupported == outputSettings.mHardwareStrobeSupported)
         && (mModelNumber == outputSettings.mModelNumber)
         && (mInitialized == outputSettings.mInitialized);
    }


    /// <summary>
    /// Checks to see if the specified <see cref="SolmetorOutputType"/> supports 
    /// pulse length setting.
    /// </summary>
    public static bool SupportsPulseLengthSetting(SolmetorOutputType type)
    {
      var supported = false;

      // Only these event-driven types take a pulse length; High, Low, Programmed, Strobe and the
      // other types do not.
      if (type == SolmetorOutputType.AcquisitionStart
          || type == SolmetorOutputType.AcquisitionEnd
          || type == SolmetorOutputType.JobCompleted
          || type == SolmetorOutputType.JobLoadOK
          || type == SolmetorOutputType.JobLoadFail
          || type == SolmetorOutputType.MissedAcquisition
          || type == SolmetorOutputType.TrackingOverrun
          || type == SolmetorOutputType.TrackingQueueFull)
      {
        supported = true;
      }
      return supported;
    }

    /// <summary>
    /// Checks to see if the specified <see cref="SolmetorOutputType"/> supports 
    /// strobe trigger selection setting.
    /// </summary>
    public static bool SupportsStrobeTriggerSelection(SolmetorOutputType type)
    {
      var supported = false;

      if (type == SolmetorOutputType.Strobe
        || type == SolmetorOutputType.LightControl)
      {
        supported = true;
      }
      return supported;
    }

    /// <summary>
    /// Checks to see if the specified <see cref="SolmetorOutputType"/> supports 
    /// pulse length and acquisition delay setting.
    /// </summary>
    public static bool SupportsPulseAndAcquisitionDelay(SolmetorOutputType type)
    {
      var supported = false;

      if (type == SolmetorOutputType.AcquisitionDelay)
      {
        supported = true;
      }
      return supported;
    }

    /// <summary>
    /// Checks to see if the specified <see cref="SolmetorOutputType"/> supports 
    /// acquisition delay fields that count number of milliseconds after the 
    /// job completes rather than number of milliseconds after the same job starts.
    /// </summary>
    public static bool SupportTimeAfterTrigger(SolmetorOutputType type)
    {
      var supported = false;

      if (type == SolmetorOutputType.JobCompleted || type == SolmetorOutputType.AcquisitionDelay)
      {
        supported = true;
      }
      return supported;
    }

    public static bool SupportEncoderAfterTrigger(SolmetorIOModule module, int line, SolmetorOutputType type)
    {
      var supported = false;

      // The encoder delay needs both AcquisitionDelay and a high-speed line.
      if (type == SolmetorOutputType.AcquisitionDelay && IsHighSpeedLine(module, line))
      {
        supported = true;
      }

      return supported;
    }

    static SolmetorDiscreteOutputLine()
    {
      // Each array is indexed directly by line number, so index 0 is line 0 and lines 0 to 13 are
      // covered. Any other line throws IndexOutOfRangeException in IsHighSpeedLine.
      mHighSpeedTable[SolmetorIOModule.CIO_1400] = new[] { true, true, false, false, false, false, false, false, true, true, true, true, false, false };
			mHighSpeedTable[SolmetorIOModule.CIO_1450] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
			mHighSpeedTable[SolmetorIOModule.CIO_1460] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
			mHighSpeedTable[SolmetorIOModule.CIO_Expansion] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
			mHighSpeedTable[SolmetorIOModule.CIO_Micro] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
			mHighSpeedTable[SolmetorIOModule.CIO_Micro_CC] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
			// Every entry is false, so no line is high-speed when there is no I/O module.
			mHighSpeedTable[SolmetorIOModule.CIO_None] = new bool[14];
			mHighSpeedTable[SolmetorIOModule.CIO_Standard] = new[] { true, true, true, true, true, true, false, false, false, false, false, false, false, false };
			mHighSpeedTable[SolmetorIOModule.WAGO_750_341] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
    }

    // mHighSpeedTable index maps to Line number 
    internal static bool IsHighSpeedLine(SolmetorIOModule module, int line)
    {
      bool[] array;
      // A module missing from the table gives false without indexing. A module that is present
      // still needs line to be between 0 and 13.
      return mHighSpeedTable.TryGetValue(module, out array)
             && array[line];
    }
  }
}
