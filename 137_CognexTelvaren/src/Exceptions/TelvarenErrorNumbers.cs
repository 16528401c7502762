/*
 * Assigns fixed 32-bit error numbers to Telvaren exception kinds. unchecked lets values above
 * int.MaxValue be stored as negative ints; for example, 0x80040000 becomes -2147221504. The values
 * form two runs: 0x80040000 to 0x80040008 with 3 to 5 absent, and 0x80041000 to 0x80041009.
 */
namespace Cognex.Telvaren.Exceptions
{
  public enum TelvarenErrorNumbers
  {
    #region Exceptions
    CommunicationException = unchecked((int)(0x80040000)),
    InvalidLogonException = unchecked((int)(0x80040001)),
    AlreadyConnectedException = unchecked((int)(0x80040002)),
    FileNotFoundException = unchecked((int)(0x80040006)),
    FileOperationFailedException = unchecked((int)(0x80040007)),
    NotConnectedException = unchecked((int)(0x80040008)),
    InvalidAddressException = unchecked((int)(0x80041000)),
    SerializationTypeException = unchecked((int)(0x80041001)),
    ConfigurationException = unchecked((int)(0x80041002)),
    CommandFailedException = unchecked((int)(0x80041003)),
    ServiceNotSupportedException = unchecked((int)(0x80041004)),
    SystemNotRecognizedException = unchecked((int)(0x80041005)),
    USBDriveNotFoundException = unchecked((int)(0x80041006)),
    LimitExceededException = unchecked((int)(0x80041007)),
    SymbolicTagNotFoundException = unchecked((int)(0x80041008)),
    OperationCanceledException = unchecked((int)(0x80041009))
    #endregion
  }
}
