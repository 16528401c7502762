/*
 * Stores values under string keys in a database table with a key column and a value column, both
 * strings, and creates that table when the database lacks it. The constructor prepares three
 * queries (insert, select by key, select all keys) and loads the existing keys into an in-memory
 * list. SetValue serializes the value, then appends a row or updates the existing one depending on
 * whether that list holds the key. TryGetValue reads the row for the key through the select query
 * and converts the stored text back to the requested type, first by deserializing it and then by
 * converting the raw value.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.Implementation
{
    /// <summary>
    /// Exported through System.Composition, so the runtime database provider is imported when the
    /// constructor runs.
    /// </summary>
    [Export(typeof(IPersistentTableStorage))]
    class PersistentTagDB : IPersistentTableStorage
    {
        readonly Query _insertQuery;
        readonly Query _selectQuery;
        readonly Query _keysQuery;
        readonly ITableProxy _table;
        /// <summary>
        /// Keys that this instance knows are in the table; it decides between Append and Update, is
        /// filled by UpdateKeysInfo and is changed only under _syncRoot.
        /// </summary>
        readonly List<string> _keyDB = new List<string>();
        readonly object _syncRoot = new object();
        /// <summary>
        /// Shared by every instance; SavingValue uses it to wrap large objects and GettingValue
        /// uses it to unwrap them.
        /// </summary>
        static readonly ILargeObjectConverter LargeObjectConverter = LargeObjectConverters.DefaultConverter;
        static readonly ILogger Log = LogManager.GetLogger("PersistentTagDB");


        /// <summary>
        /// The table must exist before _table is looked up, and the queries must be initialized
        /// before UpdateKeysInfo runs _keysQuery.
        /// </summary>
        [ImportingConstructor]
        public PersistentTagDB(IRuntimeDatabaseProvider runtimeProvider)
        {
            // Check tags table exist in database.
            if (!runtimeProvider.Database.AvailableTables.Contains(Constants.PersistenceTagTableName))
            {
                // tag table doesn't exist need to create a table.
                runtimeProvider.Database.CreateTable(Constants.PersistenceTagTableName, new[]
                    {
                        new DataColumn(Constants.PersistenceTagTableKeyColumnName, typeof(string)),
                        new DataColumn(Constants.PersistenceTagTableValueColumnName, typeof(string))
                    });
            }

            // get tag table
            _table = runtimeProvider.Database.CurrentTables.FirstOrDefault(t => t.Name == Constants.PersistenceTagTableName);

            // add query to Database Table for verify/select/insert from persistence tag table
            _insertQuery = new Query(null)
            {
                Name = "PersistentTagAppendQuery",
                QueryText = "INSERT INTO [PersistentTags] ([Key], [Value]) values ( ? , ? ) ",
                SelectedTable = Constants.PersistenceTagTableName,
                Database = runtimeProvider.Database
            };
            _insertQuery.Initialize();

            Query updateQuery = new Query(null);
            updateQuery.Name = "PersistentTagSelectQuery";
            // The key is bound through the single "Key" parameter declared below, matching the one
            // "?" placeholder.
            updateQuery.QueryText = "SELECT [Key], [Value] FROM [PersistentTags] " + "where [Key] = ? ";
            updateQuery.SelectedTable = Constants.PersistenceTagTableName;
            updateQuery.QueryParameters = new[]
            {
                new QueryParameter("Key",typeof(string))
            };
            updateQuery.Database = runtimeProvider.Database;
            _selectQuery = updateQuery;
            _selectQuery.Initialize();

            _keysQuery = new Query(null)
            {
                Name = "PersistentTagKeysQuery",
                QueryText = "SELECT [Key] FROM [PersistentTags] ",
                SelectedTable = Constants.PersistenceTagTableName,
                Database = runtimeProvider.Database
            };
            _keysQuery.Initialize();

            // run query 
            UpdateKeysInfo();
        }

        /// <summary>
        /// Failures in serializing or writing are logged and not rethrown, so the caller cannot
        /// tell whether the value was stored.
        /// </summary>
        public void SetValue(string key, object value)
        {
            try
            {
                // Serializing happens before taking the lock, so only the list check and the table
                // write are serialized between threads.
                var saveValue = SavingValue(value);

                lock (_syncRoot)
                {
                    if (!_keyDB.Contains(key))
                    {
                        // The key is recorded only after Append returns; if Append throws, the
                        // next call for the same key tries Append again.
                        _table.Append(key, saveValue);
                        _keyDB.Add(key);
                    }
                    else
                    {
                        _table.Update(key, saveValue);
                    }
                }
            }
            catch (Exception e)
            {
                Log.ErrorException("Save tag value process fail: " + key, e);
            }
        }

        /// <summary>
        /// to test set tag
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        internal void SetValueForTest(string key, object value)
        {
            // Stores the value as given without SavingValue, and exceptions are not caught here.
            lock (_syncRoot)
            {
                if (!_keyDB.Contains(key))
                {
                    _table.Append(key, value);
                    _keyDB.Add(key);
                }
                else
                {
                    _table.Update(key, value);
                }
            }
        }

        public bool TryGetValue(string key, Type expectedReturnType, out object value)
        {
            // Treating a missing or unsupported type as object lets GettingValue return whatever
            // the stored text deserializes to.
            if ((expectedReturnType == null) || (expectedReturnType == typeof(UnsupportedType)))
            {
                expectedReturnType = typeof(object);
            }

            // The key is passed as a query parameter instead of being put into the statement.
            var result = _selectQuery.ExecuteQuery(key);

            try
            {
                // Column 1 is Value, following the SELECT order; if several rows share the key,
                // only the first is read.
                if (result.Length != 0)
                {
                    value= GettingValue(expectedReturnType, result[0][1]);
                    return true;
                }
                else
                {
                    value = null;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Conversion failures, including the AggregateException from GettingValue, end
                // here as a false result with value set to null.
                Log.ErrorException("Get tag value process fail: " + key, ex);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// get key table
        /// </summary>
        private void UpdateKeysInfo()
        {
            // Clears and reloads the whole key list from the table; the result is cast to
            // DataRow[].
            object data = _keysQuery.ExecuteQuery();
            _keyDB.Clear();
            var dataRowArray = (DataRow[])data;

            for (var index = 0; index < dataRowArray.Length; index++)
            {
                DataRow rowa = dataRowArray[index];
                // Convert.ToString turns a null key into an empty string.
                _keyDB.Add(Convert.ToString(rowa[0]));
            }
        }

        /// <summary>
        /// save validity value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SavingValue(object value)
        {
            // A null value is stored as null; reading it back gives null for reference types and
            // an exception for value types.
            if(value== null)
            {
                return null;
            }

            // Large objects are stored as a serialized LargeObjectValue that holds the runtime
            // type and the converter's bytes, which GettingValue turns back into an object.
            if (LargeObjectConverter.CanConvert(value.GetType()))
            {
                var v = new LargeObjectValue();
                v.DataType = value.GetType();
                v.Data = (byte[])LargeObjectConverter.ToByteArray(value);
                return (string)ObjectSerialization.Serialize(v);
            }

            return ObjectSerialization.Serialize(value);
        }

        /// <summary>
        /// get the validity value
        /// </summary>
        /// <param name="expectedReturnType"></param>
        /// <param name="tempValue"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private static object GettingValue(Type expectedReturnType, object tempValue)
        {
            // Collects the failures of both conversion attempts so that the final exception
            // reports both of them.
            var errorCollection = new List<Exception>();

            // A stored null cannot become a value type: with int expected, this throws, and
            // TryGetValue returns false.
            if (tempValue == null)
            {
                if (expectedReturnType.IsValueType)
                {
                    throw new ArgumentNullException("The stored value is null.", expectedReturnType.FullName);
                }

                return null;
            }
            // DBNull from the database follows the same rule as a plain null.
            if (DBNull.Value.Equals(tempValue))
            {
                if (expectedReturnType.IsValueType)
                {
                    throw new ArgumentNullException("The stored value is null.", expectedReturnType.FullName);
                }

                return null;
            }

            string tempStr = Convert.ToString(tempValue);

            try
            {
                // First attempt: treat the stored text as serialized data written by SavingValue.
                var deserializedValue = ObjectSerialization.Deserialize<object>(tempStr);

                // Only a LargeObjectValue whose recorded type the converter still supports is
                // turned back into the object.
                if (deserializedValue is LargeObjectValue lovalue && LargeObjectConverter.CanConvert(lovalue.DataType))
                {
                    deserializedValue = LargeObjectConverter.ToObject(lovalue.DataType, lovalue.Data);
                }

                return deserializedValue.ChangeType(expectedReturnType, null, false);
            }
            catch (Exception ex)
            {
                errorCollection.Add(ex);
            }

            // Second attempt: convert the raw stored value directly, for text that was not written
            // through SavingValue, such as values from SetValueForTest.
            try
            {
                return tempValue.ChangeType(expectedReturnType, null, false);
            }
            catch (Exception ex)
            {
                errorCollection.Add(ex);
                // Both errors are raised together in one AggregateException.
                throw new AggregateException("Cannot convert the stored value to type " + expectedReturnType.FullName, errorCollection);
            }
        }
    }
}
