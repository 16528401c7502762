namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// Interface supported by verification data objects.
    /// By using this interface, we hide all methods and
    /// properties which are meant to be used by implementing classes
    /// only. (This way, if a verification data object is serialized,
    /// the unneeded properties and methods are not included in the
    /// resultant XML document.)
    /// A CogVerificationData is made up of a CogRecord tree. We store
    /// all the implementation in the record, and use an ICogVerificationData
    /// object as the abstract base class of the object.
    /// This class is used internally when processing a CogVerificationData;
    /// users do not work this this class, but rather the CogVerificationData
    /// class itself.
    /// </summary>
    public interface ICogVerificationData
    {
        /// <summary>
        /// Get a reference to the CogRecord which contains the data
        /// for this CogVerificationData object.
        /// </summary>
        Cognex.VisionPro.ICogRecord Record
        {
            // Read-only: callers can change the contents of the record tree but cannot swap in
            // another root, so the data object and its record stay paired.
            get;
        }
    }
}
