namespace Cognex.Designer.Implementation
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;

    /// <summary>
    /// Provides helper methods to manage logical processors on the Thread Level
    /// </summary>
    public static class ProcessorLockedThreadHelper
    {
        /// <summary>
        /// Compares two given arrays.
        /// </summary>
        /// <param name="a">The first bool array which to compare with.</param>
        /// <param name="b">The second bool array which to compare with.</param>
        /// <returns>True if arrays are equal, otherwise false.</returns>
        public static bool CompareArray(this bool[] a, bool[] b)
        {

            {
                // Two null arrays count as equal, but null and non-null do not.
                if (a == null || b == null)
                {
                    return a == null && b == null;
                }

                // Arrays of different lengths are unequal even if their common prefix matches.
                if (a.Length != b.Length)
                {
                    return false;
                }

                for (int i = 0; i < a.Length; i++)
                {
                    if (a[i] != b[i])
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Get current thread from the current process.
        /// </summary>
        /// <returns>The thread object representing the currently running thread.</returns>
        public static ProcessThread GetCurrentThread()
        {



            {
                using (var thisProcess = Process.GetCurrentProcess())
                {
                    // This is the native Win32 thread id, which is what ProcessThread.Id holds. The
                    // managed thread id is a different number.
                    var threadId = GetCurrentThreadId();
                    ProcessThread current = null;

                    // The process thread list is a snapshot taken by Process, and the calling thread
                    // appears in it while it runs.
                    foreach (ProcessThread thread in thisProcess.Threads)
                    {
                        if (current == null && thread.Id == threadId)
                        {
                            current = thread;
                        }
                        else
                        {
                            thread.Dispose();
                        }
                    }

                    if (current != null)
                    {
                        return current;
                    }
                }
            }

            // Null is returned only when no thread in the snapshot matches the id.
            return null;
        }

        /// <summary>
        /// Gets an index of an ideal processor for our processor affinity mask
        /// </summary>
        /// <param name="processorAffinityMask">Processor affinity mask</param>
        /// <returns>Processor index</returns>
        public static int GetIdealProcessorIndex(int processorAffinityMask)
        {
            // Bit 31 is the sign bit, so a positive mask can only have bits 0 to 30 set. A zero or
            // negative mask starts at -1, skips the loop and throws.
            var mask = (processorAffinityMask > 0) ? 31 : -1;
            while (mask >= 0)
            {
                // The shift leaves exactly 1 only at the highest set bit, so the result is that
                // bit's index. For example, 12 (binary 1100) gives 12 >> 3 == 1, so 3 is returned.
                if ((processorAffinityMask >> mask) == 1)
                {
                    return mask;
                }
                else
                {
                    mask--;
                }
            }

            throw new ArgumentOutOfRangeException(nameof(processorAffinityMask), "processorAffinityMask is out of range.");
        }

        /// <summary>
        /// Calculates processor index for a given physical core using hyperthreading or not.
        /// </summary>
        /// <param name="physicalCore">Physical core number starting from 0 (0, 1, 2 ...)</param>
        /// <param name="isHyperThreadingEnabled">Flag which indicates that hyperthreading is supported or not</param>
        /// <returns>Processor Affinity Mask</returns>
        public static int GetProcessorAffinityMask(int physicalCore, bool isHyperThreadingEnabled)
        {
            var processorAffinityMask = 0;
            if (isHyperThreadingEnabled)
            {
                // With hyper-threading, physical core n maps to logical processors 2n and 2n+1.
                // For example, core 1 gives bits 2 and 3, a mask of 12.
                processorAffinityMask |= 1 << (physicalCore * 2);
                processorAffinityMask |= 1 << ((physicalCore * 2) + 1);
            }
            else
            {
                // Without hyper-threading, core n is logical processor n. For example, core 1
                // gives a mask of 2.
                processorAffinityMask |= 1 << physicalCore;
            }
            return processorAffinityMask;
        }

        /// <summary>
        /// Adjust array size to physicalCores.
        /// </summary>
        /// <param name="physicalCoresToUse">Array of bool values indicates that core should be used or not physical core or not.</param>
        /// <param name="physicalCores">Amount of physical cores in the system.</param>
        /// <returns>Array of bool values indicates that core should be used or not physical core or not. Size of returning array will be the same as physicalCores value.</returns>
        public static bool[] SanitizeCoresToUse(bool[] physicalCoresToUse, int physicalCores)
        {
            // A negative physicalCores makes this allocation throw.
            var sanitizeCoresToUse = new bool[physicalCores];
            if (physicalCoresToUse == null)
            {
                {
                    for (var i = 0; i < sanitizeCoresToUse.Length; i++)
                    {
                        sanitizeCoresToUse[i] = true;
                    }
                }
            }
            else
            {
                {
                    // An input that is all true, including an empty array, selects every core
                    // whatever its length.
                    if (physicalCoresToUse.All(c => c == true))
                    {
                        for (var i = 0; i < sanitizeCoresToUse.Length; i++)
                        {
                            sanitizeCoresToUse[i] = true;
                        }
                    }
                    else
                    {
                        // A shorter input leaves the remaining cores false, and a longer input has
                        // its extra entries ignored.
                        for (var i = 0; i < sanitizeCoresToUse.Length && i < physicalCoresToUse.Length; i++)
                        {
                            sanitizeCoresToUse[i] = physicalCoresToUse[i];
                        }
                    }
                }
            }

            {
                // This runs last so that an input selecting nothing, or only cores beyond
                // physicalCores, falls back to all cores. The result therefore always has at least
                // one true entry when physicalCores is above zero.
                if (sanitizeCoresToUse.All(c => c == false))
                {
                    for (var i = 0; i < sanitizeCoresToUse.Length; i++)
                    {
                        sanitizeCoresToUse[i] = true;
                    }
                }
            }

            return sanitizeCoresToUse;
        }

        /// <summary>
        /// Convert array of physical cores numbers to the Processor Affinity Mask value
        /// </summary>
        /// <param name="physicalCoresToUse">Array of bool values indicates that core should be used (true) or not physical core (false). Index starting from 0</param>
        /// <param name="isHyperThreadingEnabled">Flag which indicates that hyperthreading is supported or not</param>
        /// <returns>Processor Affinity Mask</returns>
        public static int ToProcessorAffinityMask(bool[] physicalCoresToUse, bool isHyperThreadingEnabled)
        {
            if (physicalCoresToUse == null)
            {
                throw new ArgumentNullException(nameof(physicalCoresToUse));
            }

            {
                // An empty array also counts as all false here and reaches the ArgumentException.
                if (!physicalCoresToUse.All(c => c == false))
                {
                    var coreAffinityMask = 0;

                    for (var i = 0; i < physicalCoresToUse.Length; i++)
                    {
                        if (!physicalCoresToUse[i])
                        {
                            continue;
                        }

                        // Each selected core ORs in its own bits, so cores {0, 2} with
                        // hyper-threading give 3 | 48 = 51.
                        coreAffinityMask |= GetProcessorAffinityMask(i, isHyperThreadingEnabled);
                    }

                    return coreAffinityMask;
                }

                throw new ArgumentException("At least one bit should be true", nameof(physicalCoresToUse));
            }
        }

        [DllImport("kernel32.dll")]
        private static extern int GetCurrentThreadId();
    }
}
