using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.VisionPro.CommCard.VProImplementation;
using Cognex.VisionPro.Comm;
using Cognex.VisionPro.Comm.Implementation.Internal;

namespace Cognex.Designer.VisionPro.CommCard.VProImplementation
{
    /// <summary>
    /// Represents a Cause line in the underlying hardware.
    /// </summary>
    public class VProCauseLineWrapper :
        VProChangingBaseWrapper,
        ICauseLine,
        ICommunicationCardLine
    {
        /// <summary>
        /// The same object is passed to the base class, so base change tracking and this wrapper
        /// see one underlying cause line.
        /// </summary>
        private readonly CogPrioEventCauseLine wrappedCauseLine;

        #region Constructor

        /// <summary>
        /// The wrapper holds the line by reference and copies nothing, so edits through it go
        /// straight to the card's event configuration.
        /// </summary>
        public VProCauseLineWrapper(CogPrioEventCauseLine p)
            : base(p)
        {
            wrappedCauseLine = p;
        }

        #endregion

        #region Interface implementation

        /// <summary>
        /// Gets the default bank to write command responses on the card.
        /// </summary>
        public EnumWrapper DefaultBankSelection =>
            new EnumWrapper(CogPrioBankConstants.A);

        /// <summary>
        /// Gets the default line transition that is valid on the card.
        /// </summary>
        public EnumWrapper DefaultLineTransition =>
            new EnumWrapper((CogPrioLineTransitionConstants)3);

        /// <summary>
        /// Gets or sets Bank property value.
        /// </summary>
        public EnumWrapper LineBank
        {
            get => new EnumWrapper(wrappedCauseLine.LineBank);
            // The enum value is cast back without a range check, so a value outside the bank enum
            // is stored as is and surfaces only through validation.
            set => wrappedCauseLine.LineBank = (CogPrioBankConstants)value.Value;
        }

        /// <summary>
        /// Gets or sets LineNumber property value.
        /// </summary>
        public int LineNumber
        {
            get => wrappedCauseLine.LineNumber;
            // Line numbers are not range-checked here; out-of-range values are reported by Valid
            // and ValidationErrorMsg rather than rejected on set.
            set => wrappedCauseLine.LineNumber = value;
        }

        /// <summary>
        /// Gets or sets LineTransition property value.
        /// </summary>
        public EnumWrapper LineTransition
        {
            get => new EnumWrapper(wrappedCauseLine.LineTransition);
            // Like the bank setter, the raw enum value is cast straight through with no check.
            set => wrappedCauseLine.LineTransition = (CogPrioLineTransitionConstants)value.Value;
        }

        /// <summary>
        /// Validates that the configuration is valid.
        /// </summary>
        public bool Valid => ((CogPrioEventConfigObjectBase)wrappedCauseLine).Valid;

        /// <summary>
        /// Gets the string that lists why this object is invalid.
        /// </summary>
        public string[] ValidationErrorMsg => ((CogPrioEventConfigObjectBase)wrappedCauseLine).ValidationErrorMsg;

        /// <summary>
        /// Returns the underlying object.
        /// </summary>
        public object WrappedObject => wrappedCauseLine;

        #endregion
    }
}
