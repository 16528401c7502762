namespace Cognex.Designer.Devices.Internal
{
    using System;

    /// <summary>
    /// A helper class for <see cref="IAddressableObject"/> implementations.
    /// </summary>
    public class AddressableObjectHelper
    {
        /// <summary>
        /// Private constructor.
        /// </summary>
        private AddressableObjectHelper()
        {
        }

        /// <summary>
        /// The default <see cref="IAddressableObject.GroupRead"/> implementation.
        /// </summary>
        /// <param name="readParameters">The read parameters.</param>
        /// <param name="addressableObject">The addressable object.</param>
        /// <returns>The read results.</returns>
        public static ReadWriteResult[] IndividualGroupRead(ReadParameter[] readParameters, IAddressableObject addressableObject)
        {

            // The result array always has one entry per parameter, in the same order, so callers
            // can match results to parameters by index.
            var result = new ReadWriteResult[readParameters.Length];

            for (var i = 0; i < readParameters.Length; i++)
            {
                // Each item gets its own try block, so a failing read is recorded on that item and
                // the remaining items are still read.
                try
                {
                    var readParameter = readParameters[i];

                    // The result is created before the read, so a failed read still reports its
                    // path alongside the exception.
                    result[i] = new ReadWriteResult
                    {
                        Path = readParameter.Path,
                    };

                    var value = addressableObject.Read(readParameter);

                    result[i].Value = value;
                }
                catch (Exception ex)
                {
                    result[i].Exception = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// The default <see cref="IAddressableObject.GroupWrite"/> implementation.
        /// </summary>
        /// <param name="writeParameters">The write parameters.</param>
        /// <param name="addressableObject">The addressable object.</param>
        /// <returns>The write results.</returns>
        public static ReadWriteResult[] IndividualGroupWrite(WriteParameter[] writeParameters, IAddressableObject addressableObject)
        {

            var result = new ReadWriteResult[writeParameters.Length];
            for (var i = 0; i < writeParameters.Length; i++)
            {
                try
                {
                    var writeParameter = writeParameters[i];

                    result[i] = new ReadWriteResult
                    {
                        Path = writeParameter.Path,
                    };

                    addressableObject.Write(writeParameter);

                    // The reported value is the one requested, and it is set only after Write
                    // returns without throwing.
                    result[i].Value = writeParameter.Value;
                }
                catch (Exception ex)
                {
                    result[i].Exception = ex;
                }
            }

            return result;
        }
    }
}
