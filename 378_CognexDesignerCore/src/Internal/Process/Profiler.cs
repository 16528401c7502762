using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Core.Internal.Process
{
    /// <summary>
    /// Class defining static methods to start and stop profiling certain parts of code.
    /// When profiling is enabled and the logger is enabled for trace level, each time a profile is stopped
    /// a log message is written containing the name of the profile, number of times this profile was used
    /// and total time the profile was running.
    /// </summary>
    public sealed class Profiler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Profiler() 
        {
            // Prevents the C# compiler from inserting an implicit public constructor.
        }

        #region Constants

        /// <summary>
        /// Memoryzation of all created single profilers.
        /// </summary>
        private static readonly Dictionary<string, SingleProfiler> profilers = new Dictionary<string, SingleProfiler>();
        /// <summary>
        /// Indicator for enabled profiling.
        /// </summary>
        private static bool enabled = true;

        #endregion Constants

        /// <summary>
        /// Gets or sets indicator for enabled profiling.
        /// </summary>
        /// <value> <see langword="true"/> when profiles are started and stopped; otherwise<para />
        /// <see langword="false"/>.<para /></value>
        public static bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return enabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { enabled = value; }
        }

        /// <summary>
        /// Get total time of the specific profile in seconds.
        /// </summary>
        /// <param name="profileName">Name of the queried profile.</param>
        /// <returns>Total time the given profile was running.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetTotalTime( string profileName )
        {
            // Totals accumulated before profiling was disabled are still returned, because this
            // path does not check Enabled.
            return GetProfiler( profileName ).TotalTime;
        }

        /// <summary>
        /// Start profiling with the given name.<para />
        /// <remarks>This method is thread-safe unless multiple threads ask
        /// to start the profiling with the name that does NOT exist yet.</remarks>
        /// </summary>
        /// <param name="profileName">Unique name of the new profile. <paramref name="profileName"/></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start( string profileName )
        {
            // When disabled, no profiler is created or touched. A Start skipped here leaves its
            // matching Stop, made after re-enabling, to end without adding time.
            if ( !Enabled )
            {
                return;
            }

            ( GetProfiler( profileName ) ).Start();
        }

        /// <summary>
        /// Stop profiling with the given name.<para />
        /// <remarks>This method is thread-safe unless multiple threads ask
        /// to stop the profiling with the name that does NOT exist yet.</remarks>
        /// </summary>
        /// <param name="profileName">Unique name of the new profile. <paramref name="profileName"/></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Stop( string profileName )
        {
            // A Stop skipped while disabled leaves the profile open, so the next Stop after
            // re-enabling counts the whole time since the earlier Start.
            if ( !Enabled )
            {
                return;
            }

            ( GetProfiler( profileName ) ).Stop();
        }

        /// <summary>
        /// Creates or gets the new profiler with the given name.<para />
        /// <remarks>This method is thread-safe unless multiple threads ask
        /// to create the profiling with the name that does NOT exist yet.</remarks>
        /// </summary>
        /// <param name="name">Unique name of the new profiler. <paramref name="name"/></param>
        /// <returns>New profiler with the given name or already existing registered profiler.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SingleProfiler GetProfiler( string name )
        {
            // Each name maps to exactly one SingleProfiler, created on first use, so Start and
            // Stop with the same name share one stopwatch and one set of running totals. Entries
            // are never removed, so the map grows with every distinct name.
            if ( profilers.ContainsKey( name ) )
            {
                return profilers[name];
            }

            // The profiler is created and registered even when reached only from GetTotalTime, so
            // querying an unknown name adds an empty profile whose total time is 0.
            var newProfiler = new SingleProfiler(name);

            profilers.Add( name, newProfiler );

            return newProfiler;
        }
    }
}
