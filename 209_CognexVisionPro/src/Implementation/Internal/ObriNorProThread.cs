using System.Threading;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// This is a Thread factory.  Places that would normally create a new Thread directly should use these methods instead.
    /// It propagates some reasonable defaults on to the new Thread, i.e. like the CultureInfo.
    /// </summary>
    public class ObriNorProThread
    {
        /// <summary>
        /// Make a new Thread.  Same as new Thread(ThreadStart)
        /// </summary>
        public static Thread MakeNewThread (System.Threading.ThreadStart start)
        {
            Thread retVal = new Thread (start);

            // A new thread does not inherit the creator's UI culture, so it is copied here before
            // Start, where it applies from the first instruction. Only CurrentUICulture is carried
            // over; CurrentCulture stays at the thread default.
            retVal.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            // The thread is returned unstarted; the caller must call Start.
            return (retVal);
        }

        /// <summary>
        /// Make a new Thread.  Same as new Thread(ThreadStart, int)
        /// </summary>
        public static Thread MakeNewThread (System.Threading.ThreadStart start, int maxStackSize)
        {
            // A maxStackSize of 0 uses the default stack size, and a negative value throws
            // ArgumentOutOfRangeException.
            Thread retVal = new Thread (start, maxStackSize);

            retVal.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            return (retVal);
        }

        /// <summary>
        /// Make a new Thread.  Same as new Thread(ParameterizedThreadStart)
        /// </summary>

        public static Thread MakeNewThread (ParameterizedThreadStart start)
        {
            // A null start throws ArgumentNullException before any culture is copied.
            Thread retVal = new Thread (start);

            retVal.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            return (retVal);
        }

        /// <summary>
        /// Make a new Thread.  Same as new Thread(ParameterizedThreadStart, int)
        /// </summary>
        public static Thread MakeNewThread (ParameterizedThreadStart start, int maxStackSize)
        {
            Thread retVal = new Thread (start, maxStackSize);

            retVal.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            return (retVal);
        }
    }
}
