/*
 * Base classes for EasyBuilder snippet managers. The abstract base answers capability queries
 * (enabled tool GUIDs, supported tools, firmware version, snippet files, functions) against the
 * EasyBuilderSystem in EZSystem, and returns false when the system, InSight or sensor is missing.
 * Subclasses override Guids, Index and Version, which callers see through explicit interface
 * members. The generic subclass builds snippets of type T through a constructor delegate compiled
 * once per type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Sensor;
using System.IO;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    // ReSharper disable once ClassNeverInstantiated.Global
    // allow for the possibility that we could sub-class some functionality
    public abstract class EasyBuilderSnippetMgr : IEasyBuilderSnippetMgr
    {
        private EasyBuilderSystem mEasyBuilderSystem;
        public abstract bool IsSupported { get; }

        public abstract string BrowseName { get; }

        // Note that the framework won't check the mgr for a feature
        // unless that mgr's enabled property is also true.
        public virtual bool Enabled => IsSupported;

        /// <summary>
        /// Returns true as soon as the sensor reports any GUID enabled; an empty sequence gives
        /// false, as does a missing system, InSight or sensor.
        /// </summary>
        protected bool AreAnyGuidsEnabled(IEnumerable<Guid> guids)
        {
            if (EZSystem == null || EZSystem.InSight == null) return false;
            SolmetorSensor sensor = EZSystem.InSight.Sensor;
            return sensor != null && guids.Any(g => sensor.IsEzToolEnabled(g));
        }

        /// <summary>
        /// Every listed tool must be supported; with no tools passed, All yields true whenever a
        /// sensor exists.
        /// </summary>
        protected bool AreToolsSupported(params SolmetorSupportedTools[] tools)
        {
            if (EZSystem == null || EZSystem.InSight == null) return false;
            SolmetorSensor sensor = EZSystem.InSight.Sensor;
            return sensor != null && tools.All(t => sensor.SupportsTool(t));
        }

        public virtual EasyBuilderSystem EZSystem { get => mEasyBuilderSystem; set => mEasyBuilderSystem = value; }

        /// <summary>
        /// Yields nothing by default, so a manager that does not override it matches no GUID in
        /// IsSupportedGuid.
        /// </summary>
        protected virtual IEnumerable<Guid> Guids { get { yield break; } }
        protected virtual EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.Unassigned;
        protected virtual int Version => 5;
        
        /// <summary>
        /// Linear scan with a null sequence treated as empty; the getter runs on every call, so
        /// iterator overrides yield their values afresh each time.
        /// </summary>
        protected bool IsSupportedGuid(Guid guid)
        {
            var guids = Guids ?? Enumerable.Empty<Guid>();
            return guids.Any(g => g.Equals(guid));
        }

        /// <summary>
        /// Reads the backing field rather than EZSystem, so an override of EZSystem is not used
        /// here.
        /// </summary>
        public bool SnippetFileExists(string partialPath)
        {
            string snippetFilename = Path.Combine(mEasyBuilderSystem.Display.SnippetPath, partialPath);
            return File.Exists(snippetFilename);
        }

        public bool FunctionExists(string functionName)
        {
            return EZSystem != null && EZSystem.FunctionExists(functionName);
        }

        public bool AllFunctionsExist(params string[] functionNames)
        {
            return EZSystem != null && EZSystem.AllFunctionsExist(functionNames);
        }

        public bool AnyFunctionsExist(params string[] functionNames)
        {
            return EZSystem != null && EZSystem.AnyFunctionsExist(functionNames);
        }

        protected bool IsValidEZSystem() => EZSystem?.InSight?.Sensor != null;

        /// <summary>
        /// compare receives the result of the sensor's Version.CompareTo(major, minor, revision);
        /// for example FirmwareCheck(5, 2, 0, Below) is true when that result is negative.
        /// </summary>
        public bool FirmwareCheck(int major, int minor, int revision, Func<int, bool> compare)
        {
            if (!IsValidEZSystem()) return false;

            int comparison = EZSystem.InSight.Sensor.Version.CompareTo(major, minor, revision);
            return compare(comparison);
        }
        /// <summary>
        /// Predicates for FirmwareCheck that test the comparison against zero: a result of 0 passes
        /// BelowOrEqual and AboveOrEqual but not Below or Above.
        /// </summary>
        internal static readonly Func<int, bool> Below = x => x < 0;
        internal static readonly Func<int, bool> BelowOrEqual = x => x <= 0;
        internal static readonly Func<int, bool> Above = x => x > 0;
        internal static readonly Func<int, bool> AboveOrEqual = x => x >= 0;
        
        /// <summary>
        /// These call the virtual members, so each subclass override is what interface callers
        /// receive.
        /// </summary>
        IEnumerable<Guid> IEasyBuilderSnippetMgr.Guids
        {
            get
            {
                return Guids;
            }
        }
        EasyBuilderSnippetMgrIndex IEasyBuilderSnippetMgr.Index
        {
            get
            {
                return Index;
            }
        }
        int IEasyBuilderSnippetMgr.Version
        {
            get
            {
                return Version;
            }
        }
    }

    public abstract class EasyBuilderSystemSnippetMgr<T> : EasyBuilderSnippetMgr, IEasyBuilderSystemSnippetMgr where T : EasyBuilderSnippet
    {
        /// <summary>
        /// Static fields of a generic class are separate for each closed type, so every snippet
        /// type T has its own name and constructor delegate.
        /// </summary>
        private static readonly string sBrowseName;
        private static readonly TConstructor sCtor;

        static EasyBuilderSystemSnippetMgr()
        {
            Type snippetType = typeof(T);
            Type systemType = typeof(EasyBuilderSystem);
            Type rangeType = typeof(SolmetorCellRange);

            sBrowseName = snippetType.Name;

            // Looks for exactly one constructor taking (EasyBuilderSystem, SolmetorCellRange), public
            // or not. SingleOrDefault throws if several match.
            var ci = snippetType.GetConstructors
            (
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance
            ).SingleOrDefault(c =>
            {
                var ps = c.GetParameters();
                if (ps.Length != 2) return false;
                return (ps[0].ParameterType == systemType && ps[1].ParameterType == rangeType);
            });

            // When no constructor matches, sCtor stays null; EasyBuilderToolGroupMgr replaces
            // CreateSnippet so it does not use the delegate.
            if (ci != null)
            {
                var ps = new[] { System.Linq.Expressions.Expression.Parameter(systemType),
                                 System.Linq.Expressions.Expression.Parameter(rangeType) };
                var ne = System.Linq.Expressions.Expression.New(ci, ps);
                sCtor = System.Linq.Expressions.Expression.Lambda<TConstructor>(ne, ps).Compile();
            }
            else
            {
                sCtor = null;
            }
        }

        public override bool IsSupported => true;

        public override string BrowseName => sBrowseName;

        /// <summary>
        /// A GUID counts only when the manager is Enabled, which by default follows IsSupported,
        /// and the GUID appears in Guids.
        /// </summary>
        bool IEasyBuilderSystemSnippetMgr.IsSupported(Guid guid)
        {
            return Enabled && IsSupportedGuid(guid);
        }

        public virtual EasyBuilderSnippet CreateSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
        {
            return sCtor(ezSystem, cellRange);
        }

        private delegate T TConstructor(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange);
    }
}
