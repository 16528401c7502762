using System;
using System.Linq.Expressions;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels;

/// <summary>
/// Controller for WaitEventBlockEditor signalViewModels
/// </summary>
public class NdmSignalViewModel : EventViewModel<ICauseNdm> {
  /// <summary>
  /// Creates a new instance of <see cref="NdmSignalViewModel"/>.
  /// </summary>
  public NdmSignalViewModel(IPrecisionIOItemCreatorStategy strategy, ICauseNdm causeNdm) : base(strategy, causeNdm) {
      /* left blank */
  }

  /// <summary>
  /// Selected Signal Type
  /// </summary>
  public EnumWrapper SelectedSignalType {
    get => _config.Signal;
    set {
      _config.Signal = value;
      OnPropertyChanged(() => SelectedSignalType);
    }
  }

  /// <summary>
  /// Signal Reference
  /// </summary>
  public int BitOffset {
    get => _config.SignalIndex;
    set {
      // No range check is done here. Any bad index surfaces only through the configuration's Valid
      // flag.
      _config.SignalIndex = value;
      OnPropertyChanged(() => (object)BitOffset);
    }
  }

  /// <summary>
  /// Gets or Sets if the <see cref="NdmTransition"/> should be a rising edge.
  /// </summary>
  public NdmTransition EdgeTransition {
    // The configuration stores the edge as a bool. Any value other than RisingEdge is written as
    // false and reads back as FallingEdge.
    get => _config.RisingEdge ? NdmTransition.RisingEdge : NdmTransition.FallingEdge;
    set {
      _config.RisingEdge = value == NdmTransition.RisingEdge;
      OnPropertyChanged(() => (NdmTransition)EdgeTransition);
    }
  }
}
