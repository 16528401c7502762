using System;
using System.Collections.Generic;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;

using NLog;

namespace Cognex.Designer.Implementation.Tags
{
    /// <summary>
    ///     Represents persistent tag database for singular tag values that are stored inside json files.
    /// </summary>
    internal class PersistentTagDB
    {
        #region SQL strings

        private static readonly ILargeObjectConverter LargeObjectConverter = LargeObjectConverters.DefaultConverter;

        private readonly IQuery mQueryString;
        private readonly IQuery mUpdateString;
        private readonly ITableProxy mTable;
        private readonly List<string> mExistingTags;
        private readonly Object mMutex;

        private static readonly Logger Logger = SystemLog.GetLogger(nameof(Cognex) + "." + nameof(Designer) + "." +
            nameof(Implementation) + "." + nameof(Tags) + "." + nameof(PersistentTagDB));

        #endregion

        #region Public methods

        /// <summary>
        ///     Tries to get value for requested tag in known cached types
        /// </summary>
        /// <param name="key"> tag name</param>
        /// <param name="expectedReturnType"> expected return type </param>
        /// <param name="value"> tag value</param>
        /// <returns>True if the tag exists.</returns>
        public Boolean TryGetValue(String key, Type expectedReturnType, out object value)
        {
            DataRow[] dr;
            // A missing or unsupported type falls back to object, so the unmarshaler never sees a
            // null type from this path.
            if (expectedReturnType == null || expectedReturnType == typeof(UnsupportedType))
                expectedReturnType = typeof(object);

            dr = (DataRow[])mQueryString.ExecuteQuery(new object[] { key });
            // No row means the tag was never written, and that is the only case that returns
            // false.
            if (dr.Length == 0)
            {
                value = null;
                return false;
            }
            try
            {
                // A value that exists but cannot be converted still returns true with a null
                // value, so callers cannot tell it apart from a stored null by the result.
                value = ObjectUnmarshaler(expectedReturnType, dr[0][1]);
            }
            catch (Exception e)
            {
                Logger.ErrorException(Properties.Resources.RS_TAG_ERR_UNMARSHAL + key, e);
                value = null;
            }
            return true;
        }

        /// <summary>
        ///     Updates value for tags in cache and database
        /// </summary>
        /// <param name="tagName"> tag name</param>
        /// <param name="value"> tag value</param>
        public void UpdateValue(String tagName, object value)
        {
            try
            {
                // Marshaling runs before the lock, so serialization cost does not hold up other
                // writers.
                Object eValue = ObjectMarshaler(value);

                lock (mMutex)
                {
                    while(true)
                    {
                        // The check and the write stay under one lock, so two callers cannot both
                        // append the same new tag.
                        if (!mExistingTags.Contains(tagName))
                        {                           
                            mTable.Append(tagName, eValue);
                            // The cache is reloaded from the table after an append, so the next
                            // write to this tag becomes an update.
                            GetExistingTags();
                            break;
                        }
                        mTable.Update(tagName, eValue);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so a failed write leaves the old stored value
                // and the caller is not told.
                Logger.ErrorException(Properties.Resources.RS_TAG_ERR_UPDATE + tagName, ex);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        ///     Returns all existing tags from table
        /// </summary>
        void GetExistingTags()
        {
            DataRow[] dr = mUpdateString.ExecuteQuery();

            // Clearing before the refill makes the cache mirror the table exactly, dropping names
            // that are no longer present.
            mExistingTags.Clear();

            for (var i = 0; i < dr.Length; ++i)
                mExistingTags.Add(Convert.ToString(dr[i][0]));
        }

        /// <summary>
        ///     Converts a tag value to an object that can be inserted into the database. 
        /// </summary>
        private static string ObjectMarshaler(Object value)
        {
            // A null value is stored as null, which reads back as null for reference types and
            // throws for value types.
            if (value == null)
                return null;

            if (LargeObjectConverter.CanConvert(value.GetType()))
            {
                var bytes = LargeObjectConverter.ToByteArray(value);
                return Cognex.Designer.Core.Internal.Serialization.ObjectSerialization.Serialize((object)bytes);
            }

            return Cognex.Designer.Core.Internal.Serialization.ObjectSerialization.Serialize(value);
        }

        /// <summary>
        ///     Unmarshals a tag value to an object and converts the type.
        /// </summary>
        /// <param name="returnType">The type to convert the value to. Throws an exception if null.</param>
        /// <param name="value">The value to unmarshal.</param>
        /// <exception cref="ArgumentNullException">When returnType is null.</exception>
        /// <returns>An object, serialized into the desired type.</returns>
        private static Object ObjectUnmarshaler(Type returnType, Object value)
        {
            if (returnType == null)
                throw new ArgumentNullException(nameof(returnType));

            // A value type cannot hold null, so a missing or DBNull value for one is an error
            // rather than a null result.
            if (returnType.IsValueType && (value == null || Convert.IsDBNull(value)))
                throw new ArgumentNullException(nameof(value), returnType.FullName);

            if (value == null || Convert.IsDBNull(value))
                return null;

            string svalue = Convert.ToString(value);
            List<Exception> exceptions = new List<Exception>();

            // Large objects are written as a serialized byte array, so they must be read back
            // through the same converter before the general attempts.
            if (LargeObjectConverter.CanConvert(returnType))
            {
                try 
                {
                    byte[] bytes = Cognex.Designer.Core.Internal.Serialization.ObjectSerialization.Deserialize<byte[]>(svalue);
                    return LargeObjectConverter.ToObject(returnType, bytes);
                }
                catch(Exception ex)
                {
                    exceptions.Add(ex);
                }
            }

            // If the value stored in the column looks like serialized value, we have to to a proper deserialization.
            try
            {
                return Cognex.Designer.Core.Internal.Serialization.ObjectSerialization.Deserialize(returnType, svalue);
            }
            catch (Exception ex)
            {
                exceptions.Add(ex);
            }

            // Fallback to the object deserializer, this would be a sub-type serialized for a base-type (e.g. double for IScalar) 
            try
            {
                object obj = Cognex.Designer.Core.Internal.Serialization.ObjectSerialization.Deserialize<object>(svalue);
                // Handles a stored sub-type read as its base type, such as a double requested as
                // IScalar, by converting after an untyped deserialize.
                return ConvertEx.ChangeType(obj, returnType, null, false);
            }
            catch (Exception ex)
            {
                exceptions.Add(ex);
            }

            // Some other cases where we cannot round-trip accurately. These are not expected to roundtrip but might as well implement for consistency.
            try
            {
                // No deserialization, just cast the return value, for string or implementation of IConvertible
                return ConvertEx.ChangeType(value, returnType, null, false);
            }
            catch (Exception ex)
            {
                exceptions.Add(ex);
            }

            // Reached only when every attempt failed, and the inner exceptions keep each failure
            // in the order it was tried.
            throw new AggregateException(string.Format(Designer.Implementation.Properties.Resources.RS_CANNOT_EXTRACT_PERS_TAG, returnType.FullName), exceptions);
        }
        #endregion

        /// <summary>
        /// Check if table is correct for this database
        /// </summary>
        /// <param name="proxy">Checked table</param>
        /// <returns>Reult of check</returns>
        private static bool IsTableApplicableForDatabase(ITableProxy proxy) =>
            proxy.Name == Designer.Implementation.Properties.Resources.RS_PERS_TAG_TABLE_NAME;
    }
}
