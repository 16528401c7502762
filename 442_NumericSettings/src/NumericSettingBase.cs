/*
 * Exposes a numeric setting whose Value reads and writes b3F4FbRkB0.LocalValue, takes Min and Max
 * from a range each subclass supplies, and turns one source property change into two
 * notifications; it also declares an interface for asking to switch to raw mode.
 */
namespace NumericSettings
{
    using B8s3dBapoEpeb5DUYE;
    using mr13N8Ucop0ow9PTH9;
    using Cognex.InSight.Remoting.Serialization;
    using Cognex.InSight.Runtime.ViewModels;
    using Cognex.Mvvm;
    using Cognex.Tuna.Common;

    using System;
    using System.ComponentModel;

internal abstract class NumericSettingBase<T> : A3LVrA3sN0bJLrNA7c<T, AcqPropertyViewModel<T>>, INumericSetting<T>, ISetting<T>, INotifyPropertyChanged where T : IComparable<T>
{
    /// <summary>
    /// Min and Max call this on every read, so a range that changes shows up at once.
    /// </summary>
    protected abstract InclusiveRange<T> GetRange();

    void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // When the watched source property changes, two dependent properties are announced to
      // listeners.
      if (e.PropertyName == WZoJxP26O9aCgqHVwD.rBRlPnaB17(2834))
      {
        OnPropertyChanged(WZoJxP26O9aCgqHVwD.rBRlPnaB17(2848));
        OnPropertyChanged(WZoJxP26O9aCgqHVwD.rBRlPnaB17(2858));
      }
    }

    public override T Value
    {
      get
      {
        return b3F4FbRkB0.LocalValue;
      }

      set
      {
        b3F4FbRkB0.LocalValue = value;
      }
    }

    public T Max
    {
      get
      {
        return GetRange().Maximum;
      }
    }

    public T Min
    {
      get
      {
        return GetRange().Minimum;
      }
    }

    public override void Dispose()
    {
      // The handler is then removed from b3F4FbRkB0, so the source's event no longer keeps this
      // object reachable.
      base.Dispose();
      ((BasePropertyChanged)b3F4FbRkB0).PropertyChanged -= new PropertyChangedEventHandler(OnSourcePropertyChanged);
    }
}
}

namespace Cognex.InSight.Runtime.Wpf.Tuna
{
    using System;

public interface ISwitchToRaw
{
   
   event EventHandler SwitchModeRequested;
   
   bool SwitchToRaw {get; }
}
}
