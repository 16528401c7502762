/*
 * Adapts a VisionPro priority event cause line to the Designer cause-line interfaces. Every
 * property reads or writes straight through to the wrapped object, converting the bank and
 * transition enums to and from EnumWrapper.
 */
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.VisionPro.Comm;

using EnumWrapper = Cognex.Designer.Devices.IO.Helpers.EnumWrapper;

namespace Cognex.Designer.VisionPro.CommCard.VProImplementation;

public class VProCauseLineWrapper(CogPrioEventCauseLine p) : VProChangingBaseWrapper(p), ICauseLine, ICommunicationCardLine {
  private readonly CogPrioEventCauseLine _object = p;

  public EnumWrapper DefaultBankSelection => new(CogPrioBankConstants.NoSelection);
  public EnumWrapper DefaultLineTransition => new(CogPrioLineTransitionConstants.Change1To0);

  public EnumWrapper LineBank {
    get => new(_object.LineBank);
    // The setter casts Value back to CogPrioBankConstants, so the wrapper passed in should be
    // built from that enum, as DefaultBankSelection is.
    set => _object.LineBank = (CogPrioBankConstants)value.Value;
  }

  public int LineNumber {
    get => _object.LineNumber;
    set => _object.LineNumber = value;
  }

  public EnumWrapper LineTransition {
    get => new(_object.LineTransition);
    set => _object.LineTransition = (CogPrioLineTransitionConstants)value.Value;
  }

  public bool Valid => _object.Valid;
  public string[] ValidationErrorMsg => _object.ValidationErrorMsg;
  public object WrappedObject => _object;
}
