using System.ComponentModel;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels;

/// <summary>
/// A view model for a cause line.
/// </summary>
public class CauseEventViewModel : EventViewModel<ICauseLine> {
  /// <summary>
  /// Creates a new instance of <see cref="CauseEventViewModel"/>.
  /// </summary>
    public CauseEventViewModel(IPrecisionIOItemCreatorStategy strategy, ICauseLine causeLine) : base(strategy, causeLine) {
    /* left blank */
  }

  /// <summary>
  /// Gets or sets the line transition.
  /// </summary>
  public EnumWrapper LineTransition {
    get => _config.LineTransition;
    set {
      // The value goes straight into the line configuration and the notification is raised every
      // time, even when the value is unchanged.
      _config.LineTransition = value;
      OnPropertyChanged(() => LineTransition);
    }
  }

  /// <summary>
  /// Gets or sets the line output bank.
  /// </summary>
  public EnumWrapper Bank {
    get => _config.LineBank;
    set {
      _config.LineBank = value;
      OnPropertyChanged(() => Bank);
    }
  }

  /// <summary>
  /// Gets or sets the integer index of the the line being triggered.
  /// </summary>
  public int LineNumber {
    get => _config.LineNumber;
    set {
      _config.LineNumber = value;
      // The cast makes the lambda return a boxed object rather than an int.
      OnPropertyChanged(() => (object)LineNumber);
    }
  }
}
