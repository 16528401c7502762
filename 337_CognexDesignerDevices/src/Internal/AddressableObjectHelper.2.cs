namespace Cognex.Designer.Devices.Internal
{
    using System;
    using Cognex.Designer.Devices;

    /// <summary>
    /// Helper class for individual IAddressableObject single read and write operations.
    /// </summary>
    public class AddressableObjectHelper
    {
        /// <summary>
        /// The constructor is private because the class is used only through its static methods.
        /// </summary>
        private AddressableObjectHelper()
        {
        }

        /// <summary>
        /// Perform a device read using one or more <see cref="ReadParameter"/> instances.
        /// </summary>
        /// <param name="readParameters">
        /// The read parameters. 
        /// </param>
        /// <param name="addressableObject">
        /// The addressable object instance.
        /// </param>
        /// <returns>
        /// A <see cref="ReadWriteResult"/> array of read results.
        /// </returns>
        public static ReadWriteResult[] IndividualGroupRead(ReadParameter[] readParameters, IAddressableObject addressableObject)
        {
            // There is one result per parameter, in the same order, so results[i] always describes
            // readParameters[i].
            var results = new ReadWriteResult[readParameters.Length];
            for (var count = 0; count < readParameters.Length; count++)
            {
                try
                {
                    var readParameter = readParameters[count];
                    // The result is created with its path before the read, so a failing read still
                    // reports which path it concerned.
                    results[count] = new ReadWriteResult { Path = readParameter.Path };
                    results[count].Value = addressableObject.Read(readParameter);
                }
                catch (Exception exception)
                {
                    // A failure is recorded on that item and the loop continues, so one bad
                    // address does not abort the batch. Value stays unset for that item.
                    results[count].Exception = exception;
                }
            }

            return results;
        }

        /// <summary>
        /// Perform a device write using one or more <see cref="WriteParameter"/> instances.
        /// </summary>
        /// <param name="writeParameters">The write parameters.</param>
        /// <param name="addressableObject">Addressable object instance.</param>
        /// <returns>A <see cref="ReadWriteResult"/> array of write results.</returns>
        public static ReadWriteResult[] IndividualGroupWrite(WriteParameter[] writeParameters, IAddressableObject addressableObject)
        {
            var results = new ReadWriteResult[writeParameters.Length];
            for (var count = 0; count < writeParameters.Length; count++)
            {
                try
                {
                    var writeParameter = writeParameters[count];
                    results[count] = new ReadWriteResult { Path = writeParameter.Path };
                    // The write happens before Value is set, so Value holds the written value only
                    // when the write returned without throwing.
                    addressableObject.Write(writeParameter);
                    results[count].Value = writeParameter.Value;
                }
                catch (Exception exception)
                {
                    // As with reads, the exception is stored on that item and the remaining writes
                    // still run.
                    results[count].Exception = exception;
                }
            }

            return results;
        }
    }
}
