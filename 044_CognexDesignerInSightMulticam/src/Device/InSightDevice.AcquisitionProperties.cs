/*
 * Publishes the device's image acquisition settings as cached properties and keeps a precision IO
 * event provider and a priority event bound. Each validated setter follows the same sequence: it
 * clears ForceRefresh, returns early when the value is unchanged, and checks the value against
 * ranges or value tables from acquisitionSettings when those are loaded. It then writes the value
 * through CogSocket.Acq.PutAcqSetting when InSight is present and not Online, and updates the
 * cache, the property editor and listeners. Component change and removal handlers recompute the
 * provider binding, and UpdatePriorityEvent reconciles the priority event with the trigger mode.
 */
using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.InSight;

using SecureResourceLoader = Cognex.Designer.InSight.Multicam.SecureResourceLoader;

namespace Cognex.Designer.InSight.Multicam.Device
{
  /// <summary>
  /// An InSight device.
  /// </summary>
  public partial class InSightDevice : ScriptableDevice, IEventSource, IDynamicPropertyProvider, IDeviceDescription, INotifyProjectComponent, ISpreadsheetExecutionDevice, IAcquisitionDevice
  {
    /// <summary>
    /// Gets or sets the number of rows as a read-write property of the associated <see cref="SolmetorInSightAcqSettings"/> object.
    /// </summary>
    [Published()]
    public int NumberOfRows
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return CachedNumberOfRows;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // ForceRefresh is cleared on every assignment, including one that turns out to change
        // nothing below.
        ForceRefresh = false;

        // An unchanged value skips validation, the device write, the editor update and change
        // notification.
        if (CachedNumberOfRows == value)
        {
          return;
        }

        // Until acquisitionSettings is loaded there is no range to check against, so any value is
        // accepted.
        if (acquisitionSettings != null)
        {
          // NumberOfRows outside allowed range: throw exception
          if (value < acquisitionSettings.NumberOfRowsRange[0] || value > acquisitionSettings.NumberOfRowsRange[1])
          {
            throw new ArgumentOutOfRangeException("NumberOfRows");
          }
        }

        // Here the cache is updated before the device write, so a failing PutAcqSetting still
        // leaves the new value cached; Gain and Offset write to the device first.
        CachedNumberOfRows = value;

        // Pulls StartRow back so the window fits under the upper bound of the row range. For
        // example, with a maximum of 480, 400 rows and StartRow 100, the sum 500 exceeds 480, so
        // StartRow becomes 80.
        if (acquisitionSettings != null && CachedNumberOfRows + StartRow > acquisitionSettings.NumberOfRowsRange[1])
        {
          StartRow = acquisitionSettings.NumberOfRowsRange[1] - CachedNumberOfRows;
        }

        // The camera is written only when an InSight object exists and its state is anything other
        // than Online; otherwise only the cached value changes.
        if (InSight != null && InSight.State != SolmetorInSightState.Online)
        {
          InSight.CogSocket.Acq.PutAcqSetting("NumberOfRows", CachedNumberOfRows);
        }

