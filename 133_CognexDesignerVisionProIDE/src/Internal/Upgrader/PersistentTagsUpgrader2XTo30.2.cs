/*
 * Moves the values of persistent memory tags from the runtime database into persistent table
 * storage after a project loads, for projects whose API version is at least 2.9.9 and below 3.0.0.
 * PostLoadUpgradeAsync runs UpgradeProject on a worker thread. UpgradeProject picks the tags,
 * builds one query, and calls TryGetExistingData for each tag. That method reads the stored string
 * and hands it to ConvertToTagValue, then the result is written with SetValue. Asking for a
 * pre-load upgrade gives a task that fails with NotSupportedException.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
  using System;
  using System.Collections.Generic;
  using System.Composition;
  using System.Linq;
  using System.Threading.Tasks;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.Internal.Serialization;
  using Cognex.Designer.Core.Project;
  using Cognex.Designer.Core.Project.Internal;
  using Cognex.Designer.Core.Tags.Internal;
  using Cognex.Designer.Database;
  using Cognex.Designer.Database.Internal;
  using Cognex.Designer.Implementation.Tags;
  using Cognex.Designer.VisionPro.Interfaces;
  using Cognex.Diagnostics.Logging;
  using Cognex.ServiceLocator;

  using static Cognex.Designer.VisionPro.IDE.Internal.Upgrader.ActionResult;

  /// <summary>
  /// This upgrades a project's persistent tags by reading the database into the in-memory table.
  /// </summary>
  [Export(typeof(IProjectUpgrader))]
  public class PersistentTagsUpgrader2XTo30 : IProjectUpgrader
  {
    private static readonly ILogger log = LogManager.GetLogger(typeof(PersistentTagsUpgrader2XTo30));

    /// <summary>
    /// Shared converter that ConvertToTagValue uses to turn the deserialized bytes into an object
    /// of the tag's data type.
    /// </summary>
    private static readonly ILargeObjectConverter objConverter = LargeObjectConverters.DefaultConverter;

    private readonly IRegister register;

    /// <summary>
    /// Worked out once in the constructor from the detected project API version and never changed
    /// afterwards.
    /// </summary>
    private readonly bool requiresPostLoadUpgrade;

    private readonly IRuntimeDatabaseProvider runtimeProvider;

    /// <summary>
    /// Always false, so RequiresPreLoadUpgrade reports that no pre-load step is needed.
    /// </summary>
    private readonly bool runtimeRequiresPreLoadUpgrade;

    /// <summary>
    /// Passed in by the four-argument constructor, or else fetched from the service locator the
    /// first time UpgradeProject finds tags to migrate.
    /// </summary>
    private IPersistentTableStorage persistentTableStorage;

    /// <summary>
    /// Initializes a new instance of the <see cref="PersistentTagsUpgrader2XTo30" /> class.
    /// </summary>
    [ImportingConstructor]
    public PersistentTagsUpgrader2XTo30(
      IRegister register, IProjectVersionDetectionService detectorService, IRuntimeDatabaseProvider runtimeProvider)
    {
      this.register = register;

      this.runtimeProvider = runtimeProvider;

      this.runtimeRequiresPreLoadUpgrade = false;

      var minVersion = Version.Parse("2.9.9");
      var apiVersion = Version.Parse("3.0.0");
      // Example: API version 2.9.9 gives true. So does 2.9.12. Both 3.0.0 and 2.9.8 give false.
      this.requiresPostLoadUpgrade = detectorService.ProjectApiVersion >= minVersion
                                     && detectorService.ProjectApiVersion < apiVersion;
    }

    /// <summary>
    /// Has no ImportingConstructor attribute, so composition uses the three-argument constructor;
    /// this one lets a caller supply the storage directly.
    /// </summary>
    public PersistentTagsUpgrader2XTo30(
      IRegister register, IProjectVersionDetectionService detectorService, IRuntimeDatabaseProvider runtimeProvider, IPersistentTableStorage persistentTableStorage)
      : this(register, detectorService, runtimeProvider)
    {
      this.persistentTableStorage = persistentTableStorage;
    }

    /// <summary>
    /// Gets a value indicating whether the upgrader needs to upgrade the project after it is loaded.
    /// </summary>
    /// <remarks>The upgrade will then be applied at a later point in time.</remarks>
    /// <value>
    ///     <c>true</c> if this instance requires a post-load upgrade; otherwise, <c>false</c>.
    /// </value>
    public bool RequiresPostLoadUpgrade => this.requiresPostLoadUpgrade;

    /// <summary>
    /// Gets a value indicating whether this upgrader must be applied before the project can be loaded.
    /// </summary>
    /// <value>
    ///     <c>true</c> if this instance requires a pre-load upgrade; otherwise, <c>false</c>.
    /// </value>
    public bool RequiresPreLoadUpgrade => this.runtimeRequiresPreLoadUpgrade;

    /// <summary>
    /// Upgrade the project by reading the persistent tags database table.
    /// </summary>
    /// <param name="progress">The progress (unused).</param>
    /// <returns>A task with the result.</returns>
    public Task<ProjectUpgradeResult> PostLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
    {
      // The progress argument is ignored; the synchronous upgrade runs on the thread pool.
      return Task.Run(() => this.UpgradeProject());
    }

    /// <summary>
    /// Unsupported.
    /// </summary>
    public Task<ProjectUpgradeResult> PreLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
    {
      // The returned task faults, because CheckUpgradePreLoadUpgrade always throws.
      return Task.Run(() => this.CheckUpgradePreLoadUpgrade());
    }

    private object ConvertToTagValue(Type tagDataType, object loadedObject)
    {
      // A missing value becomes null for reference types. For value types it throws, since null
      // cannot hold their value.
      if (loadedObject == null || Convert.IsDBNull(loadedObject))
      {
        if (tagDataType.IsValueType)
        {
          throw new ArgumentNullException(
            "The database could not be loaded and tag value type could not default to have a value of type: ",
            tagDataType.FullName);
        }
        return null;
      }

      var str = Convert.ToString(loadedObject);

      List<Exception> errors = new List<Exception>();
      try
      {
        // The stored text is deserialized into a byte array, and the converter then builds the
        // typed object from those bytes. Any failure in either step is rethrown inside an
        // AggregateException.
        var bytes = ObjectSerialization.Deserialize<byte[]>(str);
        return objConverter.ToObject(tagDataType, bytes);
      }
      catch (Exception e)
      {
        errors.Add(e);
      }

      throw new AggregateException("The database value could not be converted to tag data type: " + tagDataType.FullName, errors);
    }

    private ProjectUpgradeResult UpgradeProject()
    {
      Query query = null;

      var upgradeResult = new ProjectUpgradeResult();

      // The query checks sys.objects for a user table (type 'U') and runs against the runtime
      // provider's database; it is built once and reused for every tag.
      query = new Query(null)
                  {
                    Name = "Converter3.0.0",
                    QueryText =
                      "IF EXISTS(SELECT * FROM sys.objects WHERE type = 'U' AND name = @TableName) SELECT @TableName",
                    SelectedTable = "PersistentTable",
                    QueryParameters =
                      new[] { new QueryParameter("TableName", typeof(string)) },
                    Database = this.runtimeProvider.Database
                  };

      query.Initialize();

      // Keeps only persistent tags whose data type is a reference type other than string, ordered
      // by Address so they are migrated in address order.
      var tags = this.register.FindComponents<MemoryTag>()
        .Where(t => t.IsPersistent && !t.TagDataType.IsValueType && t.DataType != typeof(string))
        .OrderBy(x => x.Address).ToArray();

      // With no matching tags, it returns before resolving the storage.
      if (tags.Any() == false)
      {
        return null;
      }

      if (this.persistentTableStorage == null)
      {
        this.persistentTableStorage = Locator.Current.GetInstance<IPersistentTableStorage>();
      }

      for (int i = 0; i < tags.Length; i++)
      {
        MemoryTag item = tags[i];
        // A tag with no usable stored value is skipped. Conversion errors are caught per tag, so
        // one bad tag does not stop the others.
        if (TryGetExistingData(item.Name, item.TagDataType, query, out object value))
        {
          this.persistentTableStorage.SetValue(item.Name, value);
          log.Info($"Migrate database value of persistent tag {item.Name} in data type {item.TagDataType}");
        }
      }
      // Returns null whether or not any value was migrated.
      return null;
    }

    private ProjectUpgradeResult CheckUpgradePreLoadUpgrade()
    {
      throw new NotSupportedException();
    }

    private bool TryGetExistingData(string objectName, Type tagDataType, Query query, out object result)
    {
      result = null;

      // A missing or unsupported data type falls back to object so conversion can still be
      // attempted.
      if (tagDataType == null || tagDataType == typeof(UnsupportedType))
      {
        tagDataType = typeof(object);
      }

      // The tag name is the query's only parameter. This runs outside the try block, so query
      // failures reach the caller.
      DataRow[] rows = (DataRow[])query.ExecuteQuery(new object[] { objectName });

      if (rows.Length == 0)
      {
        return false;
      }

      try
      {
        // Reads the second column of the first row; anything that is not a string becomes null and
        // is skipped.
        string value = rows[0][1] as string;

        if (value == null)
        {
          return false;
        }
        // Only values containing this marker text are migrated; all others are left alone.
        if (!value.Contains("ToolblockTagValue"))
        {
          return false;
        }

        result = this.ConvertToTagValue(tagDataType, rows[0][1]);
        return true;
      }
      catch (Exception e)
      {
        // Conversion or read errors are logged and reported as "no data" rather than thrown.
        log.ErrorException("Could not read data for persistent tag " + objectName, e);
        result = null;
        return false;
      }
    }
  }
}
