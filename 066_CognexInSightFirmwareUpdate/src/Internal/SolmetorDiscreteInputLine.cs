using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting.Messaging;
using System.Net.Sockets;
using System.Security.Permissions;
using Cognex.Launcher.Sdk.InSight.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
  /// <summary>
  /// <see cref="SolmetorDiscreteInputLine"/> represents a Discrete Input line on the <see cref="SolmetorController"/>.
  /// <para />
  /// It contains properties and methods to enable remote discrete input control on that SOLMETOR.
  /// </summary>
  /// <threadsafety static="true" instance="false" />
  [Serializable()]
  internal sealed class SolmetorDiscreteInputLine
  {
    #region Private members

    private readonly int mLine;
    private string mName = string.Empty;
    private SolmetorInputType mType;
    private SolmetorInputSignal mSignal;

    #endregion

    #region Public constructors

    internal SolmetorDiscreteInputLine(int line)
    {
      mLine = line;
    }

    /// <summary>
    /// Copies every field, so IsEqual on the copy returns true. Passing null throws
    /// NullReferenceException here rather than ArgumentNullException.
    /// </summary>
    internal SolmetorDiscreteInputLine(SolmetorDiscreteInputLine inputSettings)
    {
      mLine = inputSettings.mLine;
      mName = inputSettings.mName;
      mType = inputSettings.mType;
      mSignal = inputSettings.mSignal;
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Retrieves the index of the Input line on the SOLMETOR controller that this object represents.
    /// </summary>
    /// <remarks>
    /// For the SOLMETOR-DMx with built-in digital I/O, this value has a range of 1 to 4.  For 
    /// the SOLMETOR-PMx series with optional digitial I/O module, this value has a range of 1 to 8.
    /// <para>
    /// The Line parameter is immutable. It is a read-only parameter.
    /// </para>
    /// </remarks>
    public int Line
    {
      get { return mLine; }
    }

    /// <summary>
    /// Gets the name of the Discrete Input line on the SOLMETOR controller. 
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
    /// Gets the function of the Discrete Input line on the SOLMETOR controller.
    /// </summary>
    public SolmetorInputType Type
    {
      get { return mType; }
    }


    /// <summary>
    /// Gets or sets the signal condition for the Discrete Input line on the SOLMETOR controller.
    /// </summary>
    public SolmetorInputSignal Signal
    {
      get { return mSignal; }
      set
      {
        // A signal can only be set for types that SupportsSignalSetting accepts; any other type
        // rejects every value. BothEdges is further limited to EventTrigger, so an
        // AcquisitionTrigger line accepts RisingEdge but not BothEdges.
        if (SupportsSignalSetting(mType))
        {
          if ((value == SolmetorInputSignal.BothEdges) && (mType != SolmetorInputType.EventTrigger))
            throw new ArgumentException("IOParameterNotSupported");

          mSignal = value;
        }
        else
        {
          throw new ArgumentException("IOParameterNotSupported");
        }
      }
    }

    #endregion

    #region Internal

    /// <summary>
    /// Changing the type goes through the checked Signal setter. EventTrigger keeps whatever signal
    /// it already had, and types without signal support keep the old signal unchanged.
    /// </summary>
    internal void SetInputType(SolmetorInputType value)
    {
      mType = value;
      if ((mType != SolmetorInputType.EventTrigger) && SupportsSignalSetting(mType))
      {
        // Resets the signal so a BothEdges value left from an EventTrigger type cannot stay on a
        // type that rejects it.
        Signal = SolmetorInputSignal.RisingEdge;
      }
    }

    /// <summary>
    /// Stores the values exactly as given, with no check against SupportsSignalSetting.
    /// Device-reported settings are therefore kept even where the Signal setter would refuse them.
    /// </summary>
    internal void SetAll(string name, SolmetorInputType type, SolmetorInputSignal signal)
    {
      mName = name;
      mType = type;
      mSignal = signal;
    }

    #endregion

    #region Comparison

    /// <summary>
    /// Compares all four fields. Passing null throws NullReferenceException.
    /// </summary>
    internal bool IsEqual(SolmetorDiscreteInputLine inputSettings)
    {
      return (mLine == inputSettings.mLine)
             && (mName == inputSettings.mName)
             && (mType == inputSettings.mType)
             && (mSignal == inputSettings.mSignal);
    }

    #endregion

    /// <summary>
    /// Same line rules as the output-side SupportsEncoder. The settings flag gates every module,
    /// and settings must not be null.
    /// </summary>
    internal static bool SupportsEncoder(SolmetorSettings settings, SolmetorIOModule module, int line)
    {
      if (settings.EncoderSupportOnIO_2and3)
      {
        switch (module)
        {
          case SolmetorIOModule.WAGO_750_341:
          case SolmetorIOModule.CIO_Micro:
          case SolmetorIOModule.CIO_Micro_CC:
            return line == 10 || line == 11;

          case SolmetorIOModule.CIO_Standard:
            return (line == 2 || line == 3);

          default:
            return false;
        }
      }
      return false;
    }

    /// <summary>
    /// For CIO_Micro, CIO_Micro_CC and WAGO_750_341, serial is on input line 9. The output-side
    /// check allows serial only on CIO_Standard line 1.
    /// </summary>
    internal static bool SupportsSerial(SolmetorSettings settings, SolmetorIOModule module, int line)
    {
      if (settings.SerialSupportOnIO_1)
      {
        switch (module)
        {
          case SolmetorIOModule.WAGO_750_341:
          case SolmetorIOModule.CIO_Micro:
          case SolmetorIOModule.CIO_Micro_CC:
            return (line == 9);
          case SolmetorIOModule.CIO_Standard:
            return line == 1;

          default:
            return false;
        }
      }
      return false;
    }

    /// <summary>
    /// Checks to see if the specified <see cref="SolmetorInputType"/> supports 
    /// input option setting.
    /// </summary>
    public static bool SupportsSignalSetting(SolmetorInputType type)
    {
      // Only the four trigger and pulse types listed take a signal condition; every other type
      // returns false.
      var supported = false;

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

}