        // Mirrors the cached value into the property editor, then raises PropertyChanged under the
        // same property name.
        SetPropertyEditorValue("NumberOfRows", CachedNumberOfRows);
        OnPropertyChanged("NumberOfRows");
      }
    }

    /// <summary>
    /// Gets or sets the number of columns as a read-write property of the associated <see cref="SolmetorInSightAcqSettings"/> object.
    /// </summary>
    [Published()]
    public int NumberOfColumns
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return CachedNumberOfColumns;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        ForceRefresh = false;

        if (CachedNumberOfColumns == value)
        {
          return;
        }

        if (acquisitionSettings != null)
        {
          // NumberOfColumns outside allowed range: throw exception
          if (value < acquisitionSettings.NumberOfColumnsRange[0] || value > acquisitionSettings.NumberOfColumnsRange[1])
          {
            throw new ArgumentOutOfRangeException("NumberOfColumns");
          }
        }

        CachedNumberOfColumns = value;

        // Same clamp as for rows. For example, with a maximum of 640, 600 columns and StartColumn
        // 100, the sum 700 exceeds 640, so StartColumn becomes 40.
        if (acquisitionSettings != null && CachedNumberOfColumns + StartColumn > acquisitionSettings.NumberOfColumnsRange[1])
        {
          StartColumn = acquisitionSettings.NumberOfColumnsRange[1] - CachedNumberOfColumns;
        }

        if (InSight != null && InSight.State != SolmetorInSightState.Online)
        {
          InSight.CogSocket.Acq.PutAcqSetting("NumberOfColumns", CachedNumberOfColumns);
        }

        SetPropertyEditorValue("NumberOfColumns", CachedNumberOfColumns);
        OnPropertyChanged("NumberOfColumns");
      }
    }

    /// <summary>
    /// Gets or sets NumberOfImageBuffers as a read-write property of the associated <see cref="SolmetorInSightAcqSettings"/> object.
    /// </summary>
    [Published()]
    public int NumberOfImageBuffers
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Unlike the other settings, this value is kept only in imageBufferCount.
        return imageBufferCount;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Stored as given, with no range check, device write, editor update or change
        // notification.
        imageBufferCount = value;
      }
    }

    /// <summary>
    /// Gets or sets Gain as a read-write property of the associated <see cref="SolmetorInSightAcqSettings"/> object.
    /// </summary>
    [Published()]
    public int Gain
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return CachedGain;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        ForceRefresh = false;

        if (CachedGain == value)
        {
          return;
        }

        if (acquisitionSettings != null)
        {
          if (value < acquisitionSettings.GainRange[0] || value > acquisitionSettings.GainRange[1])
          {
            throw new ArgumentOutOfRangeException("Gain");
          }
        }

        // The device is written before CachedGain is set, so if PutAcqSetting throws, the cached
        // gain keeps its previous value.
        if (InSight != null && InSight.State != SolmetorInSightState.Online)
        {
          InSight.CogSocket.Acq.PutAcqSetting("Gain", value);
        }

        CachedGain = value;

        SetPropertyEditorValue("Gain", CachedGain);
        OnPropertyChanged("Gain");
      }
    }

    /// <summary>
    /// Gets or sets Offset as a read-write property of the associated <see cref="SolmetorInSightAcqSettings"/> object.
    /// </summary>
    [Published()]
    public int Offset
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return CachedOffset;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        ForceRefresh = false;

        if (CachedOffset == value)
        {
          return;
        }

        if (acquisitionSettings != null)
        {
          // Offset is bounded inclusively by OffsetRange[0] and OffsetRange[1].
          if (value < acquisitionSettings.OffsetRange[0] || value > acquisitionSettings.OffsetRange[1])
          {
            throw new ArgumentOutOfRangeException("Offset");
          }
        }

        // As with Gain, the device write comes before the cache update.
        if (InSight != null && InSight.State != SolmetorInSightState.Online)
        {
          InSight.CogSocket.Acq.PutAcqSetting("Offset", value);
        }

        CachedOffset = value;

        SetPropertyEditorValue("Offset", CachedOffset);
        OnPropertyChanged("Offset");
      }
    }

    /// <summary>
    /// Gets or sets Orientation as a read-write property of the associated <see cref="SolmetorInSightAcqSettings"/> object.
    /// </summary>
    [Published()]
    public Orientation Orientation
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return CachedOrientation;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        ForceRefresh = false;

        if (CachedOrientation == value)
        {
          return;
        }

        if (acquisitionSettings != null)
        {
          // Allowed orientations are looked up by the enum's integer value written as a decimal
          // string, so a value whose underlying int is 2 must appear under the key "2".
          if (!acquisitionSettings.OrientationValues.ContainsKey(((int)value).ToString()))
          {
            throw new ArgumentException(SecureResourceLoader.DecryptString(4958), SecureResourceLoader.DecryptString(3706));
          }
        }

        if (InSight != null && InSight.State != SolmetorInSightState.Online)
        {
          // The enum is sent to the device as its integer value, not its name.
          InSight.CogSocket.Acq.PutAcqSetting(SecureResourceLoader.DecryptString(3680), (int)value);
        }

        CachedOrientation = value;

        SetPropertyEditorValue(SecureResourceLoader.DecryptString(3706), CachedOrientation);
        OnPropertyChanged(SecureResourceLoader.DecryptString(3706));
      }
    }

    /// <summary>
    /// Gets or sets StrobeStart as a read-write property of the associated <see cref="SolmetorInSightAcqSettings"/> object.
    /// </summary>
    [Published()]
    public StrobeStart StrobeStart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return CachedStrobeStart;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        ForceRefresh = false;

        if (CachedStrobeStart == value)
        {
          return;
        }

        if (acquisitionSettings != null)
        {
          // Same key lookup as Orientation, here against StrobeStartValues.
          if (!acquisitionSettings.StrobeStartValues.ContainsKey(((int)value).ToString()))
          {
            throw new ArgumentException(SecureResourceLoader.DecryptString(4958), "StrobeStart");
          }
        }

        if (InSight != null && InSight.State != SolmetorInSightState.Online)
        {
          InSight.CogSocket.Acq.PutAcqSetting("StrobeStart", (int)value);
        }

        CachedStrobeStart = value;

        SetPropertyEditorValue("StrobeStart", CachedStrobeStart);
        OnPropertyChanged("StrobeStart");
      }
    }

    /// <summary>
    /// Gets or sets StrobePolarity as a read-write property of the associated <see cref="SolmetorInSightAcqSettings"/> object.
    /// </summary>
    [Published()]
    public StrobePolarity StrobePolarity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return CachedStrobePolarity;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        ForceRefresh = false;

        if (CachedStrobePolarity == value)
        {
          return;
        }

        if (acquisitionSettings != null)
        {
          // Only High and Low pass, and this check runs only when acquisitionSettings is loaded;
          // any other value cast to the enum is rejected then.
          if (value != StrobePolarity.High && value != StrobePolarity.Low)
          {
            throw new ArgumentException(SecureResourceLoader.DecryptString(4958), "StrobePolarity");
          }
        }

        if (InSight != null && InSight.State != SolmetorInSightState.Online)
        {
          // The polarity is sent to the device as its integer value.
          InSight.CogSocket.Acq.PutAcqSetting("StrobePolarity", (int)value);
        }

        CachedStrobePolarity = value;

        SetPropertyEditorValue("StrobePolarity", CachedStrobePolarity);
        OnPropertyChanged("StrobePolarity");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDeviceComponentChanged(object e, ComponentEventArgs h)
    {
      // A changed component may gain or lose the precision IO event interface, so the binding is
      // recomputed from the whole register.
      BindPrecisionIOProvider();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDeviceComponentRemoved(object e, ComponentEventArgs h)
    {
      // Removing a component can leave zero providers or a single remaining one, so the binding is
      // recomputed here as well.
      BindPrecisionIOProvider();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BindPrecisionIOProvider()
    {
      // Collects every component in componentRegister that implements IPrecisionIOEventProvider.
      IApplicationComponent[] prioEventProvider = (IApplicationComponent[])FindComponentsOfType(componentRegister, typeof(IPrecisionIOEventProvider));

      // Binding needs exactly one candidate; with none or several, the provider is cleared instead
      // of picking one.
      if (prioEventProvider.Length != 1)
      {
        SetPrecisionIOProvider(null);
        return;
      }

      SetPrecisionIOProvider(prioEventProvider[0] as IPrecisionIOEventProvider);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdatePriorityEvent()
    {
      // For any of these three trigger modes, the priority event name is cleared first; the lookup
      // below still runs afterwards.
      if (TriggerMode == SecureResourceLoader.DecryptString(4988)
        || TriggerMode == SecureResourceLoader.DecryptString(2016)
        || TriggerMode == SecureResourceLoader.DecryptString(5004))
      {
        PrioEventName = string.Empty;
      }

      // The event is resolved from lastErrorMessage; when one is found, the method ends with
      // PrioEventName as left by the step above.
      PrioEvent = FindPrioEvent(lastErrorMessage);

      if (PrioEvent != null)
      {
        return;
      }

      // No matching event was found, so the name is cleared whatever the trigger mode.
      PrioEventName = string.Empty;

      // A null or empty TriggerMode falls back to the second of the three modes tested at the top
      // of this method.
      if (string.IsNullOrEmpty(TriggerMode))
      {
        TriggerMode = SecureResourceLoader.DecryptString(2016);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IPrecisionIOEventProvider GetPrecisionIOProvider()
    {
      // Returns the eventProvider field as stored, without searching the component register again.
      return eventProvider;
    }
  }
}
