/*
 * Defines the shared options, event delegates and interfaces for tools, run results and records. A
 * tool (ICogTool) raises Running and Ran around Run and reports its outcome through ICogRunStatus.
 * It can also take a snapshot of its state as an ICogRecord, and SubRecords makes records into a
 * tree. Collections and dictionaries announce each change with an event before it and an event
 * after it. ICogChangedEvent lets changed-notification be suspended and later resumed and raised.
 * Several enums have alias names that share a value with an earlier member.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;

namespace Cognex.VisionPro
{
    /// <summary>
    /// DuplicateIsError is 0, so an unset field of this type means duplicates are errors. Keep has
    /// the same value as IgnoreDuplicate (2), so the two compare equal and cannot both be case
    /// labels in one switch. ToString on 2 may print either name.
    /// </summary>
    public enum CogAddSpaceConstants
    {
        DuplicateIsError = 0,
        ReplaceDuplicate = 1,
        IgnoreDuplicate = 2,
        Recalibrate = 3,
        // The mode 267's height calculator tool adds its histogram space with (no source gives it): a space of that
        // name already there is kept.
        Keep = IgnoreDuplicate,
    }

    public enum CogCoordinateSpaceAngleNormalizationModeConstants
    {
        None = 0,
        Signed = 1,
        Unsigned = 2,

    }

    /// <summary>
    /// Every member has an explicit value, so Default is 0 even though it is declared after
    /// QuickBuild, and reordering lines changes nothing. Values 0 to 12 are plain numbers, not
    /// bits. OriginalInspectionRecord (0x1000) and VisionVerifierResult (0x2000) are single bits
    /// above them.
    /// </summary>
    public enum CogRecordUsageConstants
    {
        Tool = 1,
        Configuration = 2,
        Pattern = 3,
        Input = 4,
        Diagnostic = 5,
        Result = 6,
        Temporary = 7,
        QuickBuild = 8,
        Default = 0,
        Graphics = 9,
        RunParameter = 10,
        // The original image that a fixture tool (219) passes on; no source gives its value: the next free one.
        Original = 11,
        // The analysis region of 267's height calculator tool; no source gives its value: the next free one.
        Region = 12,
        // The verification records' usages (195), combined as flags; no source gives their values.
        OriginalInspectionRecord = 0x1000,
        VisionVerifierResult = 0x2000,
        /// <summary>
        /// UserDefined (0x60000000) contains every bit of ToolDefined (0x40000000) plus 0x20000000.
        /// So (usage &amp; ToolDefined) == ToolDefined is true for both, and telling them apart
        /// needs a whole-value comparison. There is no [Flags] attribute, so ToString on 0x1000 |
        /// 0x2000 prints 12288.
        /// </summary>
        ToolDefined = 0x40000000,
        UserDefined = 0x60000000,
    }

    public enum CogRegionModeConstants
    {
        PixelAlignedBoundingBoxAdjustMask = 0,
        PixelAlignedBoundingBox = 1,
        AffineTransform = 2,
        // The volume calculator's (267) default region mode and the mode it refuses; the next free numbers.
        CloseBoundary = 3,
        WholeRegion = 4,

    }

    public enum CogSpaceTreePathnameConstants
    {
        None = 0,
        Full = 1,
        Partial = 2,
        // names relative to the space asked about (222's camera-setup wizard)
        Relative = 3,

    }

    /// <summary>
    /// Accept, Warning and Reject take the implicit values 0, 1 and 2, while Error is -1 and
    /// Unknown is -2. So result &gt; Accept holds only for Warning and Reject, and both non-run
    /// states sort below Accept. A new member added after Reject without a value becomes 3.
    /// </summary>
    public enum CogToolResultConstants
    {
        Accept,
        Warning,
        Reject,
        Error = -1,
        // A run status not yet known (195, 224); no source gives its value.
        Unknown = -2,

    }

    /// <summary>
    /// The type parameter fixes the type the cancelable change arguments carry.
    /// ICogTrackingCollectionTrackedItem uses it with string for NameChanging.
    /// </summary>
    public delegate void CogCancelChangingEventHandler<T>(object sender, CogCancelChangingEventArgs<T> e);

    public delegate void CogChangedEventHandler(object sender, CogChangedEventArgs e);

    public delegate void CogCollectionInsertEventHandler(object sender, CogCollectionInsertEventArgs e);

    public delegate void CogCollectionKeyChangeEventHandler(object sender, CogCollectionKeyChangeEventArgs e);

    public delegate void CogCollectionMoveEventHandler(object sender, CogCollectionMoveEventArgs e);

    public delegate void CogCollectionRemoveEventHandler(object sender, CogCollectionRemoveEventArgs e);

    public delegate void CogCollectionReplaceEventHandler(object sender, CogCollectionReplaceEventArgs e);

    public delegate void CogDictionaryInsertEventHandler(object sender, CogDictionaryInsertEventArgs e);

    public delegate void CogDictionaryRemoveEventHandler(object sender, CogDictionaryRemoveEventArgs e);

    public delegate void CogDictionaryReplaceEventHandler(object sender, CogDictionaryReplaceEventArgs e);

    public delegate void CogNameChangedEventHandler(object sender, CogNameChangedEventArgs e);

    public delegate void CogSpaceAddedEventHandler(object sender, CogSpaceAddedEventArgs e);

    public delegate void CogSubtreeDeletedEventHandler(object sender, CogSubtreeDeletedEventArgs e);

    public delegate void CogSubtreeMovedEventHandler(object sender, CogSubtreeMovedEventArgs e);

    public delegate void CogTransformChangedEventHandler(object sender, CogTransformChangedEventArgs e);

    public delegate void CogTreeAddedEventHandler(object sender, CogTreeAddedEventArgs e);

    public interface ICogChangedEvent
    {
        event CogChangedEventHandler Changed;
        void SuspendChangedEvent();
        void ResumeAndRaiseChangedEvent();
        /// <summary>
        /// Browsable(false) hides this from property grids and other designers that honor
        /// BrowsableAttribute.
        /// </summary>
        [Browsable(false)] int ChangedEventSuspended { get; }

        StateFlagsCollection StateFlags { get; }
    }

    /// <summary>
    /// Each change comes as a pair: an -ing event before it and an -ed event after it. Clearing and
    /// Cleared use plain EventHandler, while the item events have their own argument types.
    /// </summary>
    public interface ICogCollectionEvents
    {
        event EventHandler Clearing;
        event EventHandler Cleared;
        event CogCollectionInsertEventHandler InsertingItem;
        event CogCollectionInsertEventHandler InsertedItem;
        event CogCollectionRemoveEventHandler RemovingItem;
        event CogCollectionRemoveEventHandler RemovedItem;
        event CogCollectionReplaceEventHandler ReplacingItem;
        event CogCollectionReplaceEventHandler ReplacedItem;
        event CogCollectionMoveEventHandler MovingItem;
        event CogCollectionMoveEventHandler MovedItem;
    }

    /// <summary>
    /// Mirrors the collection events except that there is no move pair.
    /// </summary>
    public interface ICogDictionaryEvents
    {
        event EventHandler Clearing;
        event EventHandler Cleared;
        event CogDictionaryInsertEventHandler InsertingItem;
        event CogDictionaryInsertEventHandler InsertedItem;
        event CogDictionaryRemoveEventHandler RemovingItem;
        event CogDictionaryRemoveEventHandler RemovedItem;
        event CogDictionaryReplaceEventHandler ReplacingItem;
        event CogDictionaryReplaceEventHandler ReplacedItem;
    }

    public interface ICogKeyedCollectionEvents : ICogCollectionEvents
    {
        event CogCollectionKeyChangeEventHandler KeyChanging;
        event CogCollectionKeyChangeEventHandler KeyChanged;
    }

    /// <summary>
    /// Content is typed object and ContentType is a separate settable property, so nothing here
    /// ties the two together. SubRecords has no setter, so a record's child list can be edited but
    /// not swapped through this interface.
    /// </summary>
    public interface ICogRecord
    {
        string RecordKey { get; set; }
        Type ContentType { get; set; }
        CogRecordUsageConstants RecordUsage { get; set; }
        bool ContentMutable { get; set; }
        object Content { get; set; }
        string Annotation { get; set; }
        ICogRecords SubRecords { get; }
    }

    public interface ICogRecordConstructor
    {
        void ConstructContent(ICogRecord record, int flags);
        void ConstructAnnotation(ICogRecord record, int flags);
        void ConstructSubRecords(ICogRecord record, int flags);
        ICogRecordConstructor Copy();
    }

    /// <summary>
    /// The new members hide IList's object-typed members with ICogRecord-typed ones, so
    /// implementations supply both sets, and code holding an IList still reaches the object
    /// versions. A string argument to Remove binds to Remove(string), the key overload, rather than
    /// to IList.Remove(object).
    /// </summary>
    public interface ICogRecords : IList
    {
        new ICogRecord this[int index] { get; set; }
        ICogRecord this[string key] { get; set; }
        new void Add(ICogRecord value);
        new bool Contains(ICogRecord value);
        bool ContainsKey(string key);
        new int IndexOf(ICogRecord value);
        int IndexOfKey(string key);
        new void Insert(int index, ICogRecord value);
        void Remove(string key);
    }

    /// <summary>
    /// Result is tagged with the Typical level (100) and Message with Expanded (50). ProcessingTime
    /// and TotalTime are Typical, and Exception carries no level.
    /// </summary>
    [TypeConverter(typeof(Cognex.VisionPro.Implementation.CogComponentConverter))]
    public interface ICogRunStatus
    {
        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Typical)]
        CogToolResultConstants Result { get; }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Expanded)]
        string Message { get; }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Typical)]
        double ProcessingTime { get; }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Typical)]
        double TotalTime { get; }

        Exception Exception { get; }
    }

    /// <summary>
    /// IComponent already derives from IDisposable, so listing it again adds no members.
    /// DesignerSerializationVisibility.Content on the get-only UserData, RunStatus and DataBindings
    /// makes designer serialization write the contents of those objects instead of assigning new
    /// ones.
    /// </summary>
    [TypeConverter(typeof(Cognex.VisionPro.Implementation.CogComponentConverter))]
    public interface ICogTool : ICogChangedEvent, IComponent, IDisposable
    {
        event EventHandler Running;
        event EventHandler Ran;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        CogDictionary UserData { get; }

        // record methods
        ICogRecord CreateCurrentRecord();
        ICogRecord CreateLastRunRecord();

        // execution methods
        void Run();

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Expanded)]
        string Name { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Typical)]
        ICogRunStatus RunStatus { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
        CogDataBindingsCollection DataBindings { get; } 
    }
}
