/*
 * Copies the stored values of persistent memory tags into persistent table storage after a project
 * has loaded. The post-load upgrade builds one parameterized query on the runtime database and
 * selects persistent tags whose data type is neither a value type nor string, in address order.
 * For each tag it looks up the tag's row by name, turns the stored text into an object of the
 * tag's type and writes it to storage under the tag's name. Tags without a usable row are skipped.
 * The pre-load upgrade only throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.ServiceLocator;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    [Export(typeof(IProjectUpgrader))]
    public partial class PersistentTagsUpgrader2XTo30 : IProjectUpgrader
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(PersistentTagsUpgrader2XTo30));

        /// <summary>
        /// Not readonly because DoUpgrade fills it from the service locator when no storage was
        /// passed in.
        /// </summary>
        private IPersistentTableStorage persistentTableStorage;
        /// <summary>
        /// Turns the decoded bytes into an object of the requested tag type in Deserialize.
        /// </summary>
        private static readonly ILargeObjectConverter serializer = LargeObjectConverters.DefaultConverter;

        private readonly IRegister register;
        private readonly IRuntimeDatabaseProvider runtimeProvider;
        private readonly bool requiresPreLoadUpgrade;
        private readonly bool requiresPostLoadUpgrade;

        /// <summary>
        /// Chains to the constructor taking register, detector and database, then keeps the given
        /// storage.
        /// </summary>
        public PersistentTagsUpgrader2XTo30(IRegister register, IProjectVersionDetectionService detectorService, IRuntimeDatabaseProvider runtimeProvider, IPersistentTableStorage persistentTableStorage)
            : this(register, detectorService, runtimeProvider)
        {
            this.persistentTableStorage = persistentTableStorage;
        }

        public bool RequiresPostLoadUpgrade
        {
            get { return this.requiresPostLoadUpgrade; }
        }

        /// <inheritdoc />
        public bool RequiresPreLoadUpgrade
        {
            get { return this.requiresPreLoadUpgrade; }
        }

        #region IProjectUpgrader Implementation
        /// <summary>
        /// The progress argument is unused; the task yields null whether or not any tag was
        /// migrated.
        /// </summary>
        public Task<ProjectUpgradeResult> PostLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
        {
            return Task.Run(() => this.DoUpgrade());
        }


        /// <summary>
        /// The returned task faults with NotSupportedException, because RunPreLoadUpgrades only
        /// throws.
        /// </summary>
        public Task<ProjectUpgradeResult> PreLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
        {
            return Task.Run(() => this.RunPreLoadUpgrades());
        }
        #endregion

        /// <summary>
        /// A null or DBNull value gives null for reference types and throws for value types.
        /// Otherwise the text is decoded twice: first into a byte array, then by the converter into
        /// tagDataType. Any failure in either step is wrapped in an AggregateException that carries
        /// the type name.
        /// </summary>
        private object Deserialize(Type tagDataType, object defaultValue)
        {
            if (defaultValue == null || Convert.IsDBNull(defaultValue))
            {
                if (!tagDataType.IsValueType)
                    return null;
                throw new ArgumentNullException(GetString(26982), tagDataType.FullName);
            }

            //We ToString this object here because of the way SerializationTable.BaseSetValue works. It requires the input not be an array. At runtime this does work.
            var valueString = Convert.ToString(defaultValue);

            var exceptions = new List<Exception>();
            try
            {
                var bytes = ObjectSerialization.Deserialize<byte[]>(valueString);
                return serializer.ToObject(tagDataType, bytes);
            }
            catch (Exception ex)
            {
                exceptions.Add(ex);
            }

            // Reached only after the catch has recorded the single failure.
            throw new AggregateException(GetString(27092) + tagDataType.FullName, exceptions);
        }

        /// <summary>
        /// Builds the query once and runs it per tag, with the tag name as its one string
        /// parameter.
        /// </summary>
        private ProjectUpgradeResult DoUpgrade()
        {
            ProjectUpgradeResult result = new ProjectUpgradeResult();

            Query query = new Query(null);
            query.Name = GetString(27172);

            query.QueryText = (string)GetString(27192);

            query.SelectedTable = GetString(27282);

            query.QueryParameters = new QueryParameter[1]
            {
                new QueryParameter(GetString(27306), typeof (string))
            };

            query.Database = runtimeProvider.Database;

            // Called after the name, text, table, parameters and database are assigned.
            query.Initialize();

            // Value types and strings are left out, so only reference-typed persistent tags are
            // migrated.
            MemoryTag[] upgradeTags = this.register.FindComponents<MemoryTag>().Where(t => 
                t.IsPersistent && 
                !t.TagDataType.IsValueType && 
                t.DataType != typeof(string)).OrderBy(x => x.Address).ToArray();

            // With nothing to migrate, the method returns before storage is resolved.
            if (!upgradeTags.Any())
                return null;

            if (persistentTableStorage == null)
                persistentTableStorage = (IPersistentTableStorage)Locator.Current.GetInstance(typeof(IPersistentTableStorage), null);

            foreach (var memoryTag in upgradeTags)
            {
                object val;
                // Tags that have no row, no marker in the text, or a value that fails to decode
                // are skipped.
                if (!TryDeserializeValue(memoryTag.Name, memoryTag.TagDataType, query, out val))
                    continue;

                this.persistentTableStorage.SetValue(memoryTag.Name, val);
                Logger.Info(string.Format(GetString(27326), memoryTag.Name, memoryTag.TagDataType));
            }

            return null;
        }

        private ProjectUpgradeResult RunPreLoadUpgrades()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null or UnsupportedType type falls back to object. Only the first returned row is
        /// read, and only its second column. Errors from running the query are not caught here and
        /// propagate out of DoUpgrade.
        /// </summary>
        private bool TryDeserializeValue(string name, Type type, Query query, out object val)
        {
            val = null;
            if (type == null || type == typeof(UnsupportedType))
                type = typeof(object);

            var results = (DataRow[])query.ExecuteQuery(new object[] { name });
            if (results.Length == 0)
                return false;

            try
            {
                // A value in that column that is not a string makes valStr null, so the tag is
                // skipped.
                string valStr = results[0][1] as string;
                //SerializationTable::GetValue used to serialize all value types
                if (valStr == null || !valStr.Contains(GetString(27416)))
                    return false;

                val = this.Deserialize(type, results[0][1]);
                return true;
            }
            catch (Exception ex)
            {
                // Decode errors are logged with the tag name and swallowed, so one bad tag does
                // not stop the others.
                Logger.ErrorException(GetString(27432) + name, ex);
                val = null;
                return false;
            }
        }

        /// <summary>
        /// All text in this class comes through this integer-keyed lookup, including the query text
        /// and the log messages.
        /// </summary>
        private static string GetString(int id)
        {
            return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(id);
        }

    }
}
