using System;
using System.Diagnostics;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Tracing hooks for the <see cref="SolmetorResultImage"/> class.
    /// The hooks currently record nothing.
    /// </summary>
    internal static class SolmetorResultImageTracer
    {
        /// <summary>
        /// Empty static constructor; all hooks below are no-ops and Block returns null, so callers
        /// must allow for a null scope.
        /// </summary>
        static SolmetorResultImageTracer()
        {
        }

        /// <summary>
        /// Hook for the creation of an image.
        /// </summary>
        /// <param name="image">Image descriptive information.</param>
        public static void Create(SolmetorResultImage image)
        {
        }

        /// <summary>
        /// Hook for the disposal of an image.
        /// </summary>
        /// <param name="image">Image descriptive information.</param>
        public static void Dispose(SolmetorResultImage image)
        {
        }

        /// <summary>
        /// Hook for a simple message.
        /// </summary>
        /// <param name="msg">The message text.</param>
        /// <param name="level">The trace level.</param>
        public static void Message(string msg, TraceLevel level = TraceLevel.Verbose)
        {
        }

        /// <summary>
        /// Hook for a simple message that includes an image descriptor.
        /// </summary>
        /// <param name="image">Image descriptive information.</param>
        /// <param name="msg">The message text.</param>
        /// <param name="level">The trace level.</param>
        public static void Message(SolmetorResultImage image, string msg, TraceLevel level = TraceLevel.Verbose)
        {
        }

        /// <summary>
        /// Hook for a performance scope around a block of code.
        /// </summary>
        /// <param name="msg">The message text.</param>
        /// <param name="level">The trace level.</param>
        /// <returns>Always null.</returns>
        public static IDisposable Block(string msg, TraceLevel level = TraceLevel.Verbose)
        {
            // The null return works inside a using statement, which skips Dispose on null.
            return null;
        }
    }
}
