/*
 * Keeps key/value tags in a runtime database table named PersistentTag, with string Key and Value
 * columns, and creates the table on construction if it is absent. Writes serialize the value,
 * wrapping types the large-object converter supports in a LargeObjectValue byte payload. They then
 * update or append a row, depending on an in-memory list of known keys loaded at construction.
 * Reads run a parameterized query for each key and turn the stored text back into the requested
 * type. Both writers guard the key list and table writes with one lock.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Implementation
{
	[Export(typeof(IPersistentTableStorage))]
	internal class PersistentTagDB : IPersistentTableStorage
	{
		[ImportingConstructor]
		public PersistentTagDB(IRuntimeDatabaseProvider runtimeProvider)
		{
			this._existingIds = new List<string>();
			this._tableLock = new object();
			// The table is created only when missing, so rows already stored survive a restart.
			if (!runtimeProvider.Database.AvailableTables.Contains("PersistentTag"))
			{
				runtimeProvider.Database.CreateTable("PersistentTag", new DataColumn[]
				{
					new DataColumn("Key", typeof(string)),
					new DataColumn("Value", typeof(string))
				});
			}
			// Writes go through this table proxy, while reads go through the two queries built
			// below; both are prepared once here and reused on every call.
			this._tagTable = runtimeProvider.Database.CurrentTables.FirstOrDefault((ITableProxy t) => t.Name == "PersistentTag");
			this._queryGetAllIds = new Query(null)
			{
				Name = "FetchAllIds",
				QueryText = "SELECT Key FROM PersistentTag",
				SelectedTable = "PersistentTag",
				Database = runtimeProvider.Database
			};
			this._queryGetAllIds.Initialize();
			this._queryGetValue = new Query(null)
			{
				Name = "GetValue",
				QueryText = "SELECT Key, Value FROM PersistentTag WHERE Key = :key",
				SelectedTable = "PersistentTag",
				QueryParameters = new QueryParameter[]
				{
					new QueryParameter("key", typeof(string))
				},
				Database = runtimeProvider.Database
			};
			this._queryGetValue.Initialize();
			// Preloading the stored keys makes the first SetValue on an existing key update its
			// row instead of appending a second row with the same Key.
			this.FetchAllIds();
		}

		public void SetValue(string key, object value)
		{
			try
			{
				// Serialization runs outside the lock; a null value serializes to null and is
				// stored as a null Value.
				string serializedValue = PersistentTagDB.Serialize(value);
				object tableLock = this._tableLock;
				lock (tableLock)
				{
					// Update versus append is decided from the key list, not by querying the
					// table, so the list must match the table; a key is added only after Append
					// returns without throwing.
					if (this._existingIds.Contains(key))
					{
						this._tagTable.Update(key, new object[]
						{
							serializedValue
						});
					}
					else
					{
						this._tagTable.Append(new object[]
						{
							key,
							serializedValue
						});
						this._existingIds.Add(key);
					}
				}
			}
			catch (Exception exception)
			{
				// Any failure is logged and swallowed, so the caller gets no signal that the write
				// did not happen.
				PersistentTagDB.Log.ErrorException("Error setting persistent tag value: " + key, exception);
			}
		}

		/// <summary>
		/// Uses the same update-or-append logic as SetValue, but stores the value as given, without
		/// serializing it, and lets exceptions propagate.
		/// </summary>
		internal void SetValueForTest(string key, object value)
		{
			object tableLock = this._tableLock;
			lock (tableLock)
			{
				if (this._existingIds.Contains(key))
				{
					this._tagTable.Update(key, new object[]
					{
						value
					});
				}
				else
				{
					this._tagTable.Append(new object[]
					{
						key,
						value
					});
					this._existingIds.Add(key);
				}
			}
		}

		public bool TryGetValue(string key, Type expectedReturnType, out object value)
		{
			// A null or UnsupportedType request falls back to object, so the caller gets whatever
			// deserialization produces.
			if (expectedReturnType == null || expectedReturnType == typeof(UnsupportedType))
			{
				expectedReturnType = typeof(object);
			}
			// Each read queries the database directly; the key list is not consulted.
			DataRow[] array = this._queryGetValue.ExecuteQuery(new object[]
			{
				key
			});
			if (array.Length > 0)
			{
				try
				{
					// Index 1 is Value in "SELECT Key, Value"; only the first matching row is
					// used.
					value = PersistentTagDB.ToObject(expectedReturnType, array[0][1]);
				}
				catch (Exception exception)
				{
					PersistentTagDB.Log.ErrorException("Error getting persistent tag value: " + key, exception);
					value = null;
					return false;
				}
				return true;
			}
			value = null;
			return false;
		}

		private static object ToObject(Type expectedDataType, object valueFromDb)
		{
			// A stored null becomes null for reference types; for value types it throws, so
			// TryGetValue returns false. For example, asking for int when Value is null gives
			// false.
			if (valueFromDb == null || Convert.IsDBNull(valueFromDb))
			{
				if (!expectedDataType.IsValueType)
				{
					return null;
				}
				throw new ArgumentNullException("valueFromDb", expectedDataType.FullName);
			}
			string text = Convert.ToString(valueFromDb);
			List<Exception> list = new List<Exception>();
			try
			{
				// The first attempt deserializes the text, rebuilds a LargeObjectValue into its
				// recorded type when the converter supports it, then converts the result to the
				// expected type.
				object obj = ObjectSerialization.Deserialize<object>(text);
				LargeObjectValue largeObjectValue = obj as LargeObjectValue;
				if (largeObjectValue != null)
				{
					if (PersistentTagDB._largeObjectConverter.CanConvert(largeObjectValue.DataType))
					{
						obj = PersistentTagDB._largeObjectConverter.ToObject(largeObjectValue.DataType, largeObjectValue.Data);
					}
				}
				return ConvertEx.ChangeType(obj, expectedDataType, (IFormatProvider)null, false);
			}
			catch (Exception item)
			{
				list.Add(item);
			}
			try
			{
				// The fallback converts the raw column value directly, which covers text not
				// written by ObjectSerialization.
				return ConvertEx.ChangeType(valueFromDb, expectedDataType, (IFormatProvider)null, false);
			}
			catch (Exception item2)
			{
				list.Add(item2);
			}
			// Reached only when both attempts fail; both exceptions are attached.
			throw new AggregateException("Unable to convert persistent tag from database to: " + expectedDataType.FullName, list);
		}

		private void FetchAllIds()
		{
			DataRow[] array = this._queryGetAllIds.ExecuteQuery(new object[0]);
			// The list is cleared first so a repeated call does not duplicate keys.
			this._existingIds.Clear();
			int i = 0;
			while (i < array.Length)
			{
				DataRow value = array[i];
				this._existingIds.Add(Convert.ToString(value[0]));
				i++;
			}
		}

		private static string Serialize(object obj)
		{
			if (obj == null)
			{
				return null;
			}
			// The runtime type is recorded with the bytes so that ToObject can ask the converter
			// to rebuild the same type.
			if (PersistentTagDB._largeObjectConverter.CanConvert(obj.GetType()))
			{
				return ObjectSerialization.Serialize(new LargeObjectValue
				{
					DataType = obj.GetType(),
					Data = PersistentTagDB._largeObjectConverter.ToByteArray(obj)
				});
			}
			return ObjectSerialization.Serialize(obj);
		}

		private static readonly ILargeObjectConverter _largeObjectConverter = LargeObjectConverters.DefaultConverter;

		private static readonly ILogger Log = LogManager.GetLogger("Cognex.Designer.VisionPro.Implementation.PersistentTagDB");

		private readonly Query _queryGetAllIds;

		private readonly Query _queryGetValue;

		private readonly ITableProxy _tagTable;

		private readonly List<string> _existingIds;

		private readonly object _tableLock;
	}
}
