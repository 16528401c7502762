/*
 * Holds the enums and small interfaces that property display and change tracking rely on.
 * CogFilterThresholdConstants gives properties a display level. The two property-grid enums use 0
 * for off or none and 8 for enabled or default. ICogDictionary binds to an existing COM dual
 * interface by GUID. The other interfaces report a changed flag, a toggling boolean, a pulse, or a
 * tracked item's ID, name and parent.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// All and AllExceptSet sit at the bottom of the int range, below every other member. The names
    /// after Typical take no values, so they count up from 100: AbsoluteThreshold is 101, Adaptive
    /// is 102, and so on. None and Default here are therefore large positive numbers, not 0, and
    /// inserting or reordering a name shifts every value after it.
    /// </summary>
    public enum CogFilterThresholdConstants
    {
        All = Int32.MinValue,
        // The levels 115's tools name: a property shows where its level is at least the filter's.
        AllExceptSet = Int32.MinValue + 1,
        Advanced = 25,
        Expanded = 50,
        IntermediateUsage = 75,
        Typical = 100,
        // The further levels the tool parts' properties name (their filter attributes only).
        AbsoluteThreshold, Adaptive, AdvancedNumeric, AllErrors, AllFilters, AllMembers, AllValues, Alpha, AlwaysRun,
        AlwaysShow, AppLocal, ApplicationPreview, Author, Auto, Basic, BasicOperators, Beginner, BelowFifty,
        BelowHundred, Beta, Bold, CogRuntimeData, CogRuntimeDesign, CommandLine, CommandLineText, Configuration,
        ContentAnalysis, Controlled, Debug, Default, Developer, DeveloperExtended, DevelopmentOnly, Differences,
        DontCare, Dynamic, EditingInternals, Eq, Escape, Essential, Everything, Execution, Exhaustive, Expert,
        Explanatory, Filter, FilterLevel4, FilterTargetSize, Fine, ForDebug, Frequent, Full, Hidden, Hide, High,
        Infrequent, InteractiveConfiguration, IntermediateOperators, Large, LastResult, Level1, Level3,
        LockedInternal, LockedSubject, Low, Lowest, ManagedGenerator, Master, MaximumReflectionFilter, Medium,
        MicroscopeTools, Min, Minimum, MinimumAndMaximum, NeverNotify, NoThreshold, None, Normal, NovicePlus, Null,
        Occasionally, OneHundred, OptionalCopyParams, OptionalInputs, OptionalStatisticsParams, PerformanceHigh,
        Preferred, Program, RarelyUsed, RealTime, RkLevel100Ticks, RkLevel50Ticks, Robustness, RunParameters,
        RunResults, RunTime, Score, Serialization, SomeErrors, Stability, SystemUseOnly, ThresholdDeveloper,
        ThresholdOperator, ToolClassAdvanced, ToolClassHidden, ToolRuntimeState, TraceDiagnostic, TrainAndRunTime,
        Uncommon, User0, User1, UserFriendly, UserLevelAdvanced, UserLevelEnd, Value, VerySlowTransition, Viewing,
        Volatile, _100, xB, xH,
    }

    /// <summary>
    /// Enabled is 8, the same number as CogPropertyGridAutoExpandModeConstants.Default, and no
    /// member is 1 to 7.
    /// </summary>
    public enum CogPropertyGridAutoExpandConstants
    {
        Disabled = 0,
        Enabled = 8,
    }

    public enum CogPropertyGridAutoExpandModeConstants
    {
        None = 0,
        Default = 8,
        // the name 222's path selector gives the default mode (its "Common" choice: the common members expand)
        UseCommonMembers = Default,
    }

    //interfaces

    [ComImport, Guid("203D511E-3982-11D5-BF9A-006008BE1019"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    interface ICogDictionary
    {
        /// <summary>
        /// ComImport binds this interface to an existing COM interface by GUID. So members must
        /// stay in vtable order, with getters before setters, and the DispIds serve late-bound
        /// callers. Having no access modifier, the interface is internal.
        /// </summary>
        [DispId(16797712)]
        void Init([In] string path, [In] string basename);

        [DispId(16797713)]
        void InitHmod([In] IntPtr hmod, [In] string basename);

        [DispId(16797714)]
        string LanguageAbbrev
        {
            get;
        }

        [DispId(16797715)]
        int LanguageID
        {
            get;
            set;
        }
    }

    public interface ICogHasChanged
    {
        bool HasChanged { get; set; }
    }

    public interface ICogSyncBoolean
    {
        bool Value
        {
            get;
        }

        event EventHandler Toggled;
    }

    public interface ICogSyncPulse
    {
        event EventHandler SyncPulse;
    }

    /// <summary>
    /// ID has only a getter while Name has a setter. NameChanging carries cancelable string
    /// arguments.
    /// </summary>
    public interface ICogTrackingCollectionTrackedItem : ICogChangedEvent
    {
        event CogCancelChangingEventHandler<string> NameChanging;

        string ID
        {
            get; 
        }

        string Name
        {
            get;
            set;
        }

        object Parent
        {
            get;
        }
    }
}
