/*
 * Numeric error codes, split into a general block and a second block that starts 4096 higher.
 */
using System;

namespace Cognex.Telvaren.Exceptions
{
    // Enum error codes
    public enum TelvarenErrorNumbers
    {
        /// <summary>
        /// Values count up by one from here; FileNotFoundException skips three, so -2147221501
        /// through -2147221499 carry no name.
        /// </summary>
        CommunicationException = -2147221504,
        InvalidLogonException = -2147221503,
        AlreadyConnectedException = -2147221502,
        FileNotFoundException = -2147221498,
        FileOperationFailedException = -2147221497,
        NotConnectedException = -2147221496,

        // Eye specific error codes
        InvalidAddressException = -2147217408,
        /// <summary>
        /// Continues one above InvalidAddressException at -2147217408, which is -2147221504 + 4096;
        /// members then rise by one.
        /// </summary>
        SerializationTypeException = -2147217407,
        ConfigurationException = -2147217406,
        CommandFailedException = -2147217405,
        ServiceNotSupportedException = -2147217404,
        SystemNotRecognizedException = -2147217403,
        USBDriveNotFoundException = -2147217402,
        LimitExceededException = -2147217401,
        SymbolicTagNotFoundException = -2147217400,
        OperationCanceledException = -2147217399,
    }
}
